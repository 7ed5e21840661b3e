/*
 * Lets the player drag a box with the mouse, but only while the shared static Activo flag is true.
 * When the box is released it snaps back to where it started. The trigger callbacks set flags that
 * OnMouseUp reads, so the result depends on what the box overlaps at release. Over a "cliente"
 * trigger, the box is handed to that object's ClienteScript. Over a "basura" trigger, CajaScript's
 * static state is reset, a sound plays, and one trash event is counted, either in
 * DataManager.instance.datos[20] or, in demo mode, in the "Suciedad" PlayerPrefs key.
 */
using UnityEngine;

public class DragCajaScripr : MonoBehaviour
{

    private Vector3 PosicionInicial;
    private Vector3 PuntoArrastre;
    private Vector3 offset;

    private ClienteScript ClienteID;

    private bool SobreBasura;
    public AudioSource BASURA;

    /// <summary>
    /// Static, so all boxes share one value. Start resets it to false, so every mouse handler does
    /// nothing until other code sets it to true.
    /// </summary>
    public static bool Activo;

    public bool tutorial;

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
        // Re-read every frame, so the trash sound always follows the stored "Musica" volume.
        BASURA.volume = PlayerPrefs.GetFloat("Musica");
    }



    private void OnMouseDown()
    {
        if (Activo)
        {
            // Stores the gap between the object and the cursor's world point, so OnMouseDrag keeps
            // the grab point instead of jumping the box onto the cursor. PuntoArrastre is never
            // assigned here, so the depth used is 0.
            offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, PuntoArrastre.z));
            if (!GameController.DEMO)
            {
                // datos[22] is stored as text and parsed on each press, and int.Parse throws if it
                // is not a number. Any value from 21 down turns off the tutorial objects.
                if (int.Parse(DataManager.instance.datos[22]) <= 21)
                {
                    TutorialInteractivo.instance.desactivarobjetos();
                }
            }
        }
    }

    private bool PuedeAgregar;
    private bool puedebotar;
    private int ContadorMensaje;
    private void OnMouseUp()
    {
        if (Activo)
        {
            // The box returns home before the drop is evaluated, so it goes back to its start
            // whether or not anything accepts it.
            transform.position = PosicionInicial;

            if (PuedeAgregar)
            {

                if(ClienteID !=null)
                {
                    // ClienteID comes from the last "cliente" trigger entered and is cleared on
                    // exit, so dropping after leaving the client reaches the else branch.
                    ClienteID.Cliente_Funcion(this.gameObject);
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
                    CajaScript.IDHornoPizza = 0;
                    CajaScript.reinicioCaja = true;
                    // Counts trash drops. For example, drops one and two leave the count at 1 and
                    // 2, and the third sets it to 3, raises GameController message 3 and resets it
                    // to 0. Because of that reset, the <= 3 cap never lets the count pass 3.
                    if (ContadorMensaje <= 3) { ContadorMensaje++; }
                    if (ContadorMensaje == 3)
                    {
                        GameController.Animo = false;
                        GameController.NumeroMensaje = 3;
                        GameController.TemporalPersonaje = true;
                        ContadorMensaje = 0;
                    }
                    BASURA.Play();

                    if (!GameController.DEMO)
                    {
                        // The trash count is kept as a string, so it is parsed, incremented and
                        // written back. This method only changes the local array.
                        int basura = int.Parse(DataManager.instance.datos[20]);
                        basura++;
                        DataManager.instance.datos[20] = basura.ToString();
                    }
                    else
                    {
                        PlayerPrefs.SetInt("Suciedad", PlayerPrefs.GetInt("Suciedad") + 1);
                    }
                }
                // Cleared even when SobreBasura is false, so a later release counts as trash only
                // after the trash trigger is entered again.
                puedebotar = false;
            }
        }
    }

    private void OnMouseDrag()
    {
        if (Activo)
        {
            Vector3 temporal = new Vector3(Input.mousePosition.x, Input.mousePosition.y, PuntoArrastre.z);
            Vector3 TemporalArrastre = Camera.main.ScreenToWorldPoint(temporal) + offset;
            transform.position = TemporalArrastre;
        }
    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("cliente"))
        {
            PuedeAgregar = true;
            ClienteID = collider.gameObject.GetComponent<ClienteScript>();
        }
        if (collider.gameObject.CompareTag("basura"))
        {
            print("2");
            puedebotar = true;
            SobreBasura = true;
        }
    }

    public void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("cliente"))
        {
            PuedeAgregar = false;
            ClienteID = null;
        }
        if (collider.gameObject.CompareTag("basura"))
        {
            puedebotar = false;
            SobreBasura = false;
            print("1");
        }
    }
}
