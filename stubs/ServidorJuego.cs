// Sustituto del servidor del juego (no es el servidor real): un servidor HTTP pequeño en 127.0.0.1,
// con el estado en memoria, que responde cada petición del juego en la forma que lee quien la hace.
// Los vales de patrocinio y las membresías son compras: aquí ningún vale es válido y ningún miembro
// está al día, salvo los que una prueba agrega con AgregarVoucher o AgregarMiembroPagado.
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

public class ServidorJuego : IDisposable
{
    class Usuario
    {
        public int id;
        public string usuario, contraseña, rol, correo = "", token = "", datos, puntaje;
        public bool pagado;
        public int tiempo;
    }

    const string Paises = "CO*Colombia*MX*México*ES*España*US*Estados Unidos*BR*Brasil*";

    HttpListener oyente;
    readonly List<Usuario> usuarios = new List<Usuario>();
    readonly HashSet<string> vouchers = new HashSet<string>();
    readonly byte[] bannerBlanco = PngBlanco(1600, 900);

    public int Puerto { get; private set; }
    public string Direccion { get { return "http://127.0.0.1:" + Puerto; } }

    // Cada petición recibida: su ruta y sus campos.
    public readonly List<KeyValuePair<string, Dictionary<string, string>>> Peticiones = new List<KeyValuePair<string, Dictionary<string, string>>>();

    public ServidorJuego(int puerto)
    {
        // Un miembro conocido cuya membresía venció.
        usuarios.Add(new Usuario { id = 1, usuario = "socio", contraseña = "Socio.2024", rol = "miembro" });
        for (int intento = 1; oyente == null; intento++)
        {
            Puerto = puerto > 0 ? puerto : PuertoLibre();
            HttpListener nuevo = new HttpListener();
            nuevo.Prefixes.Add(Direccion + "/");
            // Otro proceso puede tomar el puerto libre antes que este; se busca otro.
            try
            {
                nuevo.Start();
                oyente = nuevo;
            }
            catch (HttpListenerException) when (puerto == 0 && intento < 5)
            {
                nuevo.Close();
            }
        }
        Task.Run(Escuchar);
    }

    public void AgregarVoucher(string codigo) { lock (usuarios) vouchers.Add(codigo); }

    public void AgregarMiembroPagado(string usuario, string contraseña)
    {
        lock (usuarios) usuarios.Add(new Usuario { id = usuarios.Count + 1, usuario = usuario, contraseña = contraseña, rol = "miembro", pagado = true });
    }

    public void Dispose() { oyente.Close(); }

