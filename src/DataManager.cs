using System.Collections.Generic;
using System.Linq;
using Delegate_Handler;
using UnityEngine;

/// <summary>
/// Datos guardados del jugador, una sola instancia que pasa de escena en escena. datos[1] es el
/// género del cocinero, [5] a [7] las bebidas, [8] a [19] los gramos de los doce ingredientes, [20]
/// la basura, [21] el paso del tutorial del mapa y [22] el de la cocina. Se guarda una copia por
/// jugador en PlayerPrefs y se envía al servidor.
/// </summary>
public class DataManager : MonoBehaviour
{
    public static DataManager instance;
    public static float PuntajeMaximoMiembro;
    public static bool suiche_contador;

    public string[] datos = new string[23];

    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
            DontDestroyOnLoad(this);
            datos = DatosNuevos();
        }
        else if (this != instance)
            Destroy(this.gameObject);
    }

    // Un jugador nuevo: todo en "0" y los ingredientes llenos, 100 gr.
    private static string[] DatosNuevos()
    {
        string[] nuevos = new string[23];
        for (int n = 0; n < nuevos.Length; n++)
        {
            nuevos[n] = (n >= 8 && n <= 19) ? "100" : "0";
        }
        return nuevos;
    }

    public void cargarDatos()
    {
        string copia = PlayerPrefs.GetString("datos_" + LoginUnity.sesion);
        if (!string.IsNullOrEmpty(copia))
        {
            datos = copia.Split('*');
            PuntajeMaximoMiembro = PlayerPrefs.GetFloat("puntaje_" + LoginUnity.sesion);
        }
    }

    private void GuardarCopia()
    {
        PlayerPrefs.SetString("datos_" + LoginUnity.sesion, string.Join("*", datos));
        PlayerPrefs.SetFloat("puntaje_" + LoginUnity.sesion, PuntajeMaximoMiembro);
    }

    private Dictionary<string, object> Formulario()
    {
        Dictionary<string, object> form = new Dictionary<string, object>();
        form.Add("id", LoginUnity.idUsuario);
        form.Add("token", LoginUnity.token);
        return form;
    }

    private void Respuesta(CloudClass respuesta)
    {
        if (respuesta.error)
        {
            Debug.LogError(respuesta.getError);
        }
    }

    public void enviarDatos()
    {
        GuardarCopia();
        Dictionary<string, object> form = Formulario();
        form.Add("datos", string.Join("*", datos));
        StartCoroutine(new DHandler().IECloudRequest(form, URls.urlGuardarDatos, Respuesta));
    }

    public void RegistrarDatos(string puntaje, string extra)
    {
        Dictionary<string, object> form = Formulario();
        form.Add("puntaje", puntaje);
        form.Add("extra", extra);
        StartCoroutine(new DHandler().IECloudRequest(form, URls.urlRegistrarPuntaje, Respuesta));
    }

    // El servidor responde "puntaje*dato0*dato1*...", o nada para un jugador nuevo.
    public void DBCARGADATOS()
    {
        StartCoroutine(new DHandler().IECloudRequest(Formulario(), URls.urlCargarDatos, (CloudClass respuesta) =>
        {
            if (respuesta.error)
            {
                Debug.LogError(respuesta.getError);
                return;
            }
            string[] partes = respuesta.getResult.Trim().Split('*');
            PuntajeMaximoMiembro = partes[0].Length > 0 ? float.Parse(partes[0]) : 0;
            datos = partes.Length > 1 ? partes.Skip(1).ToArray() : DatosNuevos();
            GuardarCopia();
        }));
    }

    public void CargarDatosSinConexion()
    {
        datos = DatosNuevos();
        PuntajeMaximoMiembro = 0;
        cargarDatos();
    }
}
