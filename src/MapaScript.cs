/*
 * Drives the map screen. At start it unlocks each level button whose monthly goal is within the
 * player's best score. Each frame it shows the character panel or the tutorial panel from
 * DataManager data. Level buttons load a level through LondingLevel and a loading panel, and the
 * store level needs a positive user id. Two buttons flip the menu and information animators
 * between two states.
 */
using UnityEngine;
using UnityEngine.UI;
using OBTARIX;

public class MapaScript : MonoBehaviour
{

    public static MapaScript _instance;

    /// <summary>
    /// Lazy lookup: the first read searches the scene and later reads return the cached object; if
    /// none is found it stays null and the search repeats on the next read.
    /// </summary>
    public static MapaScript instance
    {
        get
        {
            //If _instance hasn't been set yet, we grab it from the scene!
            //This will only happen the first time this reference is used.
            if (_instance == null)
                _instance = GameObject.FindObjectOfType<MapaScript>();
            return _instance;
        }
    }

    //Paneles        
    public GameObject PanelPersonaje;
    public GameObject PanelLonding, PanelLodingLevel;
    public GameObject PanelTutorial;

    //Animaciones        
    public Animator PESTAÑA, INFORMACION;

    //NEW UTILIZADO POR lvl UP
    int auxiliar, auxiliar2, AvanceEntero;
    int Avance;
    public int[] MetaDelMes = new int[8];
    public Button[] Botones = new Button[8];
    public Text[] TextMeta = new Text[8];
    public Toggle[] CheckLevel = new Toggle[8];

    //FUNCIONES PRIMARIAS
    public void Start()
    {
        auxiliar = 1;
        auxiliar2 = 1;

        PESTAÑA.GetComponent<Animator>();
        INFORMACION.GetComponent<Animator>();

        //lvl UP
        for (int i = 0; i <= Botones.Length - 1; i++)
        {
            Botones[i].interactable = false;
            // Labels start at Lvl.2, so index 0 shows the goal for level 2.
            TextMeta[i].text = "Lvl." + (i + 2).ToString() + " $ " + MetaDelMes[i].ToString();
        }
        // A goal equal to the score also unlocks; for example, a score of 500 unlocks and checks
        // every goal up to 500.
        for (int d = 0; d < Botones.Length; d++)
        {
            if (MetaDelMes[d] <= DataManager.PuntajeMaximoMiembro)
            {
                Botones[d].interactable = true;
                CheckLevel[d].isOn = true;
            }
            else
            {
                Botones[d].interactable = false;
                CheckLevel[d].isOn = false;
            }
        }
    }
    void Update()
    {
        // Slot 21 must hold an integer or int.Parse throws every frame. Slot 1 equal to "0" shows
        // the character panel; otherwise the tutorial panel shows while this step is zero or less.
        int pasoTutorial = int.Parse(DataManager.instance.datos[21]);
        if (DataManager.instance.datos[1].Equals("0"))
        {
            PanelPersonaje.SetActive(true);
        }
        else
        {
            PanelPersonaje.SetActive(false);
        }

        if (!DataManager.instance.datos[1].Equals("0") && pasoTutorial <= 0)
        {
            PanelTutorial.SetActive(true);
        }
        else
        {
            PanelTutorial.SetActive(false);
        }
    }

    //FUNCIONES PUBLICAS
    public void btn_back()
    {
        PanelLonding.SetActive(true);
    }

    public void Btn_level(string level)
    {
        if (level.Equals("Level-Tienda"))
        {
            if (LoginUnity.idUsuario > 0)
            {
                LondingLevel.Level = level;
                PanelLodingLevel.SetActive(true);
            }
            else
            {
                // Users without a positive id get a localized alert and stay on the map.
                IOSNative.instance.ActivarAlertIOS(HSClass.cambiarIdioma("", "Para disfrutar de todo nuestro contenido inicia sesión", "", "To enjoy all our content, log in"));
            }
        }
        else
        {
            LondingLevel.Level = level;
            PanelLodingLevel.SetActive(true);
        }
    }

    public void posCarro(int ID)
    {
        PlayerPrefs.SetInt("PosCarro", ID);
    }

    /// <summary>
    /// auxiliar starts at 1 and flips sign on each press. Positive sets only Accion1 and negative
    /// sets both, so presses alternate between two animator states; BTN_INFORMACION works the same
    /// way with auxiliar2.
    /// </summary>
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

    public void BTN_INFORMACION()
    {
        if (auxiliar2 > 0)
        {
            INFORMACION.SetBool("Accion1", true);
            INFORMACION.SetBool("Accion2", false);
        }
        if (auxiliar2 < 0)
        {
            INFORMACION.SetBool("Accion1", true);
            INFORMACION.SetBool("Accion2", true);
        }
        auxiliar2 *= -1;
    }
}
