/*
 * Applies one of three translation arrays to a set of UI Text elements and keeps the choice in
 * PlayerPrefs. Awake records the device language. If a choice was saved before, it reapplies that
 * choice; otherwise it picks index 1 for any non-Spanish device and 0 for Spanish, and only when
 * panelIdioma is set.
 */
using UnityEngine;
using UnityEngine.UI;
using OBTARIX;

public class SeleccionIdiomas : MonoBehaviour
{


    public GameObject panelIdioma;
    public string[] traduccionEspañol;
    public string[] traduccionIngles;
    public string[] traduccionPortuges;
    public Text[] textos;

    void Awake() {
        PlayerPrefs.SetString("IDIOMA_CEL", Application.systemLanguage.ToString());
    if (panelIdioma != null) {
            
                // seleccion inicial de idioma
                if (PlayerPrefs.GetInt("PanelIdioma") == 1) {
                    SelectIdioma(PlayerPrefs.GetInt("idioma"));
                } else if (!PlayerPrefs.GetString("IDIOMA_CEL").Equals("Spanish")) {
                    SelectIdioma(1);
                } else {
                    SelectIdioma(0);
                }
                // para desactivar el panel de idioma

            panelIdioma.SetActive(false);
        }



    }
 
    public void SelectIdioma(int numIdioma)
    {
        // Indices other than 0, 1 and 2 are saved here but change no text.
        PlayerPrefs.SetInt("idioma", numIdioma);

        if (panelIdioma != null) {
            panelIdioma.SetActive(false);
        }

        PlayerPrefs.SetInt("PanelIdioma", 1);
        //Asiganacion para los cambios
        switch (numIdioma)
        {
            case 0:
                cambioIdioma(traduccionEspañol);
                break;
            case 1:
                cambioIdioma(traduccionIngles);
                break;
            case 2:
                cambioIdioma(traduccionPortuges);
                break;
        }
    }
     
    /// <summary>
    /// Texts are matched by position. If the array length differs from textos, nothing is changed.
    /// </summary>
    void cambioIdioma(string[] traduccion)
    {
        if (textos.Length == traduccion.Length)
        {
            for (int i = 0; i < textos.Length; i++)
            {
                textos[i].GetComponent<Text>().text = traduccion[i];
            }
        }
        else
        {
            return;
        }
    }
}
