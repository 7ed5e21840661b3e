using UnityEngine;

public class DragIngredientesScript : MonoBehaviour
{

    private Vector3 PosicionInicial;
    private Vector3 PuntoArrastre;
    private Vector3 offset;

    public SpriteRenderer ImagenIngrediente;
    public Sprite[] SpriteIngrediente = new Sprite[2];

    public static int Fase;

    public string ID_Ingredientes;
    public int ID_Datos;
    public bool Activo;

    public AudioSource SonidoIngrediente;


    private void Awake()
    {
        // Runs on every load, so the demo stock for this ingredient starts at 1000 each time the
        // scene loads.
        PlayerPrefs.SetFloat("Ingrediente_" + ID_Ingredientes, 1000);
        PosicionInicial = transform.position;
    }

    private void Start()
    {
        Fase = 0;
        Activo = false;
        ImagenIngrediente.sortingOrder = 0;
        // Data is loaded from DataManager only when a session string is present; with a null or
        // empty session nothing is loaded.
        if (string.IsNullOrEmpty(LoginUnity.sesion))
        {

        }
        else
        {
            DataManager.instance.cargarDatos();
        }
    }

    private bool SuicheBloqueo;
    private float Existencias;
    private void Update()
    {
        SonidoIngrediente.volume = PlayerPrefs.GetFloat("Musica");
        if (!GameController.DEMO)
        {
            // The stored stock string is parsed as a float. Any value below 1, such as 0 or 0.5,
            // clears the sprite and blocks adding.
            Existencias = float.Parse(DataManager.instance.datos[ID_Datos]);
        }
        else
        {
            Existencias = PlayerPrefs.GetFloat("Ingrediente_" + ID_Ingredientes);
        }
        if (Existencias < 1)
        {
            ImagenIngrediente.sprite = null;
            SuicheBloqueo = false;
        }
        else
        {
            SuicheBloqueo = true;
        }
    }


    private void OnMouseDown()
    {
        Fase = 1;
        ImagenIngrediente.sortingOrder = 15;
        Activo = true;
        ImagenIngrediente.sprite = SpriteIngrediente[1];
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, PuntoArrastre.z));
        if (!GameController.DEMO)
        {
            if (int.Parse(DataManager.instance.datos[22]) <= 21)
            {
                TutorialInteractivo.instance.desactivarobjetos();
            }
        }
    }

    private bool PuedeAgregar;
    private void OnMouseUp()
    {
        Fase = 2;
        ImagenIngrediente.sortingOrder = 0;
        transform.position = PosicionInicial;
        ImagenIngrediente.sprite = SpriteIngrediente[0];
        // Adding needs fewer than 5 ingredients on the pizza and an ID different from _Comparador.
        // For example, with contador at 5, or with _Comparador equal to this ID, the drop only
        // resets the ingredient's look and position.
        if (PizzaScript.contador < 5 && !PizzaScript._Comparador.Equals(ID_Ingredientes))
        {
            if (PuedeAgregar && SuicheBloqueo)
            {
                PizzaScript.instance.CodigoPizza_Case(ID_Ingredientes);
                SonidoIngrediente.Play();
                // CodigoPizza_Case runs first, and stock drops by one only if CodigoPizza[2] is
                // "1" afterwards.
                if (PizzaScript.CodigoPizza[2].Equals("1"))
                {
                    Existencias--;
                }
                if (!GameController.DEMO)
                {
                    // Only the non-demo path stores the new stock, writing it back as text and
                    // sending it with enviarDatos.
                    DataManager.instance.datos[ID_Datos] = Existencias.ToString();
                    DataManager.instance.enviarDatos();
                }
                else
                {

                }
            }
            PuedeAgregar = false;
        }

    }

    private void OnMouseDrag()
    {
        // Set again on every drag frame, so Fase and Activo stay at the held state until release.
        Fase = 1;
        Activo = true;
        Vector3 temporal = new Vector3(Input.mousePosition.x, Input.mousePosition.y, PuntoArrastre.z);
        Vector3 TemporalArrastre = Camera.main.ScreenToWorldPoint(temporal) + offset;
        transform.position = TemporalArrastre;
    }


    public void OnTriggerEnter2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("pizza"))
        {
            PuedeAgregar = true;
        }
    }

    public void OnTriggerExit2D(Collider2D collider)
    {
        if (collider.gameObject.CompareTag("pizza"))
        {
            PuedeAgregar = false;
        }
    }

}
