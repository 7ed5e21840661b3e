/*
 * Shows and sells the drink chosen through the static ID_Imagen, which InventarioScript.Btn_Bebida
 * sets, expected from 1 to 4. Each frame the image, price, title and description come from index
 * ID_Imagen - 1 in the current language. btn_compra adds 10 units to data slot 5, 6 or 7, or to
 * all three for item 4. It then deducts the price, registers and sends the data, and hides the
 * panel.
 */
using UnityEngine;
using UnityEngine.UI;
using OBTARIX;

public class TiendaScript : MonoBehaviour
{

    public Text TituloAsset, ContenidoAsset, precio_bebida;
    public Image BaseImagen;
    public string[] Titulos = new string[4], TitulosING = new string[4], ContenidosEspañol = new string[4], ContenidosIngles = new string[4];
    public static int ID_Imagen;
    public float[] preciobebidas = new float[4];
    public Sprite[] Imagnes = new Sprite[4];

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // ID_Imagen starts at 0, so this index is -1 and throws until a drink has been chosen.
        BaseImagen.sprite = Imagnes[ID_Imagen - 1];
        precio_bebida.text = "$ "+preciobebidas[ID_Imagen - 1].ToString();
        switch (PlayerPrefs.GetInt("idioma"))
        {
            case 0:
                TituloAsset.text = Titulos[ID_Imagen - 1];
                ContenidoAsset.text = ContenidosEspañol[ID_Imagen - 1];
                break;
            case 1:
                TituloAsset.text = TitulosING[ID_Imagen - 1];
                ContenidoAsset.text = ContenidosIngles[ID_Imagen - 1];
                break;
        }
    }

    public void btn_compra(GameObject objeto)
    {
       
        // All three slots are parsed up front, so any non-numeric one stops every purchase.
        float auxAgua = float.Parse(DataManager.instance.datos[5]);
        float auxGaseosa = float.Parse(DataManager.instance.datos[6]);
        float auxJugo = float.Parse(DataManager.instance.datos[7]);
        switch (ID_Imagen)
        {
            case 1:
                auxAgua += 10;
                DataManager.instance.datos[5] = auxAgua.ToString();                
                break;
            case 2:
                auxGaseosa += 10;
                DataManager.instance.datos[6] = auxGaseosa.ToString();
                break;
            case 3:
                auxJugo += 10;
                DataManager.instance.datos[7] = auxJugo.ToString();
                break;
            // Item 4 adds 10 to all three slots for the single price at index 3.
            case 4:
                auxAgua += 10;
                auxGaseosa += 10;
                auxJugo += 10;
                DataManager.instance.datos[5] = auxAgua.ToString();
                DataManager.instance.datos[6] = auxGaseosa.ToString();
                DataManager.instance.datos[7] = auxJugo.ToString();
                break;
        }
        DataManager.PuntajeMaximoMiembro -= preciobebidas[ID_Imagen - 1];
        DataManager.instance.RegistrarDatos(DataManager.PuntajeMaximoMiembro.ToString(), "nada");
        DataManager.instance.enviarDatos();
        objeto.SetActive(false);
    }

    public void btn_cancelar_compra(GameObject objeto)
    {
        objeto.SetActive(false);
    }
}
