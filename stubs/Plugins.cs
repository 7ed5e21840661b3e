// Sustitutos de los complementos externos que el juego llama y ningún registro sirve para este motor:
// el inicio de sesión de Facebook, el servicio de anuncios StartApp, el banner de AdMob (ADs) y el de
// la casa (BannerLoader). No muestran anuncios ni abren sesión: cada banner es su GameObject, que se
// enciende al mostrarse y se apaga al ocultarse, para que la rotación se vea.
using UnityEngine;

namespace Facebook.Unity
{
    public static class FB
    {
        public static void LogOut() { Debug.Log("Facebook: sesión cerrada"); }
    }
}

namespace StartApp
{
    public static class StartAppWrapper
    {
        public static void loadAd() { }

        // Nunca hay un anuncio abierto que cerrar, así que la tecla atrás no queda atendida.
        public static bool onBackPressed(string objeto) { return false; }
    }
}

public class FB_Unity : MonoBehaviour { }

public class ADs : MonoBehaviour
{
    public void HideBanner() { gameObject.SetActive(false); }
    public void ReOpenBanner() { gameObject.SetActive(true); }
}

public class BannerLoader : MonoBehaviour
{
    public void ShowSolreniaAds() { gameObject.SetActive(true); }
    public void HideSolreniaAds() { gameObject.SetActive(false); }
}
