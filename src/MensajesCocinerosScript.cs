/*
 * Holds text arrays and two Text fields; Btn_Next only advances the shared static id counter.
 */
using UnityEngine;
using UnityEngine.UI;

public class MensajesCocinerosScript : MonoBehaviour {
    public string[] TextosHombre;
    public string[] TextosMujer;
    public Text TextoHombre;
    public Text TextoMujer;

    public static int id;

	void Start () {
	
	}
	
	
	void Update () {
	
	}

    public void Btn_Next()
    {
        id++;
    }
}
