using System.Collections;
using UnityEngine;

/// <summary>
/// Lo que hacen los dos hornos: toman la pizza del mostrador, la hornean y la muestran en su objeto
/// de pizza, el que se arrastra a la caja.
/// </summary>
public abstract class HornoComun : MonoBehaviour
{
    public GameObject PizzaHorno;
    public float TiempoHorneado = 5f;
    public string[] CodigoHorno = new string[15];

    // El Auxiliar estático de cada horno: si tiene una pizza.
    protected abstract bool Ocupado { get; set; }
    protected abstract SpriteRenderer[] Capas { get; }

    void Start()
    {
        Ocupado = false;
        reinicio_horno();
    }

    public void Horno_Funcion(GameObject pizza)
    {
        if (Ocupado || !PizzaScript.CodigoPizza[0].Equals("1"))
        {
            return;
        }
        PizzaScript.CodigoPizza.CopyTo(CodigoHorno, 0);
        PizzaScript.instance.reinicio_pizza();
        Ocupado = true;
        StartCoroutine(Hornear());
        GameController.PasoTutorial(4);
    }

    IEnumerator Hornear()
    {
        yield return new WaitForSeconds(TiempoHorneado);
        SpriteRenderer[] capas = Capas;
        for (int n = 0; n < capas.Length; n++)
        {
            capas[n].sprite = CodigoHorno[n].Equals("1") ? PizzaScript.instance.SpritePizzaIngredientes[n] : null;
        }
        PizzaHorno.SetActive(true);
        GameController.PasoTutorial(5);
    }

    public void reinicio_horno()
    {
        for (int n = 0; n < CodigoHorno.Length; n++)
        {
            CodigoHorno[n] = "0";
        }
        PizzaHorno.SetActive(false);
    }
}
