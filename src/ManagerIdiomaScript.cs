/*
 * Sets the UI language at startup and on request by copying one of four parallel string arrays
 * into the textos labels, entry by entry. The chosen index is saved as the "idioma" PlayerPref,
 * which other scripts read to choose their own language. When ON is set, two button images are
 * tinted to mark Spanish or English as active.
 */
using UnityEngine;
using UnityEngine.UI;

public class ManagerIdiomaScript : MonoBehaviour {
    public int IDIOMAJUEGO;
	public string[] traduccionEspañol;
    public string[] traduccionIngles;
	public string[] traduccionPortuges;
	public string[] traduccionFrances;
	public Text[] textos;
	
    public Image[] BTNIDOMA = new Image[4];

    public Color Activo;
    public Color Inactivo;

    public bool ON;

    private void Awake()
    {
        // Once a language was chosen, it stays. Before that, only "Spanish" selects 0; every other
        // language selects 1.
        PlayerPrefs.SetString("IDIOMA_CEL", Application.systemLanguage.ToString());

        if (PlayerPrefs.GetInt("PanelIdioma") == 1)
        {
            SelectIdioma(PlayerPrefs.GetInt("idioma"));
        }
        else if (!PlayerPrefs.GetString("IDIOMA_CEL").Equals("Spanish"))
        {
            SelectIdioma(1);
        }
        else
        {
            SelectIdioma(0);
        }
    }

    /// <summary>
    /// The index is saved and stored in IDIOMAJUEGO even if it is outside 0–3. In that case no case
    /// matches, and the labels and button colors stay as they are.
    /// </summary>
    public void SelectIdioma (int numIdioma) {
		PlayerPrefs.SetInt("idioma", numIdioma);
		IDIOMAJUEGO = numIdioma;
		
		// Only the Spanish (0) and English (1) cases tint BTNIDOMA, and only BTNIDOMA[0] and [1].
		// Portuguese (2) and French (3) leave the buttons as they were.
		switch(numIdioma){
			case 0:
				cambioIdioma(traduccionEspañol);
                if (ON)
                {
                    BTNIDOMA[0].color = Activo;
                    BTNIDOMA[1].color = Inactivo;
                }
				break;
			
            case 2:
                cambioIdioma(traduccionPortuges);
                break;

			case 1:
				cambioIdioma(traduccionIngles);
                if (ON)
                {
                    BTNIDOMA[1].color = Activo;
                    BTNIDOMA[0].color = Inactivo;
                }
                break;
			
			case 3:
				cambioIdioma(traduccionFrances);
				break;
		}
	}
	private void cambioIdioma(string[] traduccion){
		// A translation array is applied only when it has exactly as many entries as textos. A
		// length mismatch leaves every label unchanged, and null label slots are skipped.
		if(textos.Length == traduccion.Length){
			for(int i = 0; i < textos.Length; i++){
				if(textos[i] != null){
					textos[i].text= traduccion[i];
				}
			}
		}else{
			return;
		}
		
	}
}
