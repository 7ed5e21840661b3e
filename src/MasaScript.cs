/*
 * Starts the Amazado animation and marks step 0 of the shared PizzaScript.CodigoPizza array as
 * done when BtnMasa is pressed.
 */
using OBTARIX;
using UnityEngine;

public class MasaScript : MonoBehaviour
{
    public Animator Amazado;

    void Start()
    {
        Amazado.GetComponent<Animator>();
    }

    void Update()
    {

    }


    public void BtnMasa()
    {
        Amazado.SetBool("inicio", true);
        PizzaScript.CodigoPizza[0] = "1";
    }
}
