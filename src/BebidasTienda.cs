/*
 * Shows, each frame, the count in DataManager's data slot ID_Datos with an " Und" suffix, and
 * reloads that data at start when a session string is set.
 */
using UnityEngine;
using UnityEngine.UI;

public class BebidasTienda : MonoBehaviour
{
    public static int ID_BEBIDA = 0;
    public int ID_Datos;
    public Text TextoCantBebidad;

    // Use this for initialization
    void Start()
    {
        if (!string.IsNullOrEmpty(LoginUnity.sesion))
        {
            DataManager.instance.cargarDatos();
        }
    }

    void Update()
    {
        TextoCantBebidad.text = DataManager.instance.datos[ID_Datos] + " Und";
    }
}
