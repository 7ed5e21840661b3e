/*
 * Runs a step-by-step tutorial from 0 to 14 with next and previous arrows. ValidacionTutorial is
 * the current step. Each step chooses which of three panels is visible, which sprite its image
 * shows, and which text it shows, taken from one of four string lists picked by the gender in
 * DataManager.instance.datos[1] and the "idioma" PlayerPref. The step loaded from datos[21] is
 * where counting resumes. Reaching step 14 writes 14 back to datos[21] and sends the data.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class TutorialScript : MonoBehaviour
{
    /// <summary>
    /// The current step, loaded from datos[21] in Start. It is changed only by botones_flechas,
    /// never drops below 0 and has no upper bound.
    /// </summary>
    private int ValidacionTutorial;
	
	/// <summary>
	/// Image slots, one per panel. Steps use slot 0 (cleared to no sprite), slot 1 or slot 2, so
	/// the list needs at least three entries.
	/// </summary>
	public List<Image> TTutorial = new List<Image>();
    /// <summary>
    /// Sprites by step: 1–2 use entry 0, 3–4 use 1, 5–8 use 2, 11–12 use 3 and 9–10 use 4. The list
    /// needs at least five entries.
    /// </summary>
    public List<Sprite> ImagenesTutorial = new List<Sprite>();

    /// <summary>
    /// Text slots parallel to the three panels. Each step writes into the slot of the panel it
    /// shows.
    /// </summary>
    public List<Text> TextTutorial = new List<Text>();

    /// <summary>
    /// Texto and TextoING hold the "hombre" texts for language 0 and 1. Texto2 and Texto2ING below
    /// hold the "mujer" texts. Each is indexed by step number from 0 to 13, so each needs at least
    /// fourteen entries.
    /// </summary>
    public List<string> Texto = new List<string>();
    public List<string> TextoING = new List<string>();
	
	public List<string> Texto2 = new List<string>();	
    public List<string> Texto2ING = new List<string>();

    /// <summary>
    /// Exactly one of the first three panels is active at any step. Panel 0 is the intro panel, and
    /// panels 1 and 2 carry images.
    /// </summary>
    public List<GameObject> PanelesTutorial = new List<GameObject>();
	
	void Start () 
	{
        // Data is reloaded only when a login session string exists. Otherwise datos is used as it
        // already stands in memory.
        if (!string.IsNullOrEmpty(LoginUnity.sesion))
        {
            DataManager.instance.cargarDatos();
        }

        // int.Parse throws if datos[21] is not an integer string. After a finished tutorial it
        // holds "14", so the next arrow press goes to 15, which matches no step.
        ValidacionTutorial = int.Parse(DataManager.instance.datos[21]);

        // The intro (step 0) is always drawn here, whatever the loaded step. With a loaded value
        // of 3, the first "next" press jumps straight to step 4.
        TTutorial[0].sprite = null;
        PanelesTutorial[0].SetActive(true);
        PanelesTutorial[1].SetActive(false);
        PanelesTutorial[2].SetActive(false);
        // Only "hombre" or "mujer" combined with language 0 or 1 set the text. Any other gender or
        // language leaves the label's text as it was.
        switch (DataManager.instance.datos[1])
        {
            case "hombre":
                switch (PlayerPrefs.GetInt("idioma"))
                {
                    case 0: TextTutorial[0].text = Texto[0]; break;
                    case 1: TextTutorial[0].text = TextoING[0]; break;
                }
                break;
            case "mujer":
                switch (PlayerPrefs.GetInt("idioma"))
                {
                    case 0: TextTutorial[0].text = Texto2[0]; break;
                    case 1: TextTutorial[0].text = Texto2ING[0]; break;
                }
                break;
        }
            

    }
	void Update () 
	{
			
	}
	/// <summary>
	/// Redraws the intro step using a gender passed as a bool (true for "hombre") instead of
	/// datos[1]. It does not change ValidacionTutorial or datos, so the next arrow press moves from
	/// the step the counter already holds.
	/// </summary>
	public void funcion_iniciotutorial(bool aux)
	{
        TTutorial[0].sprite = null;
        PanelesTutorial[0].SetActive(true);
        PanelesTutorial[1].SetActive(false);
        PanelesTutorial[2].SetActive(false);
        if (aux) //aux hombre genero
        {
            switch (PlayerPrefs.GetInt("idioma"))
            {
                case 0: TextTutorial[0].text = Texto[0]; break;
                case 1: TextTutorial[0].text = TextoING[0]; break;
            }
        }
        else //mujer genero
		{
			switch(PlayerPrefs.GetInt("idioma"))
			{
				case 0:	TextTutorial[0].text = Texto2[0];	break;
				case 1:	TextTutorial[0].text = Texto2ING[0]; break;
			}
		}
	}
	/// <summary>
	/// True moves to the next step and false to the previous one. The step is then drawn in full:
	/// panel visibility, image and text.
	/// </summary>
	public void botones_flechas(bool direccion)
	{
        if (direccion) //si se acciona el boton siguiente
        {
            ValidacionTutorial++;
        }
        else
        {
            // "Previous" at step 0 stays at 0 and redraws step 0. "Next" has no cap, so steps
            // above 14 match no case and leave the screen unchanged.
            if (ValidacionTutorial > 0)
            {
                ValidacionTutorial--;
            }
        }

        // Each case shows one panel, sets that panel's image and writes the text with the same
        // index as the step. For example, step 6 for "mujer" in language 1 shows panel 2 with
        // ImagenesTutorial[2] and Texto2ING[6].
        switch(ValidacionTutorial)
        {
            // Same drawing as Start's intro, reached by going back from step 1.
            case 0:
                TTutorial[0].sprite = null;
                PanelesTutorial[0].SetActive(true);
                PanelesTutorial[1].SetActive(false);
                PanelesTutorial[2].SetActive(false);
                switch (DataManager.instance.datos[1])
                {
                    case "hombre":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[0].text = Texto[0]; break;
                            case 1: TextTutorial[0].text = TextoING[0]; break;
                        }
                        break;
                    case "mujer":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[0].text = Texto2[0]; break;
                            case 1: TextTutorial[0].text = Texto2ING[0]; break;
                        }
                        break;
                }
            break;

            // Steps 1 and 2 share panel 1 and sprite 0. They differ only in which text entry they
            // show.
            case 1:
                TTutorial[1].sprite = ImagenesTutorial[0];
                PanelesTutorial[0].SetActive(false);
                PanelesTutorial[1].SetActive(true);
                PanelesTutorial[2].SetActive(false);
                switch (DataManager.instance.datos[1])
                {
                    case "hombre":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[1].text = Texto[1]; break;
                            case 1: TextTutorial[1].text = TextoING[1]; break;
                        }
                        break;
                    case "mujer":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[1].text = Texto2[1]; break;
                            case 1: TextTutorial[1].text = Texto2ING[1]; break;
                        }
                        break;
                }
                break;

            // Reached from step 1 or by going back from 3. Text entry 2 goes into slot 1.
            case 2:
                TTutorial[1].sprite = ImagenesTutorial[0];
                PanelesTutorial[0].SetActive(false);
                PanelesTutorial[1].SetActive(true);
                PanelesTutorial[2].SetActive(false);
                switch (DataManager.instance.datos[1])
                {
                    case "hombre":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[1].text = Texto[2]; break;
                            case 1: TextTutorial[1].text = TextoING[2]; break;
                        }
                        break;
                    case "mujer":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[1].text = Texto2[2]; break;
                            case 1: TextTutorial[1].text = Texto2ING[2]; break;
                        }
                        break;
                }
                break;

            // Calls MapaScript.instance.BTN_MENU each time step 3 is entered, whether moving
            // forward from 2 or back from 4.
            case 3:
                MapaScript.instance.BTN_MENU();
                TTutorial[1].sprite = ImagenesTutorial[1];
                PanelesTutorial[0].SetActive(false);
                PanelesTutorial[1].SetActive(true);
                PanelesTutorial[2].SetActive(false);
                switch (DataManager.instance.datos[1])
                {
                    case "hombre":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[1].text = Texto[3]; break;
                            case 1: TextTutorial[1].text = TextoING[3]; break;
                        }
                        break;
                    case "mujer":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[1].text = Texto2[3]; break;
                            case 1: TextTutorial[1].text = Texto2ING[3]; break;
                        }
                        break;
                }
                break;

            case 4:
                TTutorial[1].sprite = ImagenesTutorial[1];
                PanelesTutorial[0].SetActive(false);
                PanelesTutorial[1].SetActive(true);
                PanelesTutorial[2].SetActive(false);
                switch (DataManager.instance.datos[1])
                {
                    case "hombre":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[1].text = Texto[4]; break;
                            case 1: TextTutorial[1].text = TextoING[4]; break;
                        }
                        break;
                    case "mujer":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[1].text = Texto2[4]; break;
                            case 1: TextTutorial[1].text = Texto2ING[4]; break;
                        }
                        break;
                }
                break;

            // Calls BTN_MENU and then BTN_INFORMACION on MapaScript.instance whenever step 5 is
            // entered, in either direction, before switching to panel 2.
            case 5:
                MapaScript.instance.BTN_MENU();
                MapaScript.instance.BTN_INFORMACION();
                TTutorial[2].sprite = ImagenesTutorial[2];
                PanelesTutorial[0].SetActive(false);
                PanelesTutorial[1].SetActive(false);
                PanelesTutorial[2].SetActive(true);
                switch (DataManager.instance.datos[1])
                {
                    case "hombre":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[2].text = Texto[5]; break;
                            case 1: TextTutorial[2].text = TextoING[5]; break;
                        }
                        break;
                    case "mujer":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[2].text = Texto2[5]; break;
                            case 1: TextTutorial[2].text = Texto2ING[5]; break;
                        }
                        break;
                }
                break;
            // Steps 5–8 all use panel 2 and sprite 2. Only the text index changes.
            case 6:
                TTutorial[2].sprite = ImagenesTutorial[2];
                PanelesTutorial[0].SetActive(false);
                PanelesTutorial[1].SetActive(false);
                PanelesTutorial[2].SetActive(true);
                switch (DataManager.instance.datos[1])
                {
                    case "hombre":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[2].text = Texto[6]; break;
                            case 1: TextTutorial[2].text = TextoING[6]; break;
                        }
                        break;
                    case "mujer":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[2].text = Texto2[6]; break;
                            case 1: TextTutorial[2].text = Texto2ING[6]; break;
                        }
                        break;
                }
                break;
            case 7:
                TTutorial[2].sprite = ImagenesTutorial[2];
                PanelesTutorial[0].SetActive(false);
                PanelesTutorial[1].SetActive(false);
                PanelesTutorial[2].SetActive(true);
                switch (DataManager.instance.datos[1])
                {
                    case "hombre":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[2].text = Texto[7]; break;
                            case 1: TextTutorial[2].text = TextoING[7]; break;
                        }
                        break;
                    case "mujer":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[2].text = Texto2[7]; break;
                            case 1: TextTutorial[2].text = Texto2ING[7]; break;
                        }
                        break;
                }
                break;
            case 8:
                TTutorial[2].sprite = ImagenesTutorial[2];
                PanelesTutorial[0].SetActive(false);
                PanelesTutorial[1].SetActive(false);
                PanelesTutorial[2].SetActive(true);
                switch (DataManager.instance.datos[1])
                {
                    case "hombre":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[2].text = Texto[8]; break;
                            case 1: TextTutorial[2].text = TextoING[8]; break;
                        }
                        break;
                    case "mujer":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[2].text = Texto2[8]; break;
                            case 1: TextTutorial[2].text = Texto2ING[8]; break;
                        }
                        break;
                }
                break;
            // Entering step 9 in either direction calls BTN_INFORMACION on MapaScript.instance and
            // moves back to panel 1 with sprite 4.
            case 9:
                MapaScript.instance.BTN_INFORMACION();
                TTutorial[1].sprite = ImagenesTutorial[4];
                PanelesTutorial[0].SetActive(false);
                PanelesTutorial[1].SetActive(true);
                PanelesTutorial[2].SetActive(false);
                switch (DataManager.instance.datos[1])
                {
                    case "hombre":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[1].text = Texto[9]; break;
                            case 1: TextTutorial[1].text = TextoING[9]; break;
                        }
                        break;
                    case "mujer":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[1].text = Texto2[9]; break;
                            case 1: TextTutorial[1].text = Texto2ING[9]; break;
                        }
                        break;
                }
                break;
            case 10:
                TTutorial[1].sprite = ImagenesTutorial[4];
                PanelesTutorial[0].SetActive(false);
                PanelesTutorial[1].SetActive(true);
                PanelesTutorial[2].SetActive(false);
                switch (DataManager.instance.datos[1])
                {
                    case "hombre":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[1].text = Texto[10]; break;
                            case 1: TextTutorial[1].text = TextoING[10]; break;
                        }
                        break;
                    case "mujer":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[1].text = Texto2[10]; break;
                            case 1: TextTutorial[1].text = Texto2ING[10]; break;
                        }
                        break;
                }
                break;
            // Steps 11 and 12 use panel 2 with sprite 3.
            case 11:
                TTutorial[2].sprite = ImagenesTutorial[3];
                PanelesTutorial[0].SetActive(false);
                PanelesTutorial[1].SetActive(false);
                PanelesTutorial[2].SetActive(true);
                switch (DataManager.instance.datos[1])
                {
                    case "hombre":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[2].text = Texto[11]; break;
                            case 1: TextTutorial[2].text = TextoING[11]; break;
                        }
                        break;
                    case "mujer":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[2].text = Texto2[11]; break;
                            case 1: TextTutorial[2].text = Texto2ING[11]; break;
                        }
                        break;
                }
                break;
            case 12:
                TTutorial[2].sprite = ImagenesTutorial[3];
                PanelesTutorial[0].SetActive(false);
                PanelesTutorial[1].SetActive(false);
                PanelesTutorial[2].SetActive(true);
                switch (DataManager.instance.datos[1])
                {
                    case "hombre":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[2].text = Texto[12]; break;
                            case 1: TextTutorial[2].text = TextoING[12]; break;
                        }
                        break;
                    case "mujer":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[2].text = Texto2[12]; break;
                            case 1: TextTutorial[2].text = Texto2ING[12]; break;
                        }
                        break;
                }
                break;

            // Returns to the intro panel with a cleared image to show the last text entry, index
            // 13.
            case 13:
                TTutorial[0].sprite = null;
                PanelesTutorial[0].SetActive(true);
                PanelesTutorial[1].SetActive(false);
                PanelesTutorial[2].SetActive(false);
                switch (DataManager.instance.datos[1])
                {
                    case "hombre":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[0].text = Texto[13]; break;
                            case 1: TextTutorial[0].text = TextoING[13]; break;
                        }
                        break;
                    case "mujer":
                        switch (PlayerPrefs.GetInt("idioma"))
                        {
                            case 0: TextTutorial[0].text = Texto2[13]; break;
                            case 1: TextTutorial[0].text = Texto2ING[13]; break;
                        }
                        break;
                }
                break;
            // The final step shows the intro panel but writes no text, so the label keeps step
            // 13's text.
            case 14:
                PanelesTutorial[0].SetActive(true);
                PanelesTutorial[1].SetActive(false);
                PanelesTutorial[2].SetActive(false);
                // Stores "14" as the saved step and sends it. Going back from 15 to 14 reaches
                // this case again and sends again.
                DataManager.instance.datos[21] = ValidacionTutorial.ToString();
                DataManager.instance.enviarDatos();
                break;
        }
	}
}
