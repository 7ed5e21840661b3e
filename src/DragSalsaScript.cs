/*
 * Drives a sauce ladle with sprite swaps and no drop logic. Pressing shows SpritesSalsa[0] on the
 * ladle and SpritesSalsa[1] on SalsaON, and clears SalsaOff. Dragging keeps the grab offset while
 * following the cursor. Releasing snaps the ladle back, clears the ladle and SalsaON sprites, and
 * shows SpritesSalsa[2] on SalsaOff. Activo is true only between the press and the release.
 */
using UnityEngine;

public class DragSalsaScript : MonoBehaviour
{

    private Vector3 PosicionInicial;
    private Vector3 PuntoArrastre;
    private Vector3 offset;


    public SpriteRenderer ImagenCucharon;
    public SpriteRenderer SalsaON;
    public SpriteRenderer SalsaOff;
    /// <summary>
    /// Needs at least three entries: 0 for the held ladle, 1 for SalsaON while held, and 2 for
    /// SalsaOff after release.
    /// </summary>
    public Sprite[] SpritesSalsa = new Sprite[3];
    public bool Activo;

    private void Awake()
    {
        PosicionInicial = transform.position;
    }

    private void Start()
    {
        Activo = false;
    }

    private void Update()
    {

    }


    private void OnMouseDown()
    {
        Activo = true;
        ImagenCucharon.sprite = SpritesSalsa[0];
        SalsaON.sprite = SpritesSalsa[1];
        SalsaOff.sprite = null;
        offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, PuntoArrastre.z));
        if (!GameController.DEMO)
        {
            if (int.Parse(DataManager.instance.datos[22]) <= 21)
            {
                TutorialInteractivo.instance.desactivarobjetos();
            }
        }
    }

    private void OnMouseUp()
    {
        Activo = false;
        // The ladle always returns to its Awake position, whatever it was dropped on.
        transform.position = PosicionInicial;
        ImagenCucharon.sprite = null;
        SalsaON.sprite = null;
        SalsaOff.sprite = SpritesSalsa[2];
    }

    private void OnMouseDrag()
    {
        Activo = true;
        Vector3 temporal = new Vector3(Input.mousePosition.x, Input.mousePosition.y, PuntoArrastre.z);
        Vector3 TemporalArrastre = Camera.main.ScreenToWorldPoint(temporal) + offset;
        transform.position = TemporalArrastre;
    }
}
