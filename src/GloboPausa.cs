/*
 * Fills a pause bubble's text and picks character sprites. Each time the object is enabled, it
 * sets the static Animo flag to true and shows either a random line in the saved language or a
 * closure message when GameController.InspectorCierre is set. Each frame, it shows one of two
 * character images based on DataManager's datos[1] and picks sprites for both images based on
 * Animo.
 */
using UnityEngine;
using UnityEngine.UI;

public class GloboPausa : MonoBehaviour {

    private int aleatorio;
    public string[] TextosEspañol;
	public string[] TextosIngles;
    public Text TextoPausa;

    public GameObject[] imagen_personaje = new GameObject[2];

    public static bool Animo;

    public string TextoSanidad;

    public Sprite[] Personajes = new Sprite[4];

    public Image[] Imagenes = new Image[2];

    void Start () {
	
	}

    void OnEnable()
    {
        Animo = true;
		
        if (!GameController.InspectorCierre)
        {
            // An idioma of 0 draws from TextosEspañol and 1 from TextosIngles; any other value
            // leaves the text unchanged.
            switch (PlayerPrefs.GetInt("idioma"))
            {
                case 0:

                    // Random.Range with ints excludes the upper bound, so a length of 5 gives an
                    // index from 0 to 4.
                    aleatorio = Random.Range(0, TextosEspañol.Length);
                    TextoPausa.text = TextosEspañol[aleatorio];

                    break;
                case 1:

                    aleatorio = Random.Range(0, TextosIngles.Length);
                    TextoPausa.text = TextosIngles[aleatorio];

                    break;
            }
        }
        else
        {
            TextoPausa.text = OBTARIX.HSClass.cambiarIdioma(TextoPausa.text,"Nos cerraron por Sanidad, para volver a trabajar hay que pagar una multa.", "", "We were closed for Health, to return to work have to pay a fine.");
        }
    }

    void Update () {

        if (GameController.Suciedad != 30)
        {

            // A value of "hombre" shows image 0 and hides image 1; any other value does the
            // reverse.
            if (DataManager.instance.datos[1].Equals("hombre"))
            {
                imagen_personaje[0].SetActive(true);
                imagen_personaje[1].SetActive(false);
            }
            else
            {
                imagen_personaje[0].SetActive(false);
                imagen_personaje[1].SetActive(true);
            }

            // Personajes holds one sprite pair per state: 0 and 2 when Animo is true, 1 and 3 when
            // it is false.
            if (Animo)
            {
                Imagenes[0].sprite = Personajes[0];
                Imagenes[1].sprite = Personajes[2];
            }
            else
            {
                Imagenes[0].sprite = Personajes[1];
                Imagenes[1].sprite = Personajes[3];
            }

        }
        else
        {
            if (DataManager.instance.datos[1].Equals("hombre"))
            {
                imagen_personaje[0].SetActive(true);
                imagen_personaje[1].SetActive(false);
            }
            else
            {
                imagen_personaje[0].SetActive(false);
                imagen_personaje[1].SetActive(true);
            }

            if (Animo)
            {
                Imagenes[0].sprite = Personajes[0];
                Imagenes[1].sprite = Personajes[2];
            }
            else
            {
                Imagenes[0].sprite = Personajes[1];
                Imagenes[1].sprite = Personajes[3];
            }



        }
        
    }
}
