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

    public string Jugar(params string[] ordenes) { return Correr(Abrir(), ordenes); }
    public string JugarDemo(params string[] ordenes) { return Correr(Abrir(demo: true), ordenes); }
    public string JugarSinConexion(params string[] ordenes) { return Correr(Abrir("http://127.0.0.1:1"), ordenes); }

    static string Correr(Partida partida, string[] ordenes)
    {
        foreach (string orden in ordenes) partida.Orden(orden);
        partida.Dispose();
        return partida.Todo;
    }

    public Partida Abrir(string servidor = null, bool demo = false)
    {
        string inicio = Path.Combine(AppContext.BaseDirectory, "Inicio.dll");
        ProcessStartInfo info = new ProcessStartInfo("dotnet", "\"" + inicio + "\"" + (demo ? " --demo" : ""))
        {
            RedirectStandardInput = true, RedirectStandardOutput = true, UseShellExecute = false
        };
        info.Environment["PIZZERIA_SERVIDOR"] = servidor ?? Servidor.Direccion;
        info.Environment["PIZZERIA_PREFS"] = Prefs;
        info.Environment["LANG"] = "es_ES.UTF-8";
        return new Partida(Process.Start(info));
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

    // Lo que se prepara y entrega al cliente: masa, salsa, queso y los ingredientes dados.
    public static string[] Pizza(IEnumerable<string> ingredientes, string horno = "Horno")
    {
        return new[] { "tap BotonMasa BtnMasa", "drag Salsa Pizza", "drag Queso Pizza" }
            .Concat(ingredientes.Select(i => "drag " + i + " Pizza"))
            .Concat(new[] { "drag Pizza " + horno, "wait 5", "drag Pizza" + horno + " Caja", "drag Caja Cliente" }).ToArray();
    }

    // Los ingredientes del último pedido a la vista, sin el queso.
    public static string[] Pedido(string salida)
    {
        return Regex.Matches(salida, "TextoPedido \"Queso, (.*): \\$ [0-9.]+\"").Last().Groups[1].Value.Split(", ");
    }

    public void Dispose()
    {
        Servidor.Dispose();
        File.Delete(Prefs);
    }
}

// El juego abierto: cada orden devuelve lo que el juego escribió tras ella.
public sealed class Partida : IDisposable
{
    readonly Process proceso;
    readonly System.Text.StringBuilder todo = new System.Text.StringBuilder();

    public Partida(Process proceso)
    {
        this.proceso = proceso;
        Leer();
    }

    public string Todo { get { return todo.ToString(); } }

    public string Orden(string orden)
    {
        try
        {
            proceso.StandardInput.WriteLine(orden);
            proceso.StandardInput.Flush();
        }
        catch (IOException)
        {
            return "";
        }
        return Leer();
    }

    string Leer()
    {
        System.Text.StringBuilder informe = new System.Text.StringBuilder();
        while (true)
        {
            Task<string> linea = proceso.StandardOutput.ReadLineAsync();
            Assert.True(linea.Wait(60000), "el juego no respondió");
            if (linea.Result == null || linea.Result == "") break;
            informe.Append(linea.Result).Append('\n');
        }
        todo.Append(informe);
        return informe.ToString();
    }

    public void Dispose()
    {
        try { proceso.StandardInput.Close(); } catch (IOException) { }
        todo.Append(proceso.StandardOutput.ReadToEnd().Replace("\n\n", "\n"));
        Assert.True(proceso.WaitForExit(60000), "el juego no terminó");
        proceso.Dispose();
    }
}
