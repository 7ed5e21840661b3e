/*
 * Second oven for HornoComun: its busy flag lives in its own static Auxiliar and its layers come
 * from DragPizzaHorno2. CajaScript uses this instance when IDHornoPizza is zero or negative.
 */
using UnityEngine;

public class HornoScript2 : HornoComun
{
    public static bool Auxiliar;
    public static HornoScript2 _instance;

    public static HornoScript2 instance
    {
        get
        {
            if (_instance == null)
                _instance = GameObject.FindObjectOfType<HornoScript2>();
            return _instance;
        }
    }

    protected override bool Ocupado { get { return Auxiliar; } set { Auxiliar = value; } }
    protected override SpriteRenderer[] Capas { get { return PizzaHorno.GetComponent<DragPizzaHorno2>().Pizza; } }
}
