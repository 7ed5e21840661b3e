using UnityEngine;

/// <summary>
/// La caja: guarda la pizza horneada del horno que dice IDHornoPizza (1 el primero, -1 el segundo)
/// y se puede arrastrar mientras la lleva.
/// </summary>
public class CajaScript : MonoBehaviour
{
    public static int IDHornoPizza;
    // Se pide al tirar o entregar la caja; la caja se vacía en su siguiente Update.
    public static bool reinicioCaja;

    public string[] CodigoCaja = new string[15];
    public GameObject PizzaEnCaja;

    void Start()
    {
        IDHornoPizza = 0;
        reinicioCaja = false;
        Vaciar();
    }

    void Update()
    {
        if (reinicioCaja)
        {
            Vaciar();
            reinicioCaja = false;
        }
    }

    public void Caja_Funcion(GameObject pizza)
    {
        HornoComun horno = IDHornoPizza > 0 ? HornoScript.instance : HornoScript2.instance;
        horno.CodigoHorno.CopyTo(CodigoCaja, 0);
        PizzaEnCaja.SetActive(true);
        DragCajaScripr.Activo = true;
        GameController.PasoTutorial(6);
    }

    void Vaciar()
    {
        for (int n = 0; n < CodigoCaja.Length; n++)
        {
            CodigoCaja[n] = "0";
        }
        PizzaEnCaja.SetActive(false);
        DragCajaScripr.Activo = false;
    }
}
