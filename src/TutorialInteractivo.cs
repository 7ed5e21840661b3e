/*
 * Runs a step-based tutorial whose progress is one integer counter loaded from
 * DataManager.instance.datos[22] at Start. The public FuncionTutorial acts only when the counter
 * holds the value a given ID expects: ID 8 needs 0, then IDs 0 to 7 need 1 to 8, so out-of-order
 * calls do nothing. Each step shows one of two panel/text pairs, sets a sprite and picks a line by
 * datos[1] and the PlayerPrefs "idioma" key. ID 7 starts a coroutine that plays the later steps
 * every five seconds, then hides everything, sets the ClienteScript and GameController pause flags
 * and saves the counter through DataManager.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// FuncionTutorial handles the externally triggered steps and Tutorial_interactivo runs the timed
/// tail. Both are keyed on ValidacionTutorial and both index the public lists with fixed numbers,
/// so each list must hold at least the number of entries noted on its field or a step throws
/// ArgumentOutOfRangeException.
/// </summary>
public class TutorialInteractivo : MonoBehaviour
{
	/// <summary>
	/// Backing store for the instance property. Within this class it is only assigned by that
	/// getter, but it is public, so a write from elsewhere changes what instance returns.
	/// </summary>
	public static TutorialInteractivo _instance;
	/// <summary>
	/// Tutorial progress counter. Values 0 to 8 gate FuncionTutorial and 9 to 21 gate the coroutine
	/// steps, and a full run stores 22. A loaded value of 22, a negative value or any other
	/// unmatched number fits no step, so nothing is shown.
	/// </summary>
	private int ValidacionTutorial;

	/// <summary>
	/// Needs two entries. Index 0 pairs with PanelesTutorial[0] and index 1 with
	/// PanelesTutorial[1], and each step writes only the renderer of the pair it shows.
	/// </summary>
	public List<SpriteRenderer> TTutorial = new List<SpriteRenderer>();
	/// <summary>
	/// Read by fixed index up to 13, so at least 14 entries are needed. Several steps share an
	/// image: steps 2 and 3 both use index 2, and steps 12 to 16 all use index 11.
	/// </summary>
	public List<Sprite> ImagenesTutorial = new List<Sprite>();
	/// <summary>
	/// Needs two entries, matched to the two panels the same way as TTutorial. A step that finds no
	/// matching gender or language leaves the previous text in place.
	/// </summary>
	public List<Text> TextTutorial = new List<Text>();
	/// <summary>
	/// Lines used when datos[1] is "hombre" and idioma is 0. They are indexed by step number 0 to
	/// 21, so 22 entries are needed, and the same index is read from whichever of the four text
	/// lists is chosen.
	/// </summary>
	public List<string> Texto = new List<string>();
	/// <summary>
	/// Used instead of Texto when idioma is 1, with the same indexing and size.
	/// </summary>
	public List<string> TextoING = new List<string>();
	/// <summary>
	/// Lines used when datos[1] is "mujer" and idioma is 0, with the same indexing and size as
	/// Texto.
	/// </summary>
	public List<string> Texto2 = new List<string>();
	/// <summary>
	/// Lines used when datos[1] is "mujer" and idioma is 1, with the same indexing and size as
	/// Texto.
	/// </summary>
	public List<string> Texto2ING = new List<string>();
	//aqui van los paneles
	public List<GameObject> PanelesTutorial = new List<GameObject>();
	//aqui van los objetos con todos los textos
	public List<GameObject> ObjetosTextos = new List<GameObject>();



	//para crear instancias
	public static TutorialInteractivo instance
	{
		get
		{
			// Lazy lookup: the first read searches the scene and caches the result. If no such
			// component exists, it returns null and searches again on the next read.
			if (_instance == null)
			{
				_instance = FindObjectOfType<TutorialInteractivo>();
			}
			return _instance;
		}
	}

	// Use this for initialization
	void Start()
	{
		// DataManager's data is reloaded only when LoginUnity.sesion is non-empty. Without a
		// session, datos is read as it already stands, so it must already hold an entry at index
		// 22.
		if (!string.IsNullOrEmpty(LoginUnity.sesion))
		{
			DataManager.instance.cargarDatos();
		}
		// int.Parse throws on a null or non-numeric entry. That aborts Start before the assignment
		// and leaves the counter at its default of 0, which is the value that lets
		// FuncionTutorial(8) begin the tutorial.
		ValidacionTutorial = int.Parse(DataManager.instance.datos[22]);
	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Advances the tutorial one step when IDFuncion fits the counter: the case checks its expected
	/// value, shows a panel/text pair, sets the sprite and line, and increments the counter. Traced
	/// from a counter of 0, the valid order is 8 (0→1), 0 (1→2), 1 (2→3) and so on to 7 (8→9). Any
	/// other ID, or a repeated call with the same ID, does nothing, so a trigger fired twice cannot
	/// skip ahead.
	/// </summary>
	public void FuncionTutorial(int IDFuncion)
	{
		//aqui iran las funciones del tutorial
		switch (IDFuncion)
		{
			// Step 0 accepts only counter 1, which is reached after case 8 has run from 0 or when
			// the loaded save already holds 1.
			case 0:
				// This guard is the only thing that orders the steps. Without it, any ID could
				// rewrite the panels and move the counter out of sequence.
				if (ValidacionTutorial == 1)
				{
					// Shows pair 0 and hides pair 1 so that exactly one panel and one text object
					// are visible. Steps 0 to 5 all use pair 0.
					PanelesTutorial[0].SetActive(true);
					PanelesTutorial[1].SetActive(false);
					ObjetosTextos[0].SetActive(true);
					ObjetosTextos[1].SetActive(false);
					// Here the image index and line index equal the step number, but that does not
					// hold for every later step.
					TTutorial[0].sprite = ImagenesTutorial[0];



                    // Chooses the text list by datos[1]. A value other than "hombre" or "mujer"
                    // skips both branches, and the step still advances with the previous text
                    // showing.
                    switch (DataManager.instance.datos[1])
                    {
                        case "hombre":
                            // idioma 0 picks Texto and 1 picks TextoING, while any other stored
                            // value leaves the text unchanged. PlayerPrefs.GetInt returns 0 for a
                            // missing key, so a player who never set it gets Texto.
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[0].text = Texto[0];
                                    break;
                                case 1:
                                    TextTutorial[0].text = TextoING[0];
                                    break;
                            }

                            break;
                        case "mujer":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[0].text = Texto2[0];
                                    break;
                                case 1:
                                    TextTutorial[0].text = Texto2ING[0];
                                    break;
                            }

                            break;
                    }
					
					
					// Moves the counter from 1 to 2, the value case 1 waits for.
					ValidacionTutorial++;
				}
				break;
			// Step 1 needs counter 2 and differs from step 0 only in using image and line index 1.
			case 1:
				if (ValidacionTutorial == 2)
				{
					PanelesTutorial[0].SetActive(true);
					PanelesTutorial[1].SetActive(false);
					ObjetosTextos[0].SetActive(true);
					ObjetosTextos[1].SetActive(false);
					// Image index 1 with line index 1. From step 3 on, the image and line indexes
					// drift apart.
					TTutorial[0].sprite = ImagenesTutorial[1];
					
					switch (DataManager.instance.datos[1])
                    {
                        case "hombre":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[0].text = Texto[1];
                                    break;
                                case 1:
                                    TextTutorial[0].text = TextoING[1];
                                    break;
                            }

                            break;
                        case "mujer":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[0].text = Texto2[1];
                                    break;
                                case 1:
                                    TextTutorial[0].text = Texto2ING[1];
                                    break;
                            }

                            break;
                    }

					// Counter goes from 2 to 3, which enables case 2.
					ValidacionTutorial++;
				}
				break;
			case 2:
				if (ValidacionTutorial == 3)
				{
					PanelesTutorial[0].SetActive(true);
					PanelesTutorial[1].SetActive(false);
					ObjetosTextos[0].SetActive(true);
					ObjetosTextos[1].SetActive(false);
					TTutorial[0].sprite = ImagenesTutorial[2];
					
					switch (DataManager.instance.datos[1])
                    {
                        case "hombre":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[0].text = Texto[2];
                                    break;
                                case 1:
                                    TextTutorial[0].text = TextoING[2];
                                    break;
                            }

                            break;
                        case "mujer":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[0].text = Texto2[2];
                                    break;
                                case 1:
                                    TextTutorial[0].text = Texto2ING[2];
                                    break;
                            }

                            break;
                    }

					ValidacionTutorial++;
				}
				break;
			case 3:
				if (ValidacionTutorial == 4)
				{
					PanelesTutorial[0].SetActive(true);
					PanelesTutorial[1].SetActive(false);
					ObjetosTextos[0].SetActive(true);
					ObjetosTextos[1].SetActive(false);
					TTutorial[0].sprite = ImagenesTutorial[2];
					
					switch (DataManager.instance.datos[1])
                    {
                        case "hombre":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[0].text = Texto[3];
                                    break;
                                case 1:
                                    TextTutorial[0].text = TextoING[3];
                                    break;
                            }

                            break;
                        case "mujer":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[0].text = Texto2[3];
                                    break;
                                case 1:
                                    TextTutorial[0].text = Texto2ING[3];
                                    break;
                            }

                            break;
                    }

					ValidacionTutorial++;
				}
				break;
			case 4:
				if (ValidacionTutorial == 5)
				{
					PanelesTutorial[0].SetActive(true);
					PanelesTutorial[1].SetActive(false);
					ObjetosTextos[0].SetActive(true);
					ObjetosTextos[1].SetActive(false);
					TTutorial[0].sprite = ImagenesTutorial[3];
					
					switch (DataManager.instance.datos[1])
                    {
                        case "hombre":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[0].text = Texto[4];
                                    break;
                                case 1:
                                    TextTutorial[0].text = TextoING[4];
                                    break;
                            }

                            break;
                        case "mujer":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[0].text = Texto2[4];
                                    break;
                                case 1:
                                    TextTutorial[0].text = Texto2ING[4];
                                    break;
                            }

                            break;
                    }

					ValidacionTutorial++;
				}
				break;
			case 5:
				if (ValidacionTutorial == 6)
				{
					PanelesTutorial[0].SetActive(true);
					PanelesTutorial[1].SetActive(false);
					ObjetosTextos[0].SetActive(true);
					ObjetosTextos[1].SetActive(false);
					TTutorial[0].sprite = ImagenesTutorial[3];
					
					switch (DataManager.instance.datos[1])
                    {
                        case "hombre":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[0].text = Texto[5];
                                    break;
                                case 1:
                                    TextTutorial[0].text = TextoING[5];
                                    break;
                            }

                            break;
                        case "mujer":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[0].text = Texto2[5];
                                    break;
                                case 1:
                                    TextTutorial[0].text = Texto2ING[5];
                                    break;
                            }

                            break;
                    }

					ValidacionTutorial++;
				}
				break;
			// Step 6 needs counter 7 and switches to pair 1, hiding panel 0 and its text object.
			// For that reason the sprite and text must go to index 1 of TTutorial and
			// TextTutorial.
			case 6:
				if (ValidacionTutorial == 7)
				{
					PanelesTutorial[0].SetActive(false);
					PanelesTutorial[1].SetActive(true);
					ObjetosTextos[0].SetActive(false);
					ObjetosTextos[1].SetActive(true);
					// Image 3 again, now shown on the second renderer.
					TTutorial[1].sprite = ImagenesTutorial[3];
					
					switch (DataManager.instance.datos[1])
                    {
                        case "hombre":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[1].text = Texto[6];
                                    break;
                                case 1:
                                    TextTutorial[1].text = TextoING[6];
                                    break;
                            }

                            break;
                        case "mujer":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[1].text = Texto2[6];
                                    break;
                                case 1:
                                    TextTutorial[1].text = Texto2ING[6];
                                    break;
                            }

                            break;
                    }

					ValidacionTutorial++;
				}
				break;
			// Step 7 needs counter 8 and is the last step driven by FuncionTutorial; the rest of
			// the tutorial plays on a timer.
			case 7:
				if (ValidacionTutorial == 8)
				{
					PanelesTutorial[0].SetActive(false);
					PanelesTutorial[1].SetActive(true);
					ObjetosTextos[0].SetActive(false);
					ObjetosTextos[1].SetActive(true);
					// Image 5 is used here, while image 4 belongs to case 8.
					TTutorial[1].sprite = ImagenesTutorial[5];
					
					switch (DataManager.instance.datos[1])
                    {
                        case "hombre":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[1].text = Texto[7];
                                    break;
                                case 1:
                                    TextTutorial[1].text = TextoING[7];
                                    break;
                            }

                            break;
                        case "mujer":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[1].text = Texto2[7];
                                    break;
                                case 1:
                                    TextTutorial[1].text = Texto2ING[7];
                                    break;
                            }

                            break;
                    }

					// Counter becomes 9, the value the coroutine's first step checks. The
					// coroutine's first action is a five-second wait, so that check always happens
					// after this increment.
					ValidacionTutorial++;
					// Can start only on a pass through case 7, because the guard needs counter 8
					// and the increment above has already moved it to 9.
					StartCoroutine(Tutorial_interactivo());
				}
				break;
			case 8:
				if (ValidacionTutorial == 0)
				{
					PanelesTutorial[0].SetActive(false);
					PanelesTutorial[1].SetActive(true);
					ObjetosTextos[0].SetActive(false);
					ObjetosTextos[1].SetActive(true);
					TTutorial[1].sprite = ImagenesTutorial[4];
					
					switch (DataManager.instance.datos[1])
                    {
                        case "hombre":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[1].text = Texto[8];
                                    break;
                                case 1:
                                    TextTutorial[1].text = TextoING[8];
                                    break;
                            }

                            break;
                        case "mujer":
                            switch (PlayerPrefs.GetInt("idioma"))
                            {
                                case 0:
                                    TextTutorial[1].text = Texto2[8];
                                    break;
                                case 1:
                                    TextTutorial[1].text = Texto2ING[8];
                                    break;
                            }

                            break;
                    }

					// Counter goes from 0 to 1, which hands control to case 0. Except for this
					// case, the counter value is always one more than the step ID.
					ValidacionTutorial++;
				}
				break;
		}
	}
	/// <summary>
	/// Timed tail started by case 7, showing steps 9 to 21 in turn. There are 14 five-second waits,
	/// about 70 seconds in total, and each step runs only if the counter still equals its number.
	/// Every step except the last increments the counter. After every wait the coroutine sets
	/// ClienteScript.pausa and GameController.pausaTiempo to false; at the end it hides both pairs,
	/// sets both flags to true and saves the counter.
	/// </summary>
	IEnumerator Tutorial_interactivo()
	{
		// This first wait delays step 9 by five seconds after step 7 appears.
		yield return new WaitForSeconds(5f);
		// Both flags are forced to false again after every wait. A change made elsewhere between
		// steps therefore lasts at most until the next five-second mark.
		ClienteScript.pausa = false;
		GameController.pausaTiempo = false;
		// If the counter differs, this step is skipped and no increment happens. Later steps then
		// run only if the counter happens to equal their own numbers.
		if (ValidacionTutorial == 9)
		{
			PanelesTutorial[0].SetActive(true);
			PanelesTutorial[1].SetActive(false);
			ObjetosTextos[0].SetActive(true);
			ObjetosTextos[1].SetActive(false);
			// Steps 9, 10 and 11 show images 8, 10 and 9, in that order, all on pair 0.
			TTutorial[0].sprite = ImagenesTutorial[8];
			
			switch (DataManager.instance.datos[1])
            {
                case "hombre":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[0].text = Texto[9];
                            break;
                        case 1:
                            TextTutorial[0].text = TextoING[9];
                            break;
                    }

                    break;
                case "mujer":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[0].text = Texto2[9];
                            break;
                        case 1:
                            TextTutorial[0].text = Texto2ING[9];
                            break;
                    }

                    break;
            }

			// Counter goes from 9 to 10, which arms the next block.
			ValidacionTutorial += 1;
		}
		yield return new WaitForSeconds(5f);
		ClienteScript.pausa = false;
		GameController.pausaTiempo = false;
		// Step 10 uses pair 0 with image 10.
		if (ValidacionTutorial == 10)
		{
			PanelesTutorial[0].SetActive(true);
			PanelesTutorial[1].SetActive(false);
			ObjetosTextos[0].SetActive(true);
			ObjetosTextos[1].SetActive(false);
			TTutorial[0].sprite = ImagenesTutorial[10];
			
			switch (DataManager.instance.datos[1])
            {
                case "hombre":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[0].text = Texto[10];
                            break;
                        case 1:
                            TextTutorial[0].text = TextoING[10];
                            break;
                    }

                    break;
                case "mujer":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[0].text = Texto2[10];
                            break;
                        case 1:
                            TextTutorial[0].text = Texto2ING[10];
                            break;
                    }

                    break;
            }

			ValidacionTutorial += 1;
		}
		yield return new WaitForSeconds(5f);
		ClienteScript.pausa = false;
		GameController.pausaTiempo = false;
		// Step 11 is the last of this run on pair 0 and uses image 9.
		if (ValidacionTutorial == 11)
		{
			PanelesTutorial[0].SetActive(true);
			PanelesTutorial[1].SetActive(false);
			ObjetosTextos[0].SetActive(true);
			ObjetosTextos[1].SetActive(false);
			TTutorial[0].sprite = ImagenesTutorial[9];
			
			switch (DataManager.instance.datos[1])
            {
                case "hombre":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[0].text = Texto[11];
                            break;
                        case 1:
                            TextTutorial[0].text = TextoING[11];
                            break;
                    }

                    break;
                case "mujer":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[0].text = Texto2[11];
                            break;
                        case 1:
                            TextTutorial[0].text = Texto2ING[11];
                            break;
                    }

                    break;
            }

			ValidacionTutorial += 1;
		}
		yield return new WaitForSeconds(5f);
		ClienteScript.pausa = false;
		GameController.pausaTiempo = false;
		// Step 12 calls GameController.instance.BTN_MENU() before switching to pair 1 with image
		// 11.
		if (ValidacionTutorial == 12)
		{
			GameController.instance.BTN_MENU();
			PanelesTutorial[0].SetActive(false);
			PanelesTutorial[1].SetActive(true);
			ObjetosTextos[0].SetActive(false);
			ObjetosTextos[1].SetActive(true);
			TTutorial[1].sprite = ImagenesTutorial[11];
			
			switch (DataManager.instance.datos[1])
            {
                case "hombre":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[1].text = Texto[12];
                            break;
                        case 1:
                            TextTutorial[1].text = TextoING[12];
                            break;
                    }

                    break;
                case "mujer":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[1].text = Texto2[12];
                            break;
                        case 1:
                            TextTutorial[1].text = Texto2ING[12];
                            break;
                    }

                    break;
            }

			ValidacionTutorial += 1;
		}
		yield return new WaitForSeconds(5f);
		ClienteScript.pausa = false;
		GameController.pausaTiempo = false;
		// Steps 13 to 16 repeat step 12's layout and image 11, changing only the line index.
		if (ValidacionTutorial == 13)
		{
			PanelesTutorial[0].SetActive(false);
			PanelesTutorial[1].SetActive(true);
			ObjetosTextos[0].SetActive(false);
			ObjetosTextos[1].SetActive(true);
			TTutorial[1].sprite = ImagenesTutorial[11];
			
			switch (DataManager.instance.datos[1])
            {
                case "hombre":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[1].text = Texto[13];
                            break;
                        case 1:
                            TextTutorial[1].text = TextoING[13];
                            break;
                    }

                    break;
                case "mujer":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[1].text = Texto2[13];
                            break;
                        case 1:
                            TextTutorial[1].text = Texto2ING[13];
                            break;
                    }

                    break;
            }

			ValidacionTutorial += 1;
		}
		yield return new WaitForSeconds(5f);
		ClienteScript.pausa = false;
		GameController.pausaTiempo = false;
		if (ValidacionTutorial == 14)
		{
			PanelesTutorial[0].SetActive(false);
			PanelesTutorial[1].SetActive(true);
			ObjetosTextos[0].SetActive(false);
			ObjetosTextos[1].SetActive(true);
			TTutorial[1].sprite = ImagenesTutorial[11];
			
			switch (DataManager.instance.datos[1])
            {
                case "hombre":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[1].text = Texto[14];
                            break;
                        case 1:
                            TextTutorial[1].text = TextoING[14];
                            break;
                    }

                    break;
                case "mujer":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[1].text = Texto2[14];
                            break;
                        case 1:
                            TextTutorial[1].text = Texto2ING[14];
                            break;
                    }

                    break;
            }

			ValidacionTutorial += 1;
		}
		yield return new WaitForSeconds(5f);
		ClienteScript.pausa = false;
		GameController.pausaTiempo = false;
		if (ValidacionTutorial == 15)
		{
			PanelesTutorial[0].SetActive(false);
			PanelesTutorial[1].SetActive(true);
			ObjetosTextos[0].SetActive(false);
			ObjetosTextos[1].SetActive(true);
			TTutorial[1].sprite = ImagenesTutorial[11];
			
			switch (DataManager.instance.datos[1])
            {
                case "hombre":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[1].text = Texto[15];
                            break;
                        case 1:
                            TextTutorial[1].text = TextoING[15];
                            break;
                    }

                    break;
                case "mujer":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[1].text = Texto2[15];
                            break;
                        case 1:
                            TextTutorial[1].text = Texto2ING[15];
                            break;
                    }

                    break;
            }

			ValidacionTutorial += 1;
		}
		yield return new WaitForSeconds(5f);
		ClienteScript.pausa = false;
		GameController.pausaTiempo = false;
		// Step 16 still uses pair 1 and image 11.
		if (ValidacionTutorial == 16)
		{
			PanelesTutorial[0].SetActive(false);
			PanelesTutorial[1].SetActive(true);
			ObjetosTextos[0].SetActive(false);
			ObjetosTextos[1].SetActive(true);
			TTutorial[1].sprite = ImagenesTutorial[11];
			
			switch (DataManager.instance.datos[1])
            {
                case "hombre":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[1].text = Texto[16];
                            break;
                        case 1:
                            TextTutorial[1].text = TextoING[16];
                            break;
                    }

                    break;
                case "mujer":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[1].text = Texto2[16];
                            break;
                        case 1:
                            TextTutorial[1].text = Texto2ING[16];
                            break;
                    }

                    break;
            }

			ValidacionTutorial += 1;
		}
		yield return new WaitForSeconds(5f);
		ClienteScript.pausa = false;
		GameController.pausaTiempo = false;
		// Step 17 is the last step on pair 1 and uses image 12.
		if (ValidacionTutorial == 17)
		{
			PanelesTutorial[0].SetActive(false);
			PanelesTutorial[1].SetActive(true);
			ObjetosTextos[0].SetActive(false);
			ObjetosTextos[1].SetActive(true);
			TTutorial[1].sprite = ImagenesTutorial[12];
			
			switch (DataManager.instance.datos[1])
            {
                case "hombre":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[1].text = Texto[17];
                            break;
                        case 1:
                            TextTutorial[1].text = TextoING[17];
                            break;
                    }

                    break;
                case "mujer":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[1].text = Texto2[17];
                            break;
                        case 1:
                            TextTutorial[1].text = Texto2ING[17];
                            break;
                    }

                    break;
            }

			ValidacionTutorial += 1;
		}
		yield return new WaitForSeconds(5f);
		ClienteScript.pausa = false;
		GameController.pausaTiempo = false;
		// Step 18 calls BTN_MENU again and moves back to pair 0 with image 13.
		if (ValidacionTutorial == 18)
		{
			GameController.instance.BTN_MENU();
			PanelesTutorial[0].SetActive(true);
			PanelesTutorial[1].SetActive(false);
			ObjetosTextos[0].SetActive(true);
			ObjetosTextos[1].SetActive(false);
			TTutorial[0].sprite = ImagenesTutorial[13];
			
			switch (DataManager.instance.datos[1])
            {
                case "hombre":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[0].text = Texto[18];
                            break;
                        case 1:
                            TextTutorial[0].text = TextoING[18];
                            break;
                    }

                    break;
                case "mujer":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[0].text = Texto2[18];
                            break;
                        case 1:
                            TextTutorial[0].text = Texto2ING[18];
                            break;
                    }

                    break;
            }

			ValidacionTutorial += 1;
		}
		yield return new WaitForSeconds(5f);
		ClienteScript.pausa = false;
		GameController.pausaTiempo = false;
		// Steps 19 to 21 all reuse image 4, first shown by case 8.
		if (ValidacionTutorial == 19)
		{
			PanelesTutorial[0].SetActive(true);
			PanelesTutorial[1].SetActive(false);
			ObjetosTextos[0].SetActive(true);
			ObjetosTextos[1].SetActive(false);
			TTutorial[0].sprite = ImagenesTutorial[4];
			
			switch (DataManager.instance.datos[1])
            {
                case "hombre":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[0].text = Texto[19];
                            break;
                        case 1:
                            TextTutorial[0].text = TextoING[19];
                            break;
                    }

                    break;
                case "mujer":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[0].text = Texto2[19];
                            break;
                        case 1:
                            TextTutorial[0].text = Texto2ING[19];
                            break;
                    }

                    break;
            }

			ValidacionTutorial += 1;
		}
		yield return new WaitForSeconds(5f);
		ClienteScript.pausa = false;
		GameController.pausaTiempo = false;
		if (ValidacionTutorial == 20)
		{
			PanelesTutorial[0].SetActive(true);
			PanelesTutorial[1].SetActive(false);
			ObjetosTextos[0].SetActive(true);
			ObjetosTextos[1].SetActive(false);
			TTutorial[0].sprite = ImagenesTutorial[4];
			
			switch (DataManager.instance.datos[1])
            {
                case "hombre":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[0].text = Texto[20];
                            break;
                        case 1:
                            TextTutorial[0].text = TextoING[20];
                            break;
                    }

                    break;
                case "mujer":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[0].text = Texto2[20];
                            break;
                        case 1:
                            TextTutorial[0].text = Texto2ING[20];
                            break;
                    }

                    break;
            }

			ValidacionTutorial += 1;
		}
		yield return new WaitForSeconds(5f);
		ClienteScript.pausa = false;
		GameController.pausaTiempo = false;
		// Step 21 is the last step shown and does not increment, so the counter stays at 21 until
		// the final block adds one.
		if (ValidacionTutorial == 21)
		{
			PanelesTutorial[0].SetActive(true);
			PanelesTutorial[1].SetActive(false);
			ObjetosTextos[0].SetActive(true);
			ObjetosTextos[1].SetActive(false);
			TTutorial[0].sprite = ImagenesTutorial[4];
			
			switch (DataManager.instance.datos[1])
            {
                case "hombre":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[0].text = Texto[21];
                            break;
                        case 1:
                            TextTutorial[0].text = TextoING[21];
                            break;
                    }

                    break;
                case "mujer":
                    switch (PlayerPrefs.GetInt("idioma"))
                    {
                        case 0:
                            TextTutorial[0].text = Texto2[21];
                            break;
                        case 1:
                            TextTutorial[0].text = Texto2ING[21];
                            break;
                    }

                    break;
            }

		}
		// Final five-second wait, after which both panel/text pairs are hidden.
		yield return new WaitForSeconds(5f);
		PanelesTutorial[0].SetActive(false);
		PanelesTutorial[1].SetActive(false);
		ObjetosTextos[0].SetActive(false);
		ObjetosTextos[1].SetActive(false);
		// Both flags are set to true here, the opposite of what every earlier wait wrote.
		ClienteScript.pausa = true;
		GameController.pausaTiempo = true;

		//guardar datos al acabar tutorial
		ValidacionTutorial++;
		// After a full run the counter is 22, stored as a string in slot 22, the same slot Start
		// parses. On the next load no step guard matches 22, so the tutorial does not replay. If
		// steps were skipped, the stored value is one more than wherever the counter stopped.
		DataManager.instance.datos[22] = ValidacionTutorial.ToString();
		// Sends the updated data through DataManager. This save happens only when the coroutine
		// reaches its end; if it is stopped earlier, slot 22 keeps its earlier value.
		DataManager.instance.enviarDatos();
	}
	/// <summary>
	/// Hides both panel/text pairs without touching the counter, the pause flags or a running
	/// coroutine. Any coroutine step that still runs afterwards turns its pair back on.
	/// </summary>
	public void desactivarobjetos()
	{
		PanelesTutorial[0].SetActive(false);
		PanelesTutorial[1].SetActive(false);
		ObjetosTextos[0].SetActive(false);
		ObjetosTextos[1].SetActive(false);
	}
}
