/// <summary>
/// Direcciones del servidor del juego. Todas van al mismo servidor, el de las demás direcciones del
/// juego.
/// </summary>
public class URls
{
    public const string servidor = "https://solrenia.example/api/";

    public static string urlLogin = servidor + "login.php";
    public static string urlCheckUser = servidor + "checkuser.php";
    public static string urlRegistroCliente = servidor + "registrocliente.php";
    public static string urlCargarPaises = servidor + "paises.php";
    public static string urlCargarDatos = servidor + "cargardatos.php";
    public static string urlGuardarDatos = servidor + "guardardatos.php";
    public static string urlRegistrarPuntaje = servidor + "registrarpuntaje.php";
    public static string urlTiempo = servidor + "tiempo.php";
}
