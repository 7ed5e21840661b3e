/*
 * Runs the ingredient purchase flow. OpenCompra loads an item's current grams from DataManager,
 * the arrow buttons step a quantity in 10-gram units up to 100 grams, and BTN_Buy opens the
 * confirmation with the amount. Btn_Aceptar checks the player's money, adds the grams to the data
 * slot and deducts the price, then sends and registers the data. The static ID_NUMERO carries the
 * selected data slot across these calls and also picks the localized name shown in Update.
 */
using UnityEngine;
using UnityEngine.UI;
using OBTARIX;

public class InventarioScript : MonoBehaviour
{
    public Text text_nombre_prodcuto, Texto_Cantidad, TextoPrecio, TextoGanancias, TextoCantPagar, NombrePagar;
    public GameObject Panel_Compra, PanelConfirmacion, panel_bebidas;
    /// <summary>
    /// KilosIngrediente is the gram level shown while choosing, and tempoKg is the level on
    /// opening, which the down arrow cannot go below. Cant_Comprar counts the added 10-gram steps.
    /// </summary>
    float KilosIngrediente;
    float tempoKg = 0;
    float Cant_Comprar = 0;
    int Cant_Producto;
    public int ID_Precio;
    static int ID_NUMERO = 0;
    public static string ID_Ingrediente;
    public GameObject Londing;
    bool SuicheTipoIngrediente;
    public float[] Precios_Ingredientes = new float[12];
    public string[] NombrePorductosEspañol = new string[12];
    public string[] NombrePorductosIngles = new string[12];

    // Use this for initialization
    void Start()
    {
        SuicheTipoIngrediente = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            Londing.SetActive(true);            
        }
        TextoGanancias.text = "$ " + DataManager.PuntajeMaximoMiembro.ToString();
        // Data slots from 8 upward map to name index ID_NUMERO - 8. Language 0 uses the Spanish
        // names, 1 the English ones, and any other value leaves the text unchanged.
        if (ID_NUMERO >= 8)
        {
            switch (PlayerPrefs.GetInt("idioma"))
            {
                case 0:
                    NombrePagar.text = NombrePorductosEspañol[ID_NUMERO - 8];
                    break;
                case 1:
                    NombrePagar.text = NombrePorductosIngles[ID_NUMERO - 8];
                    break;
            }
        }
    }

    /// <summary>
    /// aux is both the data slot and, minus 8, the name index, so it must be at least 8; for
    /// example, aux 10 reads datos[10] and name index 2.
    /// </summary>
    public void OpenCompra(int aux)
    {
        Cant_Comprar = 0;
        TextoPrecio.text = "$ ---";
        KilosIngrediente = float.Parse(DataManager.instance.datos[aux]);
        Panel_Compra.SetActive(true);
        switch (PlayerPrefs.GetInt("idioma"))
        {
            case 0:
                text_nombre_prodcuto.text = NombrePorductosEspañol[aux - 8];
                break;
            case 1:
                text_nombre_prodcuto.text = NombrePorductosIngles[aux - 8];
                break;
        }
        ID_NUMERO = aux;
        Texto_Cantidad.text = KilosIngrediente.ToString() + " gr / 100 gr";
        tempoKg = KilosIngrediente;
    }

    public void AsignarId(int aux)
    {
        ID_Precio = aux;
    }

    /// <summary>
    /// true adds 10 grams while below 100, and false removes 10 while above the opening level. The
    /// price shown is steps times the price at ID_Precio, so 3 steps at 2.5 gives $ 7.5; starting
    /// at 95, one up press reaches 105.
    /// </summary>
    public void btn_flechas(bool aux)
    {

        if (aux)
        {
            if (KilosIngrediente < 100)
            {
                KilosIngrediente += 10;
                Texto_Cantidad.text = KilosIngrediente.ToString() + " gr/ 100 gr";
                Cant_Comprar++;
            }
        }
        else
        {
            if (KilosIngrediente > tempoKg)
            {
                KilosIngrediente -= 10;
                Texto_Cantidad.text = KilosIngrediente.ToString() + " gr / 100 gr";
                if (Cant_Comprar > 0)
                {
                    Cant_Comprar--;
                }
            }
        }
        TextoPrecio.text = "$ " + (Cant_Comprar * Precios_Ingredientes[ID_Precio]).ToString();
    }

    public void Btn_back(GameObject objeto)
    {
        objeto.SetActive(true);
    }

    public void BTN_Buy(GameObject objeto)
    {
        SuicheTipoIngrediente = true;
        if (Cant_Comprar > 0)
        {
            objeto.SetActive(true);
            NombrePagar.text = ID_Ingrediente;
            TextoCantPagar.text = (Cant_Comprar * 10).ToString() + " gr";
        }
    }

    public void Btn_Aceptar()
    {
        if(DataManager.PuntajeMaximoMiembro >= Cant_Comprar * Precios_Ingredientes[ID_Precio])
        {
            float precio = Cant_Comprar * Precios_Ingredientes[ID_Precio];
            if (SuicheTipoIngrediente)
            {
                float gramos;
                // A slot that doesn't parse counts as 10000 grams before the purchase is added.
                gramos = float.TryParse(DataManager.instance.datos[ID_NUMERO], out gramos) ? float.Parse(DataManager.instance.datos[ID_NUMERO]) : 10000;
                print("tempo: " + gramos);
                gramos += Cant_Comprar * 10;
                DataManager.instance.datos[ID_NUMERO] = gramos.ToString();
                DataManager.PuntajeMaximoMiembro -= precio;
                tempoKg = 0;
                PanelConfirmacion.SetActive(false);
            }
        }
        // Runs whether or not the purchase went through, so the selection is cleared and the data
        // sent and registered even when money falls short.
        ID_NUMERO = 0;
        DataManager.instance.enviarDatos();
        DataManager.instance.RegistrarDatos(DataManager.PuntajeMaximoMiembro.ToString(), "nada");
    }

    public void Btn_cancelar(GameObject objeto)
    {
        objeto.SetActive(false);
    }

    public void Btn_Bebida(int aux)
    {
        TiendaScript.ID_Imagen = aux;
        panel_bebidas.SetActive(true);
    }
}
