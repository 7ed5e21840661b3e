using System.Diagnostics;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

// Una partida: el inicio del juego en su propio proceso, con el servidor sustituto de la prueba y
// sus propias preferencias guardadas, en un dispositivo en español.
public sealed class Juego : IDisposable
{
    public static readonly string[] EntrarMiembro =
        { "tap Cloud btn_rol_usuario miembro", "type CampoUsuario ana", "type CampoContraseña Ana.2024", "tap Login BtnLogin", "wait 0.2" };

    // Del menú a la cocina del nivel 1, pasando por el mapa y el video.
    public static readonly string[] IrALaCocina =
        { "tap Menu BotonesScript play", "wait 0.1", "tap Nivel1 Btn_level", "wait 0.1" };

    public readonly ServidorJuego Servidor = new ServidorJuego(0);
    public readonly string Prefs = Path.Combine(Path.GetTempPath(), "pizzeria-" + Guid.NewGuid().ToString("N") + ".json");

    public Juego ConMiembro()
    {
        Servidor.AgregarMiembroPagado("ana", "Ana.2024");
        return this;
    }

    public string Jugar(params string[] ordenes) { return Correr(Servidor.Direccion, false, ordenes); }
    public string JugarDemo(params string[] ordenes) { return Correr(Servidor.Direccion, true, ordenes); }
    public string JugarSinConexion(params string[] ordenes) { return Correr("http://127.0.0.1:1", false, ordenes); }

    string Correr(string servidor, bool demo, string[] ordenes)
    {
        string inicio = Path.Combine(AppContext.BaseDirectory, "Inicio.dll");
        ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + inicio + "\"" + (demo ? " --demo" : ""))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
        };
        info.Environment["PIZZERIA_SERVIDOR"] = servidor;
        info.Environment["PIZZERIA_PREFS"] = Prefs;
        info.Environment["LANG"] = "es_ES.UTF-8";
        using Process p = Process.Start(info);
        Task<string> salida = p.StandardOutput.ReadToEndAsync();
        foreach (string orden in ordenes) p.StandardInput.WriteLine(orden);
        p.StandardInput.Close();
        Assert.True(p.WaitForExit(120000), "el juego no terminó");
        File.AppendAllText("/tmp/volcado.txt", "=== " + string.Join(" | ", ordenes) + "\n" + salida.Result);
        return salida.Result;
    }

    // Lo que el juego guardó en este dispositivo: un jugador "ana" que ya entró como miembro, con sus
    // datos y ganancias, y lo que se agregue.
    public void Guardado(string datos, float ganancias, object enteros = null, string rol = "miembro")
    {
        JObject prefs = new JObject
        {
            ["enteros"] = enteros == null ? new JObject() : JObject.FromObject(enteros),
            ["decimales"] = new JObject { ["puntaje_ana"] = ganancias },
            ["textos"] = new JObject { ["usuario"] = "ana", ["contraseña"] = "Ana.2024", ["rol"] = rol, ["datos_ana"] = datos }
        };
        File.WriteAllText(Prefs, prefs.ToString());
    }

    // Datos de un jugador con género, existencias de cada ingrediente, basura y pasos de los tutoriales.
    public static string Datos(string genero = "mujer", int existencias = 100, int basura = 0, int tutorialMapa = 14, int tutorialCocina = 22)
    {
        string[] d = Enumerable.Repeat("0", 23).ToArray();
        d[1] = genero;
        for (int i = 8; i <= 19; i++) d[i] = existencias.ToString();
        d[20] = basura.ToString();
        d[21] = tutorialMapa.ToString();
        d[22] = tutorialCocina.ToString();
        return string.Join("*", d);
    }

    public JObject Preferencias { get { return JObject.Parse(File.ReadAllText(Prefs)); } }

    public string Texto(string clave) { return (string)Preferencias["textos"][clave]; }

    public List<Dictionary<string, string>> Recibido(string ruta)
    {
        return Servidor.Peticiones.Where(p => p.Key == ruta).Select(p => p.Value).ToList();
    }

    // Lo que escribió el juego tras la orden dada (su vez-ésima aparición).
    public static string Tramo(string salida, string orden, int vez = 1)
    {
        int i = -1;
        for (int n = 0; n < vez; n++) i = salida.IndexOf("> " + orden + "\n", i + 1, StringComparison.Ordinal);
        Assert.True(i >= 0, "no se dio la orden " + orden);
        int fin = salida.IndexOf("\n> ", i + 1, StringComparison.Ordinal);
        return fin < 0 ? salida.Substring(i) : salida.Substring(i, fin - i);
    }

    // Los datos que muestra la última orden show.
    public static string[] DatosMostrados(string salida)
    {
        return Regex.Matches(salida, "^datos: (.*)$", RegexOptions.Multiline).Last().Groups[1].Value.Split(',');
    }

    public static float Ganancias(string salida)
    {
        return float.Parse(Regex.Matches(salida, "^ganancias: (.*)$", RegexOptions.Multiline).Last().Groups[1].Value, System.Globalization.CultureInfo.InvariantCulture);
    }

    public void Dispose()
    {
        Servidor.Dispose();
        File.Delete(Prefs);
    }
}
