/*
 * Displays one ingredient's stored amount in grams and swaps its sprite among three images by how
 * much is left, reading DataManager's data slot ID_Datos every frame after reloading the data at
 * start when a session exists.
 */
using UnityEngine;
using UnityEngine.UI;

public class IngredienteTienda : MonoBehaviour
{

    public int ID_Datos;
    public Image SpriteIngrediente;
    public Text TextoCantIngrediente;
    public Sprite[] ImagenesCantIngredientes = new Sprite[3];

    // Use this for initialization
    void Start()
    {
        if (!string.IsNullOrEmpty(LoginUnity.sesion))
        {
            DataManager.instance.cargarDatos();
        }
    }

    void Update()
    {
        float cantidad = float.Parse(DataManager.instance.datos[ID_Datos]);

        if (gameObject.CompareTag("IngredientesPizza"))
        {
            TextoCantIngrediente.text = DataManager.instance.datos[ID_Datos] + " gr";
            // Bands: above 70 up to 100 uses image 0, above 20 up to 70 image 1, and 0 to 20 image
            // 2, so 45 picks image 1; amounts outside 0 to 100 leave the sprite as it was.
            if (cantidad <= 100 && cantidad > 70)
            {
                SpriteIngrediente.sprite = ImagenesCantIngredientes[0];
            }
            if (cantidad <= 70 && cantidad > 20)
            {
                SpriteIngrediente.sprite = ImagenesCantIngredientes[1];
            }
            if (cantidad <= 20 && cantidad >= 0)
            {
                SpriteIngrediente.sprite = ImagenesCantIngredientes[2];
            }
        }

    }

}
