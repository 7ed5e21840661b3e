/*
 * Does the same work as DragPizzaHorno but for the second oven. It drives HornoScript2 instead of
 * HornoScript, and it writes -1 to CajaScript.IDHornoPizza when it enters a box. While its own
 * static Activo is true, Update moves every Pizza renderer to "pizza-F"; otherwise it uses
 * "pizzahorno". Releasing over a "CajaPizza" trigger passes the pizza to that CajaScript and
 * resets the second oven. Releasing over "basura" resets that oven, plays the trash sound and
 * counts a trash event in datos[20] or in the "Suciedad" preference.
 */
using UnityEngine;

public class DragPizzaHorno2 : MonoBehaviour
{

    private Vector3 PosicionInicial;
    private Vector3 PuntoArrastre;
    private Vector3 offset;

    private CajaScript CajaID;


    public SpriteRenderer[] Pizza;

    /// <summary>
    /// This static is separate from DragPizzaHorno.Activo, so the two oven pizzas change layers on
    /// their own.
    /// </summary>
    public static bool Activo;

    public AudioSource BASURA;
    public AudioSource HONOR;


    private void Awake()
    {
        PosicionInicial = transform.position;
    }

    private void Start()
    {
        Activo = false;
        ContadorMensaje = 0;
    }

    private void Update()
    {
        // cambiocapa is called with the shared flag every frame, so the layer follows the press
        // and release state.
        cambiocapa(Activo);
        BASURA.volume = PlayerPrefs.GetFloat("Musica");
        HONOR.volume = PlayerPrefs.GetFloat("Musica");
    }

    private void OnMouseDown()
    {
        if (!GameController.DEMO)
        {
            // Outside demo mode, tutorial progress of 21 or less turns off the tutorial objects on
            // each press.
            if (int.Parse(DataManager.instance.datos[22]) <= 21)
            {
                TutorialInteractivo.instance.desactivarobjetos();
            }
        }
        Activo = true;
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, PuntoArrastre.z));
    }

    private bool PuedeAgregar;
    private bool puedebotar;
    private bool SobreBasura;
    private int ContadorMensaje;
    private void OnMouseUp()
    {
        Activo = false;
        transform.position = PosicionInicial;

        if (PuedeAgregar)
        {

            if(CajaID !=null)
            {
                // The box gets the pizza first, then HornoScript2 is reset and its Auxiliar flag
                // is cleared.
                CajaID.Caja_Funcion(this.gameObject);
                HornoScript2.instance.reinicio_horno();
                HornoScript2.Auxiliar = false;
                HONOR.Play();
            }
            else
            {
                print("ClienteID nulo");
            }
         
            PuedeAgregar = false;
        }

        if (puedebotar)
        {
            if (SobreBasura)
            {
                HornoScript2.instance.reinicio_horno();
                BASURA.Play();
                HornoScript2.Auxiliar = false;
                // Counts trash drops from this pizza. On the third drop the count reaches 3,
                // triggers message 3 and returns to 0, so it stays between 0 and 3.
                if (ContadorMensaje <= 3) { ContadorMensaje++; }
                if (ContadorMensaje == 3)
                {
                    GameController.Animo = false;
                    GameController.NumeroMensaje = 3;
                    GameController.TemporalPersonaje = true;
                    ContadorMensaje = 0;
                }
                if (!GameController.DEMO)
                {
                    // Trash events are counted as a string in datos[20], so the value is parsed
                    // and rewritten as text.
                    int basura = int.Parse(DataManager.instance.datos[20]);
                    basura++;
                    DataManager.instance.datos[20] = basura.ToString();
                }
                else
                {
                    PlayerPrefs.SetInt("Suciedad", PlayerPrefs.GetInt("Suciedad") + 1);
                }
            }
            // The flag is reset after every release, whether or not the pizza was trashed.
            puedebotar = false;
        }
    }

    private void OnMouseDrag()
    {
        Activo = true;
        Vector3 temporal = new Vector3(Input.mousePosition.x, Input.mousePosition.y, PuntoArrastre.z);
        Vector3 TemporalArrastre = Camera.main.ScreenToWorldPoint(temporal) + offset;
        transform.position = TemporalArrastre;
    }

    /// <summary>
    /// When aux is true the renderers go to "pizza-F"; when it is false they go back to
    /// "pizzahorno".
    /// </summary>
    private void cambiocapa(bool aux)
    {
        if (aux)
        {
            for (int k = 0; k < Pizza.Length; k++)
            {
                Pizza[k].sortingLayerName = "pizza-F";
            }
        }
        else
        {
            for (int k = 0; k < Pizza.Length; k++)
            {
                Pizza[k].sortingLayerName = "pizzahorno";
            }
        }
    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("basura"))
        {
            puedebotar = true;
            SobreBasura = true;
        }
        if(collider.gameObject.CompareTag("CajaPizza"))
        {
            // -1 marks the second oven's pizza in the shared CajaScript value, where
            // DragPizzaHorno writes 1.
            CajaScript.IDHornoPizza = -1;
            PuedeAgregar = true;
            CajaID = collider.gameObject.GetComponent<CajaScript>();
        }
    }

    public void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("basura"))
        {
            puedebotar = false;
            SobreBasura = false;
        }
        if (collider.gameObject.CompareTag("CajaPizza"))
        {
            // Leaving the box clears the shared value to 0 and drops the CajaScript reference, so
            // a later release adds nothing to the box.
            CajaScript.IDHornoPizza = 0;
            PuedeAgregar = false;
            CajaID = null;
        }
    }

}
