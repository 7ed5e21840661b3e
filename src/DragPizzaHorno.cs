/*
 * Drags a pizza from the first oven. While the shared static Activo is true, Update puts every
 * Pizza renderer on the "pizza-F" sorting layer; otherwise it uses "pizzahorno". On release the
 * object snaps back. Over a "CajaPizza" trigger, the overlapped CajaScript's Caja_Funcion gets the
 * pizza, the oven is reset through HornoScript.instance, and a sound plays. Over "basura", the
 * oven is reset, the trash sound plays and one trash event is counted. Entering a box trigger sets
 * CajaScript.IDHornoPizza to 1, and leaving it sets the value back to 0.
 */
using UnityEngine;

public class DragPizzaHorno : MonoBehaviour
{

    private Vector3 PosicionInicial;
    private Vector3 PuntoArrastre;
    private Vector3 offset;

    private CajaScript CajaID;


    public SpriteRenderer[] Pizza;

    /// <summary>
    /// Shared by all instances. Update passes it to cambiocapa every frame, so whichever pizza set
    /// it last decides the layer for every instance.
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
        // The layer is reapplied every frame rather than only when the flag changes.
        cambiocapa(Activo);
        BASURA.volume = PlayerPrefs.GetFloat("Musica");
        HONOR.volume = PlayerPrefs.GetFloat("Musica");
    }

    private void OnMouseDown()
    {
        if (!GameController.DEMO)
        {
            // Non-demo only: a tutorial value up to 21 turns off the tutorial objects. int.Parse
            // throws if datos[22] is not a number.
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
                CajaID.Caja_Funcion(this.gameObject);
                // Caja_Funcion runs before the oven is reset, so the box receives the pizza before
                // reinicio_horno and Auxiliar = false take effect.
                HornoScript.instance.reinicio_horno();
                HornoScript.Auxiliar = false;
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
                HornoScript.instance.reinicio_horno();
                BASURA.Play();
                HornoScript.Auxiliar = false;
                // Every third trash drop raises GameController message 3 and resets the count. For
                // example, the counts go 1, 2, then 3, which triggers the message and sets the
                // count back to 0.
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
                    // Stored as text, so the value is parsed, incremented and written back into
                    // the array.
                    int basura = int.Parse(DataManager.instance.datos[20]);
                    basura++;
                    DataManager.instance.datos[20] = basura.ToString();
                }
                else
                {
                    PlayerPrefs.SetInt("Suciedad", PlayerPrefs.GetInt("Suciedad") + 1);
                }
            }
            // Cleared after every release, so the next trash drop needs a fresh trigger entry.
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
    /// Sets every renderer to one of two sorting layers. If the array is empty, nothing changes.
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
            // 1 is written here and -1 by DragPizzaHorno2, so the box's static value tells which
            // drag script overlapped it last.
            CajaScript.IDHornoPizza = 1;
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
            // Any exit resets the value to 0, even one another pizza had just set.
            CajaScript.IDHornoPizza = 0;
            PuedeAgregar = false;
            CajaID = null;
        }
    }

}
