// Sustituto del motor Unity (no es Unity): los componentes de interfaz de UnityEngine.UI como datos
// simples, con los campos que leen y escriben los scripts; nada se dibuja.
namespace UnityEngine.UI
{
    public class Text : MonoBehaviour
    {
        public string text = "";
    }

    public class InputField : MonoBehaviour
    {
        public string text = "";
    }

    public class Image : MonoBehaviour
    {
        public Sprite sprite;
        public Color color;
    }

    public class Button : MonoBehaviour
    {
        public bool interactable = true;
    }

    public class Toggle : MonoBehaviour
    {
        public bool isOn;
        public void SetIsOnWithoutNotify(bool valor) { isOn = valor; }
    }

    public class Dropdown : MonoBehaviour
    {
        public int value;
        public void SetValueWithoutNotify(int valor) { value = valor; }
    }

    public class Slider : MonoBehaviour
    {
        public float value;
        public void SetValueWithoutNotify(float valor) { value = valor; }
    }
}
