/*
 * Shows one of two character models each frame, picked from the gender string in
 * DataManager.instance.datos[1]. In demo mode it always shows the first one.
 */
using UnityEngine;

public class GeneroPersonaje : MonoBehaviour {

    public GameObject[] Personajes = new GameObject[2];

    void Start ()
	{
		
	}
	void Update ()
	{
        // Any value other than "hombre" or "mujer" matches no case, so both models keep whatever
        // active state they already had.
        if (!GameController.DEMO)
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
        else
        {
            Personajes[0].SetActive(true);
            Personajes[1].SetActive(false);
        }
    }
}