    public static int PuertoLibre()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int puerto = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return puerto;
    }

    async Task Escuchar()
    {
        while (oyente.IsListening)
        {
            HttpListenerContext c;
            try { c = await oyente.GetContextAsync(); }
            catch (Exception) { return; }
            int estado = 200;
            byte[] cuerpo;
            lock (usuarios) cuerpo = Atender(c.Request, ref estado);
            c.Response.StatusCode = estado;
            c.Response.OutputStream.Write(cuerpo, 0, cuerpo.Length);
            c.Response.Close();
        }
    }

    byte[] Atender(HttpListenerRequest peticion, ref int estado)
    {
        string ruta = peticion.Url.AbsolutePath;
        Dictionary<string, string> f = Campos(new StreamReader(peticion.InputStream).ReadToEnd());
        Peticiones.Add(new KeyValuePair<string, Dictionary<string, string>>(ruta, f));
        if (ruta.EndsWith(".png")) return bannerBlanco;
        string texto;
        switch (ruta)
        {
            case "/": texto = "ok"; break;
            case "/api/login.php": return Login(f);
            case "/api/checkuser.php":
                Usuario u = usuarios.FirstOrDefault(x => x.rol == "cliente" && x.usuario == Valor(f, "id"));
                texto = u != null ? u.id.ToString() : "noexiste";
                break;
            case "/api/registrocliente.php": texto = Registro(f); break;
            case "/api/paises.php": texto = Paises; break;
            case "/api/getlocation.php": texto = "Ubicación " + Valor(f, "latitude") + ", " + Valor(f, "longitude"); break;
            case "/api/cargardatos.php":
            case "/api/guardardatos.php":
            case "/api/registrarpuntaje.php":
            case "/api/tiempo.php":
                Usuario j = usuarios.FirstOrDefault(x => x.id.ToString() == Valor(f, "id") && x.token != "" && x.token == Valor(f, "token"));
                if (j == null) { estado = 403; texto = "token invalido"; }
                else texto = DatosJugador(ruta, j, f);
                break;
            default: estado = 404; texto = "no existe"; break;
        }
        return Encoding.UTF8.GetBytes(texto);
    }

    static string Valor(Dictionary<string, string> f, string campo)
    {
        string v;
        return f.TryGetValue(campo, out v) ? v : "";
    }

    // Un formulario url-encoded; si trae "secret", sus demás valores vienen en Base64.
    static Dictionary<string, string> Campos(string cuerpo)
    {
        Dictionary<string, string> f = new Dictionary<string, string>();
        foreach (string par in cuerpo.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            string[] kv = par.Split('=', 2);
            f[Uri.UnescapeDataString(kv[0].Replace('+', ' '))] = kv.Length > 1 ? Uri.UnescapeDataString(kv[1].Replace('+', ' ')) : "";
        }
        if (f.ContainsKey("secret"))
            foreach (string k in f.Keys.Where(k => k != "secret").ToList())
                f[k] = Encoding.UTF8.GetString(Convert.FromBase64String(f[k]));
        return f;
    }

    byte[] Login(Dictionary<string, string> f)
    {
        Usuario u = usuarios.FirstOrDefault(x => x.usuario == Valor(f, "usuario") && x.rol == Valor(f, "role"));
        int codigo = u == null ? 5003 : u.contraseña != Valor(f, "password") ? 5007 : u.rol == "miembro" && !u.pagado ? 5009 : 0;
        if (codigo == 0) u.token = Guid.NewGuid().ToString("N");
        var respuesta = new
        {
            status = codigo == 0,
            message = codigo == 0 ? "Login correcto" : "Login fallido",
            code = codigo,
            data = new { id = codigo == 0 ? u.id : 0, token = codigo == 0 ? u.token : "", terms = codigo == 0 }
        };
        return Encoding.UTF8.GetPreamble().Concat(Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(respuesta))).ToArray();
    }

    string Registro(Dictionary<string, string> f)
    {
        string sponsor = Valor(f, "sponsor");
        if (sponsor == "") return "para poder registrarse debe digitar un pin y un key de juegos";
        if (!vouchers.Contains(sponsor)) return "Datos no validos 11";
        if (Valor(f, "usuario") == "") return "Datos no validos 4";
        string correo = Valor(f, "correo").ToLower();
        if (usuarios.Any(x => x.usuario == Valor(f, "usuario") || (correo != "" && x.correo == correo)))
            return "El usuario o el correo que digito ya existen";
        vouchers.Remove(sponsor);
        usuarios.Add(new Usuario { id = usuarios.Count + 1, usuario = Valor(f, "usuario"), contraseña = "1234", rol = "cliente", correo = correo });
        return "Datos insertados exitosamente";
    }

    // Datos del jugador: "puntaje*dato0*dato1*..." al cargar, o nada si aún no tiene.
    static string DatosJugador(string ruta, Usuario j, Dictionary<string, string> f)
    {
        switch (ruta)
        {
            case "/api/cargardatos.php":
                if (j.datos == null && j.puntaje == null) return "";
                return (j.puntaje ?? "0") + (j.datos != null ? "*" + j.datos : "");
            case "/api/guardardatos.php": j.datos = Valor(f, "datos"); break;
            case "/api/registrarpuntaje.php": j.puntaje = Valor(f, "puntaje"); break;
            default: j.tiempo += int.Parse(Valor(f, "tiempo")); break;
        }
        return "ok";
    }

    // Un PNG transparente del tamaño del banner.
    static byte[] PngBlanco(int ancho, int alto)
    {
        MemoryStream crudo = new MemoryStream();
        using (ZLibStream z = new ZLibStream(crudo, CompressionLevel.Fastest, true))
        {
            byte[] fila = new byte[1 + ancho * 4];
            for (int y = 0; y < alto; y++) z.Write(fila, 0, fila.Length);
        }
        MemoryStream png = new MemoryStream();
        png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
        Bloque(png, "IHDR", Entero(ancho).Concat(Entero(alto)).Concat(new byte[] { 8, 6, 0, 0, 0 }).ToArray());
        Bloque(png, "IDAT", crudo.ToArray());
        Bloque(png, "IEND", new byte[0]);
        return png.ToArray();
    }

    static byte[] Entero(int v) { return new[] { (byte)(v >> 24), (byte)(v >> 16), (byte)(v >> 8), (byte)v }; }

    static void Bloque(Stream s, string tipo, byte[] datos)
    {
        byte[] cabeza = Encoding.ASCII.GetBytes(tipo).Concat(datos).ToArray();
        uint crc = 0xFFFFFFFF;
        foreach (byte b in cabeza)
        {
            crc ^= b;
            for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? (crc >> 1) ^ 0xEDB88320 : crc >> 1;
        }
        s.Write(Entero(datos.Length), 0, 4);
        s.Write(cabeza, 0, cabeza.Length);
        s.Write(Entero((int)~crc), 0, 4);
    }
}
