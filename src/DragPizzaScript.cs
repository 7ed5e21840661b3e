/*
 * Drags the assembled pizza to one of two ovens or to the trash. The trigger callbacks record the
 * overlapped oven in HornoElegido: 1 with a HornoScript for tag "horno", -1 with a HornoScript2
 * for "horno2", and 0 on exit. On release the pizza snaps back. A positive choice calls
 * HornoID.Horno_Funcion and a negative one calls HornoID2.Horno_Funcion; both first clear
 * PizzaScript.contador and _Comparador. Over "basura", the pizza is cleared through
 * PizzaScript.instance.reinicio_pizza, a sound plays, and one trash event is counted.
 */
using UnityEngine;

public class DragPizzaScript : MonoBehaviour
{
    private Vector3 PosicionInicial;
    private Vector3 PuntoArrastre;
    private Vector3 offset;

    public bool Activo;

    public AudioSource BASURA;
    public AudioSource HONOR;

    private void Awake()
    {
        PosicionInicial = transform.position;
    }

    private void Start()
    {
        // Starting at 0 means a release sends nothing to an oven until a trigger picks one.
        HornoElegido = 0;
        Activo = false;
        ContadorMensaje = 0;
    }

    private void Update()
    {
        BASURA.volume = PlayerPrefs.GetFloat("Musica");
        HONOR.volume = PlayerPrefs.GetFloat("Musica");
    }

    private void OnMouseDown()
    {
        Activo = true;
        // Keeps the gap between the object and the cursor, so dragging does not jump. The depth is
        // PuntoArrastre.z, which is never assigned here and so stays 0.
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, PuntoArrastre.z));
        if (!GameController.DEMO)
        {
            if (int.Parse(DataManager.instance.datos[22]) <= 21)
            {
                TutorialInteractivo.instance.desactivarobjetos();
            }
        }
    }

    private bool PuedeAgregar;
    private bool puedeBotar;
    private bool SobreBasura;

    private HornoScript HornoID;
    private HornoScript2 HornoID2;
    private int HornoElegido;
    private int ContadorMensaje;

    private void OnMouseUp()
    {
        Activo = false;
        transform.position = PosicionInicial;

        if (PuedeAgregar)
        {
            // Only the sign of HornoElegido is checked: above 0 means the first oven, below 0 the
            // second, and 0 neither.
            if (HornoElegido > 0)
            {
                if (HornoID != null)
                {
                    // These are the values DragIngredientesScript checks (fewer than 5, and a
                    // different ID) before it adds an ingredient. Clearing them lets the next
                    // pizza take ingredients again.
                    PizzaScript.contador = 0;
                    PizzaScript._Comparador = "";
                    HornoID.Horno_Funcion(this.gameObject);
                    HONOR.Play();
                }
            }
            else if (HornoElegido < 0)
            {
                if (HornoID2 != null)
                {
                    PizzaScript.contador = 0;
                    PizzaScript._Comparador = "";
                    HornoID2.Horno_Funcion(this.gameObject);
                    HONOR.Play();
                }
            }
            PuedeAgregar = false;
        }

        if (puedeBotar)
        {
            if (SobreBasura)
            {
                // Trashing clears the pizza in PizzaScript instead of handing it to an oven.
                PizzaScript.instance.reinicio_pizza();
                BASURA.Play();
                // The third trash drop sends message 3 to GameController and resets the count to
                // 0. For example, three drops give the counts 1, 2, 3, and then the count returns
                // to 0.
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
                    int basura = int.Parse(DataManager.instance.datos[20]);
                    basura++;
                    DataManager.instance.datos[20] = basura.ToString();
                }
                else
                {
                    PlayerPrefs.SetInt("Suciedad", PlayerPrefs.GetInt("Suciedad") + 1);
                }
            }
            puedeBotar = false;
        }
    }

    private void OnMouseDrag()
    {
        Activo = true;
        Vector3 temporal = new Vector3(Input.mousePosition.x, Input.mousePosition.y, PuntoArrastre.z);
        Vector3 TemporalArrastre = Camera.main.ScreenToWorldPoint(temporal) + offset;
        transform.position = TemporalArrastre;
    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("basura"))
        {
            puedeBotar = true;
            SobreBasura = true;
        }
        if (collider.gameObject.CompareTag("horno"))
        {
            HornoID = collider.gameObject.GetComponent<HornoScript>();
            PuedeAgregar = true;
            // Because of the else-if, one collider can set only one oven. A collider that already
            // matched "horno" is never checked for "horno2".
            HornoElegido = 1;
        }
        else if (collider.gameObject.CompareTag("horno2"))
        {
            HornoID2 = collider.gameObject.GetComponent<HornoScript2>();
            PuedeAgregar = true;
            HornoElegido = -1;
        }
    }

    public void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("horno"))
        {
            PuedeAgregar = false;
            // Only the choice is cleared; HornoID and HornoID2 keep their references. They are
            // used only when HornoElegido has the matching sign again, and that requires
            // re-entering the trigger.
            HornoElegido = 0;
        }
        else if (collider.gameObject.CompareTag("horno2"))
        {
            PuedeAgregar = false;
            HornoElegido = 0;
        }
        if (collider.gameObject.CompareTag("basura"))
        {
            print("01");
            puedeBotar = false;
            SobreBasura = false;
        }
    }

}
