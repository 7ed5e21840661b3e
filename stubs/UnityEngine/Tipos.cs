// Sustituto del motor Unity (no es Unity): vectores, colores, sprites, audio, animación, entrada,
// aplicación, pantalla, tiempo, consola y escenas, como datos simples y sin dibujar nada.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 up { get { return new Vector2(0, 1); } }
        public static Vector2 operator *(Vector2 v, float f) { return new Vector2(v.x * f, v.y * f); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        /// <summary>
        /// Unity prints each component with a fixed number of decimals, while this stub uses the
        /// float's default text in the current culture.
        /// </summary>
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color black { get { return new Color(0, 0, 0, 1); } }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class Texture : Object
    {
        public int width, height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            // Unity builds the sprite from the rect, pivot and pixels per unit; this stub ignores
            // them and keeps only the texture's name.
            return new Sprite { name = texture.name };
        }
    }

    public class Material : Object
    {
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        public string sortingLayerName = "Default";
        public int sortingOrder;
    }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
    }

    public class Collider2D : Behaviour { }

    public class Animator : Behaviour
    {
        readonly Dictionary<string, bool> valores = new Dictionary<string, bool>();
        public void SetBool(string nombre, bool valor) { valores[nombre] = valor; }
        public bool GetBool(string nombre) { bool v; return valores.TryGetValue(nombre, out v) && v; }
        public override string ToString() { return string.Join(",", valores.Where(v => v.Value).Select(v => v.Key)); }
    }

    public class AudioSource : Behaviour
    {
        public float volume = 1f;
        public bool isPlaying { get; private set; }
        public int reproducciones { get; private set; }
        public void Play() { isPlaying = true; reproducciones++; }
        public void Stop() { isPlaying = false; }
    }

    public class Camera : Behaviour
    {
        /// <summary>
        /// Unity's Camera.main is the first enabled camera tagged MainCamera, or null; this stub
        /// always returns one fixed instance.
        /// </summary>
        static readonly Camera principal = new Camera();
        public static Camera main { get { return principal; } }
        /// <summary>
        /// This stub returns the point unchanged, where Unity projects it through the camera.
        /// </summary>
        public Vector3 ScreenToWorldPoint(Vector3 punto) { return punto; }
    }

    public enum KeyCode { None, Escape }

    public enum LocationServiceStatus { Stopped, Initializing, Running, Failed }

    public struct LocationInfo
    {
        public float latitude, longitude;
    }

    public class LocationService
    {
        public bool isEnabledByUser { get; set; }
        public LocationServiceStatus status { get; private set; }
        public LocationInfo lastData { get; set; }
        /// <summary>
        /// Unity passes through Initializing before Running; this stub jumps straight to Running or
        /// Failed.
        /// </summary>
        public void Start() { status = isEnabledByUser ? LocationServiceStatus.Running : LocationServiceStatus.Failed; }
        public void Stop() { status = LocationServiceStatus.Stopped; }
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        public static readonly LocationService location = new LocationService();
        public static bool GetKeyDown(KeyCode tecla) { return tecla != KeyCode.None && Motor.teclaAbajo == tecla; }
        public static bool GetKeyUp(KeyCode tecla) { return tecla != KeyCode.None && Motor.teclaArriba == tecla; }
    }

    public enum SystemLanguage { English, Spanish, Portuguese, French, Unknown }

    public static class Application
    {
        public static string version = "1.0";

        public static SystemLanguage systemLanguage
        {
            get
            {
                // Unity reports many languages, including Unknown; this stub maps only Spanish,
                // Portuguese and French and treats every other culture as English.
                switch (CultureInfo.CurrentUICulture.TwoLetterISOLanguageName)
                {
                    case "es": return SystemLanguage.Spanish;
                    case "pt": return SystemLanguage.Portuguese;
                    case "fr": return SystemLanguage.French;
                    default: return SystemLanguage.English;
                }
            }
        }

        public static void Quit() { Motor.JuegoCerrado = true; }
        public static void OpenURL(string url) { Motor.Log("Abrir URL: " + url); }
        public static string loadedLevelName { get { return SceneManagement.SceneManager.GetActiveScene().name; } }
        public static void LoadLevel(string nombre) { SceneManagement.SceneManager.LoadScene(nombre); }
    }

    public enum ScreenOrientation { Portrait, PortraitUpsideDown, LandscapeLeft, LandscapeRight, AutoRotation }

    public static class Screen
    {
        public static ScreenOrientation orientation;
        public static bool autorotateToPortrait, autorotateToPortraitUpsideDown, autorotateToLandscapeRight, autorotateToLandscapeLeft;
    }

    public enum FullScreenMovieControlMode { Full, Minimal, CancelOnInput, Hidden }
    public enum FullScreenMovieScalingMode { None, AspectFit, AspectFill, Fill }

    public static class Handheld
    {
        /// <summary>
        /// Nothing plays here: the stub logs the file name and returns true.
        /// </summary>
        public static bool PlayFullScreenMovie(string archivo, Color fondo, FullScreenMovieControlMode control, FullScreenMovieScalingMode escala)
        {
            Motor.Log("Video: " + archivo);
            return true;
        }
    }

    public static class SystemInfo
    {
        public static string deviceUniqueIdentifier
        {
            // On .NET Core, string hash codes differ from one process to the next, so this value
            // can change between runs, unlike Unity's per-device identifier.
            get { return ((uint)(Environment.MachineName + Environment.UserName).GetHashCode()).ToString("x8"); }
        }
    }

    public static class Debug
    {
        public static void Log(object mensaje) { Motor.Log(Convert.ToString(mensaje)); }
        public static void LogWarning(object mensaje) { Motor.Log("Aviso: " + mensaje); }
        public static void LogError(object mensaje) { Motor.Log("Error: " + mensaje); }
    }

    public static class Random
    {
        static readonly System.Random azar = new System.Random();
        public static int Range(int min, int max) { return max <= min ? min : azar.Next(min, max); }
        /// <summary>
        /// Unity's float Range includes max; here NextDouble stays below 1, so max is never
        /// returned.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)azar.NextDouble() * (max - min); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class RangeAttribute : Attribute
    {
        /// <summary>
        /// Unity keeps min and max on the attribute; this stub discards both.
        /// </summary>
        public RangeAttribute(float min, float max) { }
    }

    public static class Time
    {
        public static float time, deltaTime, unscaledDeltaTime;
        public static float timeScale = 1f;
    }
}

namespace UnityEngine.Video { }
namespace UnityEngine.Advertisements { }

namespace UnityEngine.SceneManagement
{
    public enum LoadSceneMode { Single, Additive }

    public struct Scene
    {
        public string name { get; private set; }
        public Scene(string name) : this() { this.name = name; }
    }

    public static class SceneManager
    {
        internal static Scene activa;
        public static event Action<Scene, LoadSceneMode> sceneLoaded;

        internal static void AvisarCarga() { if (sceneLoaded != null) sceneLoaded(activa, LoadSceneMode.Single); }

        public static Scene GetActiveScene() { return activa; }
        public static void LoadScene(string nombre) { Motor.PedirEscena(nombre, null); }
        public static void LoadScene(int indice) { Motor.PedirEscena(Motor.NombreEscena(indice), null); }

        public static AsyncOperation LoadSceneAsync(string nombre)
        {
            AsyncOperation op = new AsyncOperation();
            Motor.PedirEscena(nombre, op);
            return op;
        }
    }
}
