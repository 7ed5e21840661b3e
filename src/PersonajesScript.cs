/*
 * Handles the character choice screen. The buttons write "hombre" or "mujer" into
 * DataManager.instance.datos[1], send the data and open a confirmation panel. Update keeps the two
 * character models in step with that value every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class PersonajesScript : MonoBehaviour
{

    public GameObject panelConfirmacion;
    public Text Titulo;
    public Text Descripcion;

    public GameObject[] Personajes = new GameObject[2];

    public string[] TextoTitulo = new string[6];

    public string[] TextoDescripcion = new string[6];

    void Start()
    {

    }

    void Update()
    {

        switch (DataManager.instance.datos[1])
        {
            case "hombre":
                Personajes[0].SetActive(true);
                Personajes[1].SetActive(false);
                break;
            case "mujer":
                Personajes[0].SetActive(false);
                Personajes[1].SetActive(true);
                break;
        }
    }


    /// <summary>
    /// True picks the first model and entry 0 of the title and description arrays. False picks the
    /// second model and entry 1. enviarDatos is called after datos[1] changes, so the new choice is
    /// what gets sent.
    /// </summary>
    public void Btn_personaje(bool aux)
    {
        if (aux)
        {
            DataManager.instance.datos[1] = "hombre";
            Titulo.text = TextoTitulo[0];
            Descripcion.text = TextoDescripcion[0];
        }
        else
        {
            DataManager.instance.datos[1] = "mujer";
            Titulo.text = TextoTitulo[1];
            Descripcion.text = TextoDescripcion[1];
        }
        DataManager.instance.enviarDatos();
        panelConfirmacion.SetActive(true);
    }

    public void Btn_exit(GameObject objeto)
    {
        objeto.SetActive(false);
    }


}
