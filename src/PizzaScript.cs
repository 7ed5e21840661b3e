/*
 * Tracks pizza assembly in the static CodigoPizza array, where "1" marks a step done. Index 0 is
 * set by MasaScript.BtnMasa, 1 by the sauce trigger, 2 by "Queso", and 3 to 13 by the other
 * topping ids, each also setting its matching sprite. Every frame Comparador clears the sprite of
 * any unmarked step, so resetting the array hides the layers. Start and reinicio_pizza reset the
 * array and sprites. cont, contador and _Comparador are static and shared by every instance.
 */
using UnityEngine;

public class PizzaScript : MonoBehaviour
{
    public static string[] CodigoPizza = new string[15];
    public static bool Soltar = false;
    public Animator AnimacionMasa;
    public AudioSource SonidoSalsa;

    public static int cont = 0, contador;
    public static string _Comparador = "";

    public Sprite[] SpritePizzaIngredientes = new Sprite[15];
    /// <summary>
    /// Holds one renderer per step index 0 to 13. All fourteen must be assigned, since Start,
    /// Comparador and the topping cases dereference them by index.
    /// </summary>
    public SpriteRenderer[] IngredientesPizza = new SpriteRenderer[14];
    public bool tutorial;


    public static PizzaScript _instance;

    /// <summary>
    /// Lazy lookup: the first read searches the scene and later reads return the cached object; if
    /// none is found it stays null and the search repeats.
    /// </summary>
    public static PizzaScript instance
    {
        get
        {
            //If _instance hasn't been set yet, we grab it from the scene!
            //This will only happen the first time this reference is used.
            if (_instance == null)
                _instance = GameObject.FindObjectOfType<PizzaScript>();
            return _instance;
        }
    }

    void Start()
    {
        // Only contador is cleared here; cont and _Comparador keep earlier values until
        // reinicio_pizza.
        contador = 0;
        AnimacionMasa.GetComponent<Animator>();
        // Resets on scene start because the static array keeps its values from any earlier scene.
        for (int n = 0; n < CodigoPizza.Length; n++)
        {
            CodigoPizza[n] = "0";
        }
        for (int n = 0; n < IngredientesPizza.Length; n++)
        {
            IngredientesPizza[n].sprite = null;
        }
    }

    void Update()
    {
        Comparador();
        // Volume is forced to 0.7 every frame, overriding changes made elsewhere.
        SonidoSalsa.volume = 0.7f;
    }

    public void OnTriggerEnter2D(Collider2D collider)
    {
        // GetComponent returns null when the collider lacks the script. salsa.Activo is read only
        // after the tag test passes, so any object tagged "salsa" must carry DragSalsaScript.
        DragIngredientesScript ingre = collider.gameObject.GetComponent<DragIngredientesScript>();
        DragSalsaScript salsa = collider.gameObject.GetComponent<DragSalsaScript>();
        // Sauce needs step 0 set first; it stops the dough animation and shows sprite 1.
        if (CodigoPizza[0].Equals("1") && collider.CompareTag("salsa") && salsa.Activo)
        {
            SonidoSalsa.Play();
            AnimacionMasa.SetBool("inicio", false);
            CodigoPizza[1] = "1";
            if (CodigoPizza[1].Equals("1"))
            {
                IngredientesPizza[1].sprite = SpritePizzaIngredientes[1];
            }
            // Tutorial step 2 fires outside demo mode while slot 22 is 21 or less.
            if (!GameController.DEMO && int.Parse(DataManager.instance.datos[22]) <= 21)
            {
                TutorialInteractivo.instance.FuncionTutorial(2);
            }
        }
        // cont grows on every trigger by the number of marked steps and is not reset here, so it
        // sums across collisions; for example, two triggers with steps 0 and 1 marked add 4.
        for (int n = 0; n < CodigoPizza.Length; n++)
        {
            if (CodigoPizza[n].Equals("1"))
            {
                cont++;
            }
        }
    }

    /// <summary>
    /// Unlike Start, this also clears cont and _Comparador and the dough animation flag.
    /// </summary>
    public void reinicio_pizza()
    {
        cont = 0;
        contador = 0;
        _Comparador = "";
        AnimacionMasa.SetBool("inicio", false);
        for (int n = 0; n < CodigoPizza.Length; n++)
        {
            CodigoPizza[n] = "0";
        }
        for (int n = 0; n < IngredientesPizza.Length; n++)
        {
            IngredientesPizza[n].sprite = null;
        }
    }

