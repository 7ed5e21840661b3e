using UnityEngine;

public class UIHandler : MonoBehaviour
{
    // Código de patrocinio conocido antes de comprobar el usuario; vacío, se pide en el panel.
    public static string codesponsor;
}
