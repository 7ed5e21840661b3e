using UnityEngine;

/// <summary>
/// Controlador de la cocina: el modo demo del menú, los mensajes del dueño, la suciedad y el cierre
/// por sanidad, y la pestaña del menú.
/// </summary>
public class GameController : MonoBehaviour
{
    public static GameController _instance;

    public static GameController instance
    {
        get
        {
            if (_instance == null)
                _instance = GameObject.FindObjectOfType<GameController>();
            return _instance;
        }
    }

    public static bool DEMO { get { return BotonesScript_Start.DEMO; } }

    // Los scripts piden el mensaje NumeroMensaje del dueño con TemporalPersonaje, y con Animo en
    // false mientras se ve.
    public static bool Animo = true;
    public static int NumeroMensaje;
    public static bool TemporalPersonaje;

    // La suciedad es la basura tirada; a 30 cierra el inspector de sanidad.
    public static int Suciedad;
    public static bool InspectorCierre;
    public static bool pausaTiempo;

    public MensajesCocinerosScript Mensajes;
    public GameObject GloboPausa;
    public Animator PESTAÑA;
    public float TiempoMensaje = 3f;

    int auxiliar;
    float finMensaje;

    void Start()
    {
        auxiliar = 1;
        InspectorCierre = false;
        TemporalPersonaje = false;
        Animo = true;
        PasoTutorial(8);
    }

    void Update()
    {
        Suciedad = DEMO ? PlayerPrefs.GetInt("Suciedad") : int.Parse(DataManager.instance.datos[20]);
        if (Suciedad >= 30 && !InspectorCierre)
        {
            InspectorCierre = true;
            GloboPausa.SetActive(true);
        }

        if (TemporalPersonaje)
        {
            if (!Mensajes.gameObject.activeSelf)
            {
                MensajesCocinerosScript.id = NumeroMensaje;
                finMensaje = Time.time + TiempoMensaje;
                Mensajes.gameObject.SetActive(true);
            }
            int id = MensajesCocinerosScript.id;
            if (Time.time >= finMensaje || id >= Mensajes.TextosHombre.Length)
            {
                Mensajes.gameObject.SetActive(false);
                TemporalPersonaje = false;
                Animo = true;
            }
            else
            {
                Mensajes.TextoHombre.text = Mensajes.TextosHombre[id];
                Mensajes.TextoMujer.text = Mensajes.TextosMujer[id];
            }
        }
    }

    // Paso del tutorial de la cocina, con la guarda de PizzaScript: fuera del demo y con datos[22]
    // en 21 o menos.
    public static void PasoTutorial(int paso)
    {
        if (!DEMO && int.Parse(DataManager.instance.datos[22]) <= 21)
        {
            TutorialInteractivo.instance.FuncionTutorial(paso);
        }
    }

    public void BTN_MENU()
    {
        if (auxiliar > 0)
        {
            PESTAÑA.SetBool("Accion1", true);
            PESTAÑA.SetBool("Accion2", false);
        }
        if (auxiliar < 0)
        {
            PESTAÑA.SetBool("Accion1", true);
            PESTAÑA.SetBool("Accion2", true);
        }
        auxiliar *= -1;
    }
}
