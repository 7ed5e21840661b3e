/*
 * First oven for HornoComun: its busy flag lives in static Auxiliar and its layers come from
 * DragPizzaHorno. CajaScript uses this instance when IDHornoPizza is positive.
 */
using UnityEngine;

public class HornoScript : HornoComun
{
    public static bool Auxiliar;
    public static HornoScript _instance;

    public static HornoScript instance
    {
        get
        {
            if (_instance == null)
                _instance = GameObject.FindObjectOfType<HornoScript>();
            return _instance;
        }
    }

    protected override bool Ocupado { get { return Auxiliar; } set { Auxiliar = value; } }
    protected override SpriteRenderer[] Capas { get { return PizzaHorno.GetComponent<DragPizzaHorno>().Pizza; } }
}
