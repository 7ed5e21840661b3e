/*
 * Gives the customer a random order after a delay and checks a delivered box against it.
 * NuevoPedido clears the order, waits Espera seconds, then waits until pausa is true, picks one to
 * three distinct slots from 3 to 13 and shows the order text. Cliente_Funcion either pays or asks
 * for owner message 1, flags the box to be emptied, and starts the next order.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Un cliente con su pedido: masa, salsa, queso y de uno a tres ingredientes de las casillas 3 a 13
/// de PizzaScript.CodigoPizza. Paga el pedido si la caja que recibe lo lleva.
/// </summary>
public class ClienteScript : MonoBehaviour
{
    // true mientras el juego corre; solo entonces llega un pedido nuevo.
    public static bool pausa = true;

    public Text TextoPedido;
    public GameObject GloboPedido;
    public string[] NombresEspañol = new string[14];
    public string[] NombresIngles = new string[14];
    public float PrecioBase = 10f;
    public float PrecioIngrediente = 2f;
    public float Espera = 3f;
    public AudioSource SonidoDinero;

    private List<int> Pedido = new List<int>();
    private float Precio;

    void Start()
    {
        pausa = true;
        StartCoroutine(NuevoPedido());
    }

    IEnumerator NuevoPedido()
    {
        Pedido.Clear();
        GloboPedido.SetActive(false);
        yield return new WaitForSeconds(Espera);
        while (!pausa)
        {
            yield return null;
        }
        // Random.Range's int upper bound is exclusive, so cantidad is 1 to 3 and slots are 3 to
        // 13. With the defaults and two ingredients, the price is 10 + 2 × 2 = 14.
        int cantidad = Random.Range(1, 4);
        while (Pedido.Count < cantidad)
        {
            int n = Random.Range(3, 14);
            if (!Pedido.Contains(n))
            {
                Pedido.Add(n);
            }
        }
        Precio = PrecioBase + PrecioIngrediente * cantidad;
        string[] nombres = PlayerPrefs.GetInt("idioma") == 1 ? NombresIngles : NombresEspañol;
        TextoPedido.text = nombres[2] + ", " + string.Join(", ", Pedido.Select(n => nombres[n])) + ": $ " + Precio;
        GloboPedido.SetActive(true);
        GameController.PasoTutorial(0);
    }

    public void Cliente_Funcion(GameObject caja)
    {
        // The order is empty while the next one is pending, so a box delivered during the wait is
        // ignored and is not emptied.
        if (Pedido.Count == 0)
        {
            return;
        }
        string[] codigo = caja.GetComponent<CajaScript>().CodigoCaja;
        // Slots 0 to 2 are always required, plus each ordered slot. Extra ingredients outside the
        // order do not fail the check.
        if (codigo[0].Equals("1") && codigo[1].Equals("1") && codigo[2].Equals("1") && Pedido.All(n => codigo[n].Equals("1")))
        {
            DataManager.PuntajeMaximoMiembro += Precio;
            SonidoDinero.Play();
            if (!GameController.DEMO)
            {
                DataManager.instance.RegistrarDatos(DataManager.PuntajeMaximoMiembro.ToString(), "nada");
                DataManager.instance.enviarDatos();
            }
        }
        else
        {
            GameController.Animo = false;
            GameController.NumeroMensaje = 1;
            GameController.TemporalPersonaje = true;
        }
        CajaScript.reinicioCaja = true;
        GameController.PasoTutorial(7);
        StartCoroutine(NuevoPedido());
    }
}
