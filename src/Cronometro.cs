using System.Collections.Generic;
using Delegate_Handler;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Reloj del tiempo de juego de un miembro. Cuenta mientras está activo y lo envía al servidor al
/// salir del juego o al cerrar la sesión.
/// </summary>
public class Cronometro : MonoBehaviour
{
    // Verdadero mientras se envía el tiempo.
    public static bool exit_action = false;
    private static Cronometro _instance;
    public float tiempoJugado;

    private void Awake()
    {
        if (_instance == null)
        {
            _instance = this;
            DontDestroyOnLoad(this);
        }
        else if (this != _instance)
            Destroy(this.gameObject);
    }

    void Update()
    {
        tiempoJugado += Time.unscaledDeltaTime;
    }

    public void SendTime(bool salir)
    {
        exit_action = true;
        Dictionary<string, object> form = new Dictionary<string, object>();
        form.Add("id", LoginUnity.idUsuario);
        form.Add("token", LoginUnity.token);
        form.Add("tiempo", (int)tiempoJugado);
        StartCoroutine(new DHandler().IEHeaderCloudRequest(form, URls.urlTiempo, (CloudClass respuesta) =>
        {
            exit_action = false;
            if (respuesta.error)
            {
                Debug.LogError(respuesta.getError);
            }
            else
            {
                tiempoJugado = 0;
            }
            if (salir)
            {
                Application.Quit();
            }
            else
            {
                Destroy(gameObject);
                SceneManager.LoadScene(0);
            }
        }, true));
    }
}