    void Comparador()
    {
        // Only index 0's sprite is restored here. Indices 1 to 13 are only cleared, because their
        // sprites are set where the step gets marked.
        if (!CodigoPizza[0].Equals("1"))
        {
            IngredientesPizza[0].sprite = null;
        }
        else
        {
            IngredientesPizza[0].sprite = SpritePizzaIngredientes[0];
        }
        if (!CodigoPizza[1].Equals("1"))
        {
            IngredientesPizza[1].sprite = null;
        }
        if (!CodigoPizza[2].Equals("1"))
        {
            IngredientesPizza[2].sprite = null;
        }
        if (!CodigoPizza[3].Equals("1"))
        {
            IngredientesPizza[3].sprite = null;
        }
        if (!CodigoPizza[4].Equals("1"))
        {
            IngredientesPizza[4].sprite = null;
        }
        if (!CodigoPizza[5].Equals("1"))
        {
            IngredientesPizza[5].sprite = null;
        }
        if (!CodigoPizza[6].Equals("1"))
        {
            IngredientesPizza[6].sprite = null;
        }
        if (!CodigoPizza[7].Equals("1"))
        {
            IngredientesPizza[7].sprite = null;
        }
        if (!CodigoPizza[8].Equals("1"))
        {
            IngredientesPizza[8].sprite = null;
        }
        if (!CodigoPizza[9].Equals("1"))
        {
            IngredientesPizza[9].sprite = null;

        }
        if (!CodigoPizza[10].Equals("1"))
        {
            IngredientesPizza[10].sprite = null;

        }
        if (!CodigoPizza[11].Equals("1"))
        {
            IngredientesPizza[11].sprite = null;

        }
        if (!CodigoPizza[12].Equals("1"))
        {
            IngredientesPizza[12].sprite = null;

        }
        if (!CodigoPizza[13].Equals("1"))
        {
            IngredientesPizza[13].sprite = null;

        }
    }

    /// <summary>
    /// Nothing happens before sauce is marked. "Queso" always marks cheese, and every other known
    /// id needs cheese first. contador counts accepted additions, so the same topping twice counts
    /// twice, and _Comparador holds the last accepted id; unknown ids mark no step.
    /// </summary>
    public void CodigoPizza_Case(string ID)
    {
        if (CodigoPizza[1].Equals("1"))
        {
            switch (ID)
            {
                case "Queso":
                    CodigoPizza[2] = "1";
                    if (CodigoPizza[2].Equals("1"))
                    {
                        IngredientesPizza[2].sprite = SpritePizzaIngredientes[2];
                        contador++;
                        _Comparador = ID;
                    }
                    break;

                case "Jamon":
                    if (CodigoPizza[2].Equals("1"))
                    {
                        CodigoPizza[3] = "1";
                        IngredientesPizza[3].sprite = SpritePizzaIngredientes[3];
                        contador++;
                        _Comparador = ID;
                    }
                    break;

                case "Pollo":
                    if (CodigoPizza[2].Equals("1"))
                    {
                        CodigoPizza[4] = "1";
                        IngredientesPizza[4].sprite = SpritePizzaIngredientes[4];
                        contador++;
                        _Comparador = ID;
                    }
                    break;

                case "Peperoni":
                    if (CodigoPizza[2].Equals("1"))
                    {
                        CodigoPizza[5] = "1";
                        IngredientesPizza[5].sprite = SpritePizzaIngredientes[5];
                        contador++;
                        _Comparador = ID;
                    }
                    break;
                case "Tocino":
                    if (CodigoPizza[2].Equals("1"))
                    {
                        CodigoPizza[6] = "1";
                        IngredientesPizza[6].sprite = SpritePizzaIngredientes[6];
                        contador++;
                        _Comparador = ID;
                    }
                    break;
                case "Salami":
                    if (CodigoPizza[2].Equals("1"))
                    {
                        CodigoPizza[7] = "1";
                        IngredientesPizza[7].sprite = SpritePizzaIngredientes[7];
                        contador++;
                        _Comparador = ID;
                    }
                    break;
                case "Piña":
                    if (CodigoPizza[2].Equals("1"))
                    {
                        CodigoPizza[8] = "1";
                        IngredientesPizza[8].sprite = SpritePizzaIngredientes[8];
                        contador++;
                        _Comparador = ID;
                    }
                    break;
                case "Champiñones":
                    if (CodigoPizza[2].Equals("1"))
                    {
                        CodigoPizza[9] = "1";
                        IngredientesPizza[9].sprite = SpritePizzaIngredientes[9];
                        contador++;
                        _Comparador = ID;
                    }
                    break;
                case "Pimenton":
                    if (CodigoPizza[2].Equals("1"))
                    {
                        CodigoPizza[10] = "1";
                        IngredientesPizza[10].sprite = SpritePizzaIngredientes[10];
                        contador++;
                        _Comparador = ID;
                    }
                    break;
                case "Tomate":
                    if (CodigoPizza[2].Equals("1"))
                    {
                        CodigoPizza[11] = "1";
                        IngredientesPizza[11].sprite = SpritePizzaIngredientes[11];
                        contador++;
                        _Comparador = ID;
                    }
                    break;
                case "Aceitunas":
                    if (CodigoPizza[2].Equals("1"))
                    {
                        CodigoPizza[12] = "1";
                        IngredientesPizza[12].sprite = SpritePizzaIngredientes[12];
                        contador++;
                        _Comparador = ID;
                    }
                    break;
                case "Cebollas":
                    if (CodigoPizza[2].Equals("1"))
                    {
                        CodigoPizza[13] = "1";
                        IngredientesPizza[13].sprite = SpritePizzaIngredientes[13];
                        contador++;
                        _Comparador = ID;
                    }
                    break;
            }

            // Tutorial step 3 fires after any id once sauce is set, even when the topping was
            // refused or unknown.
            if (!GameController.DEMO && int.Parse(DataManager.instance.datos[22]) <= 21)
            {
                TutorialInteractivo.instance.FuncionTutorial(3);
            }
        }
    }
}
