using System.Diagnostics;

// Una partida: el inicio del juego en su propio proceso, con el servidor sustituto de la prueba y
// sus propias preferencias guardadas.
public sealed class Juego : IDisposable
{
    public readonly ServidorJuego Servidor = new ServidorJuego(0);
    public readonly string Prefs = Path.Combine(Path.GetTempPath(), "pizzeria-" + Guid.NewGuid().ToString("N") + ".json");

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
        return salida.Result;
    }

    public void Dispose()
    {
        Servidor.Dispose();
        File.Delete(Prefs);
    }
}
