using UnityEngine;
using UnityEngine.UI;

#if UNITY_EDITOR
using UnityEditor;
#endif
using System;

using System.Security.Cryptography;
using UnityEngine.SceneManagement;

public class BotonesScript_Start : MonoBehaviour {

    public static int contadorADS;
    public bool interuptorDEMO;
    public static bool DEMO = false;

    public GameObject PanelLonding;
    public GameObject CondicionalSalir;
    public GameObject CondicionalJuegoNuevo;
    public GameObject panelConfiguracion;
    public GameObject panelcreditos;
    public Slider BarraMusic;
    public Slider BarraFx;
    public AudioSource MusicaFondo;
    public AudioSource BotonSplash, BotonesNormales;

    public InputField txt_box_nombre;
    public GameObject panelcerrar;

    private FB_Unity FB;
    int auxiliar;
    public static bool aux_ads;

    private void LLamarADS()
    {
    }

    void Start()
    {
        FB = FindObjectOfType<FB_Unity>();
        DEMO = interuptorDEMO;

        auxiliar = -1;
    }

    void Update()
    {
        if (!DEMO)
        {
            PlayerPrefs.SetFloat("Musica", BarraMusic.value);
            PlayerPrefs.SetFloat("Efectos", BarraFx.value);

            BarraMusic.value = PlayerPrefs.GetFloat("Musica");
            BarraFx.value = PlayerPrefs.GetFloat("Efectos");

            MusicaFondo.volume = PlayerPrefs.GetFloat("Musica");
        }
    }

    void OnEnable()
    {
    }

    public void BotonesScript(string ID_Boton)
    {

        switch (ID_Boton)
        {
            case "play":
                PanelLonding.SetActive(true);
                break;
            case "exit":
                if (!DEMO)
                {
                    CondicionalSalir.SetActive(true);
                }
                else
                {
                    Application.Quit();
                }

                break;

            case "configuracion":
                panelConfiguracion.SetActive(true);
                break;

            case "creditos":
                panelcreditos.SetActive(true);
                break;

            case "tienda":

                if (LoginUnity.idUsuario > 0)
                {
                    SceneManager.LoadScene("Level-Tienda");
                }
                else
                {
                    IOSNative.instance.ActivarAlertIOS(OBTARIX.HSClass.cambiarIdioma("", "Para disfrutar de todo nuestro contenido inicia sesión", "", "To enjoy all our content, log in"));
                }
                break;

            case "tutorial":

                if (LoginUnity.idUsuario > 0)
                {
                    SceneManager.LoadScene("Level-Mapa");
                    DataManager.instance.datos[21] = "0";
                    DataManager.instance.datos[22] = "0";
                    DataManager.instance.enviarDatos();
                }
                else
                {

                    panelcreditos.SetActive(true);
                }

                break;
        }
    }

    public void Btn_back(GameObject Objeto)
    {
        Objeto.SetActive(false);
    }

    public void Aceptar(int ID)
    {
        switch (ID)
        {
            case 1:
                {
                    panelcerrar.SetActive(true);

                    PlayerPrefs.SetString("usuario", string.Empty);
                    PlayerPrefs.SetString("contraseña", string.Empty);
                    PlayerPrefs.SetString("invitado", string.Empty);
                    PlayerPrefs.SetString("contraseñaInv", string.Empty);
                    PlayerPrefs.SetString("rol", string.Empty);

                    Facebook.Unity.FB.LogOut();

                    InactivityManager inactivity = FindObjectOfType<InactivityManager>();

                    if (inactivity != null)
                    {
                        Destroy(inactivity.gameObject);
                    }

                    Cronometro cronometro = FindObjectOfType<Cronometro>();

                    if(cronometro != null && !LoginUnity.rolUsuario.Equals("miembro"))
                    {
                        Destroy(cronometro.gameObject);
                    }

                    if (LoginUnity.rolUsuario.Equals("miembro"))
                    {
                        if (cronometro != null)
                        {
                            cronometro.SendTime(false);
                        }
                        else
                        {
                            SceneManager.LoadScene(0);
                        }
                    }
                    else
                    {
                        SceneManager.LoadScene(0);
                    }

                    LoginUnity.rolUsuario = string.Empty;
                    LoginUnity.idUsuario = 0;
                }
                break;
        }
    }

    public void Tiempo(bool aux)
    {
        if (aux)
        {
            Time.timeScale = 1;
            ClienteScript.pausa = true;
        }
        else
        {
            Time.timeScale = 0;
            ClienteScript.pausa = false;
        }
    }

    public void btn_reset()
    {
        LLamarADS();
        Application.LoadLevel(Application.loadedLevelName);
        Time.timeScale = 1;
    }

    public void btn_save_config()
    {

    }

    public void AudioBoton(bool aux)
    {
        if (aux)
        {
            BotonSplash.Play();
        }
        else
        {
            BotonesNormales.Play();
        }
        
    }
}
