// Escena de inicio de sesión: idioma, entrada en línea y sin conexión, registro de invitados, salida.
public class InicioSesionTests
{
    [Fact]
    public void ElIdiomaCambiaLosTextosYLosMensajes()
    {
        using Juego j = new Juego();
        // Judging by the output, index 0 is Spanish, 1 English and 2 Portuguese; a choice from
        // either selector also changes the login toasts.
        string s = j.Jugar("show", "tap Idioma SelectIdioma 1", "tap Cloud btn_rol_usuario miembro", "tap Login BtnLogin",
            "tap SeleccionIdiomas SelectIdioma 2", "tap Login BtnLogin", "tap SeleccionIdiomas SelectIdioma 0", "tap Login BtnLogin", "tap Idioma SelectIdioma 1");
        Assert.Contains("TextoJugar \"Jugar\"", Juego.Tramo(s, "show"));
        Assert.Contains("~ TextoJugar \"Play\"", Juego.Tramo(s, "tap Idioma SelectIdioma 1"));
        // Logging in with empty fields shows the empty-field toast in the current language.
        Assert.Contains("TextoToast \"Empty field.\"", Juego.Tramo(s, "tap Login BtnLogin"));
        Assert.Contains("~ TituloLogin \"Entrar\"", Juego.Tramo(s, "tap SeleccionIdiomas SelectIdioma 2"));
        Assert.Contains("~ TextoToast \"Campo vazio.\"", Juego.Tramo(s, "tap Login BtnLogin", 2));
        Assert.Contains("~ TextoToast \"Campos vacios.\"", Juego.Tramo(s, "tap Login BtnLogin", 3));
        // A new run starts in English, so the last language choice was saved.
        string otraVez = j.Jugar("show");
        Assert.Contains("TextoJugar \"Play\"", otraVez);
        Assert.Contains("TituloLogin \"Log in\"", otraVez);
    }

    [Fact]
    public void UnMiembroAlDiaEntraYCargaSusDatos()
    {
        using Juego j = new Juego().ConMiembro();
        string s = j.Jugar(Juego.EntrarMiembro);
        // Within 0.2 s the member sees the loading toast, the login and connection panels close,
        // and the playtime and inactivity objects appear.
        string entrada = Juego.Tramo(s, "wait 0.2");
        foreach (string visto in new[] { "TextoToast \"Cargando...\"", "- PanelLogin", "- PanelConexion", "+ Tiempo", "+ Inactividad" })
            Assert.Contains(visto, entrada);
        // Credentials and role are saved, data is loaded once, and the stored data has gender '0'
        // and both tutorials at step 0.
        Assert.Equal("ana", j.Texto("usuario"));
        Assert.Equal("Ana.2024", j.Texto("contraseña"));
        Assert.Equal("miembro", j.Texto("rol"));
        Assert.Single(j.Recibido("/api/cargardatos.php"));
        Assert.Equal(Juego.Datos("0", tutorialMapa: 0, tutorialCocina: 0), j.Texto("datos_ana"));
    }

    [Fact]
    public void CadaRespuestaDelServidorSeMuestra()
    {
        using Juego j = new Juego().ConMiembro();
        // Three attempts, each followed by a 0.2 s wait: an expired membership, an unknown user,
        // and a wrong password for a known user.
        string s = j.Jugar("tap Cloud btn_rol_usuario miembro",
            "type CampoUsuario socio", "type CampoContraseña Socio.2024", "tap Login BtnLogin", "wait 0.2",
            "type CampoUsuario nadie", "tap Login BtnLogin", "wait 0.2",
            "type CampoUsuario ana", "type CampoContraseña otra", "tap Login BtnLogin", "wait 0.2");
        Assert.Contains("TextoToast \"Membresia caducada.\"", Juego.Tramo(s, "wait 0.2", 1));
        Assert.Contains("TextoToast \"Su usuario no existe.\"", Juego.Tramo(s, "wait 0.2", 2));
        Assert.Contains("TextoToast \"Usuario o Contraseña erroneos.\"", Juego.Tramo(s, "wait 0.2", 3));
        // No attempt closes the login panel, and the saved role stays absent or empty.
        Assert.DoesNotContain("- PanelLogin", s);
        Assert.Equal("", j.Texto("rol") ?? "");
    }

    [Fact]
    public void SinConexionEntraConLasCredencialesGuardadas()
    {
        using Juego j = new Juego();
        j.Guardado(Juego.Datos("hombre"), 42);
        // With saved credentials and no server, entry still works and restores gender and earnings
        // from the preferences.
        string s = j.JugarSinConexion("wait 0.2", "show");
        Assert.Contains("- PanelLogin", Juego.Tramo(s, "wait 0.2"));
        Assert.Equal("hombre", Juego.DatosMostrados(s)[1]);
        Assert.Equal(42, Juego.Ganancias(s));

        // Un servidor que contesta todo sin cuerpo: la entrada sigue como sin conexión.
        string direccion = "http://127.0.0.1:" + ServidorJuego.PuertoLibre() + "/";
        using System.Net.HttpListener vacio = new System.Net.HttpListener();
        vacio.Prefixes.Add(direccion);
        vacio.Start();
        // The listener closes every request without a body; exceptions are swallowed, so the loop
        // simply ends once the listener stops at the end of the using block.
        Task.Run(() => { while (vacio.IsListening) try { vacio.GetContext().Response.Close(); } catch (Exception) { } });
        using Partida p = j.Abrir(direccion);
        string respuestaVacia = p.Orden("wait 0.2");
        // An empty answer shows no exception, and entry falls back to the offline path.
        Assert.DoesNotContain("Excepción", respuestaVacia);
        Assert.Contains("- PanelLogin", respuestaVacia);
    }

    [Fact]
    public void SinConexionRechazaCredencialesMalasOAusentes()
    {
        using Juego j = new Juego();
        // Without saved credentials, an empty login gives error #03 and typed credentials give
        // #02.
        string sinNada = j.JugarSinConexion("tap Login BtnLogin", "wait 0.1",
            "tap Cloud btn_rol_usuario miembro", "type CampoUsuario pepe", "type CampoContraseña 1234", "tap Login BtnLogin", "wait 0.1");
        Assert.Contains("TextoToast \"Imposible conectarse al servidor #03\"", Juego.Tramo(sinNada, "wait 0.1", 1));
        Assert.Contains("TextoToast \"Imposible conectarse al servidor #02\"", Juego.Tramo(sinNada, "wait 0.1", 2));
        // Saved credentials with an empty role, plus a wrong password, give error #01.
        j.Guardado(Juego.Datos(), 0, rol: "");
        string mala = j.JugarSinConexion("tap Cloud SetRol miembro", "type CampoUsuario ana", "type CampoContraseña Mala.1", "tap Login BtnLogin", "wait 0.1");
        Assert.Contains("TextoToast \"Imposible conectarse al servidor #01\"", Juego.Tramo(mala, "wait 0.1"));
    }

    [Fact]
    public void AlIniciarEntraSoloConElRolGuardado()
    {
        using Juego j = new Juego().ConMiembro();
        // The first run saves the member role; the second enters by itself within 0.2 s, so there
        // is one login request per run.
        j.Jugar(Juego.EntrarMiembro);
        string s = j.Jugar("wait 0.2");
        Assert.Contains("- PanelLogin", s);
        Assert.Contains("+ Tiempo", s);
        Assert.Equal(2, j.Recibido("/api/login.php").Count);
    }

    [Fact]
    public void UnInvitadoSeRegistraConUnValeYEntra()
    {
        using Juego j = new Juego();
        j.Servidor.AgregarVoucher("VALE-1");
        // The orders enter a guest name, then a bad voucher, an invalid and then a valid e-mail,
        // close the alert, and finally give the real voucher.
        string s = j.Jugar("tap Cloud SetRol cliente", "type CampoInvitado pepe", "tap Cloud CheckEmptyFieldUser CampoInvitado", "tap Cloud CheckExistingUser pepe", "wait 0.1",
            "type CampoSponsor FALSO", "tap Cloud CheckEmptySponsor CampoSponsor", "tap BotonOkSponsor SetActive",
            "type CampoCorreo pepe@", "tap Cloud CheckEmail CampoCorreo", "type CampoCorreo pepe@correo.com", "tap Cloud CheckEmail CampoCorreo", "wait 0.1", "tap Alerta SetActive false",
            "type CampoSponsor VALE-1", "tap Cloud CheckEmptySponsor CampoSponsor", "tap BotonOkSponsor SetActive", "tap Cloud CheckEmail CampoCorreo", "wait 0.3");
        // Checking a free guest name opens the voucher panel after the first 0.1 s wait.
        Assert.Contains("+ PanelSponsor", Juego.Tramo(s, "wait 0.1", 1));
        // An e-mail without a domain locks the e-mail button; by the second voucher OK it is
        // unlocked.
        Assert.Contains("~ BotonOkCorreo (bloqueado)", Juego.Tramo(s, "tap Cloud CheckEmail CampoCorreo", 1));
        Assert.DoesNotContain("(bloqueado)", Juego.Tramo(s, "tap BotonOkSponsor SetActive", 2));
        // The voucher that was never added to the server is rejected with an invalid-code alert.
        Assert.Contains("+ TextoAlerta \"El Código es inválido\"", Juego.Tramo(s, "wait 0.1", 2));
        // With the real voucher, 0.3 s is enough to register, close the panel and start loading.
        string registro = Juego.Tramo(s, "wait 0.3");
        Assert.Contains("- PanelSponsor", registro);
        Assert.Contains("TextoToast \"Cargando...\"", registro);
        // The guest name, its password and the client role are saved.
        Assert.Equal("pepe", j.Texto("invitado"));
        Assert.Equal("1234", j.Texto("contraseñaInv"));
        Assert.Equal("cliente", j.Texto("rol"));
        // A second run enters as the saved guest on its own, and checking the same name again no
        // longer opens the voucher panel.
        string otraVez = j.Jugar("wait 0.2", "tap Cloud CheckExistingUser pepe", "wait 0.1");
        Assert.Contains("- PanelLogin", Juego.Tramo(otraVez, "wait 0.2"));
        Assert.DoesNotContain("PanelSponsor", otraVez);
    }

    [Fact]
    public void ElRegistroMuestraCadaRespuestaDelServidor()
    {
        using Juego j = new Juego();
        j.Servidor.AgregarVoucher("VALE-1");
        j.Servidor.AgregarVoucher("VALE-2");
        // In English, a first guest tries without a voucher and then registers; after logging out,
        // a second guest reuses the first e-mail.
        string s = j.Jugar("tap Cloud SetRol cliente", "tap Idioma SelectIdioma 1", "type CampoInvitado pepe", "tap Cloud CheckEmptyFieldUser CampoInvitado", "tap Cloud CheckExistingUser pepe", "wait 0.1",
            "tap BotonOkSponsor SetActive", "type CampoCorreo pepe@correo.com", "tap Cloud CheckEmail CampoCorreo", "wait 0.1",
            "type CampoSponsor VALE-1", "tap Cloud CheckEmptySponsor CampoSponsor", "tap BotonOkSponsor SetActive", "tap Cloud CheckEmail CampoCorreo", "wait 0.1",
            "tap Menu Aceptar 1", "wait 0.1", "tap Cloud SetRol cliente", "type CampoInvitado juan", "tap Cloud CheckEmptyFieldUser CampoInvitado", "tap Cloud CheckExistingUser juan", "wait 0.1",
            "type CampoSponsor VALE-2", "tap Cloud CheckEmptySponsor CampoSponsor", "tap BotonOkSponsor SetActive", "type CampoCorreo pepe@correo.com", "tap Cloud CheckEmail CampoCorreo", "wait 0.1");
        // The second 0.1 s wait holds the missing-voucher alert.
        Assert.Contains("TextoAlerta \"In order to register, you must type a game voucher\"", Juego.Tramo(s, "wait 0.1", 2));
        Assert.Contains("- PanelCorreo", Juego.Tramo(s, "tap Cloud CheckEmail CampoCorreo", 2));
        // The sixth 0.1 s wait answers the second registration: the e-mail is already taken, so
        // the alert names it and the e-mail panel reopens.
        string repetido = Juego.Tramo(s, "wait 0.1", 6);
        Assert.Contains("TextoAlerta \"Oops, It looks like you already have an account registered with this e-mail, pepe@correo.com\"", repetido);
        Assert.Contains("+ PanelCorreo", repetido);
        // The first registration sends the language code 'en'.
        Assert.Equal("en", j.Recibido("/api/registrocliente.php")[0]["idioma"]);
    }

    [Fact]
    public void ElFormularioDeRegistroLlenaLoQueSeEnvia()
    {
        using Juego j = new Juego();
        j.Servidor.AgregarVoucher("VALE-1");
        // Fills the registration form field by field, each followed by its check, with a bad and
        // then a good e-mail, and the terms toggle switched on.
        string s = j.Jugar("tap Cloud SetRol cliente", "tap Login AbrirObjeto PanelRegistro",
            "type CampoRegUsuario PePe", "tap Cloud ToLowerText CampoRegUsuario", "tap Cloud CheckEmptyFieldUser CampoRegUsuario",
            "type CampoNombre Pedro", "tap Cloud CheckEmptyFieldName CampoNombre", "type CampoApellido Pérez", "tap Cloud CheckEmptyFieldLastName CampoApellido",
            "type CampoRegContraseña Clave.1", "tap Cloud CheckEmptyFieldPassword CampoRegContraseña",
            "type CampoTelefono 555", "tap Cloud CheckEmptyFieldPhone CampoTelefono", "tap Terminos SetIsOnWithoutNotify true", "tap Cloud ChangeToggleValue Terminos",
            "tap Cloud SetSponsor CampoRegSponsor", "tap Cloud EmptySponsor", "type CampoRegSponsor VALE-1", "tap Cloud SetSponsor CampoRegSponsor",
            "type CampoRegCorreo malo@", "tap Cloud CheckEmail CampoRegCorreo", "tap Cloud CheckMatchEmails CampoConfirmarCorreo",
            "type CampoRegCorreo pepe@correo.com", "tap Cloud SetEmptyEmail CampoRegCorreo", "tap Cloud CheckEmail CampoRegCorreo", "wait 0.2",
            "tap Cloud TermsAndConditions");
        // The user name is shown in lowercase before it is checked.
        Assert.Contains("~ CampoRegUsuario [pepe]", Juego.Tramo(s, "tap Cloud ToLowerText CampoRegUsuario"));
        string malo = Juego.Tramo(s, "tap Cloud CheckEmail CampoRegCorreo", 1);
        // A bad e-mail opens the tooltip; the good one closes it.
        Assert.Contains("+ TooltipCorreo", malo);
        Assert.Contains("TextoTooltipCorreo \"El correo es inválido.\"", malo);
        string bueno = Juego.Tramo(s, "tap Cloud CheckEmail CampoRegCorreo", 2);
        Assert.Contains("- TooltipCorreo", bueno);
        Dictionary<string, string> r = Assert.Single(j.Recibido("/api/registrocliente.php"));
        // The only registration post carries the lowercased user, the names, the voucher, the
        // e-mail and language 'es', taken from the Spanish device setting.
        Assert.Equal(("pepe", "Pedro", "Pérez", "VALE-1", "pepe@correo.com", "es"), (r["usuario"], r["nombre"], r["apellido"], r["sponsor"], r["correo"], r["idioma"]));
        // The terms action logs the address of the document it opens.
        Assert.Contains("consola: Abrir URL: https://solrenia.example/doc/Terminos_y_Condiciones.pdf", s);
        Assert.Equal("pepe", j.Texto("invitado"));
    }

    [Fact]
    public void LaListaDePaisesLlegaCompletaYSeElige()
    {
        using Juego j = new Juego();
        j.Servidor.AgregarVoucher("VALE-1");
        // Country loading is requested twice, with a wait in between.
        string s = j.Jugar("tap Cloud SetRol cliente", "tap Cloud CheckLoadedCountries", "wait 0.1", "tap Cloud CheckLoadedCountries",
            "tap Login AbrirObjeto PanelRegistro", "tap Pais SetValueWithoutNotify 5", "tap Cloud CheckValidCountry Pais",
            "type CampoRegUsuario pepe", "tap Cloud CheckEmptyFieldUser CampoRegUsuario", "type CampoRegSponsor VALE-1", "tap Cloud SetSponsor CampoRegSponsor",
            "type CampoRegCorreo pepe@correo.com", "tap Cloud CheckEmail CampoRegCorreo", "wait 0.2");
        // Only one countries request reaches the server, and dropdown index 5 is sent as country
        // code BR.
        Assert.Single(j.Recibido("/api/paises.php"));
        Assert.DoesNotContain("Excepción", s);
        Dictionary<string, string> registro = Assert.Single(j.Recibido("/api/registrocliente.php"));
        Assert.Equal(("pepe", "BR"), (registro["usuario"], registro["pais"]));
    }

    [Fact]
    public void CerrarSesionBorraLasCredencialesYVuelveAlInicio()
    {
        using Juego j = new Juego().ConMiembro();
        // After 2 s of play the member logs out, and 0.1 s later the login scene is loaded.
        string s = j.Jugar(Juego.EntrarMiembro.Concat(new[] { "wait 2", "tap Menu Aceptar 1", "wait 0.1", "show" }).ToArray());
        string salida = Juego.Tramo(s, "tap Menu Aceptar 1");
        Assert.Contains("escena: Level-Login", Juego.Tramo(s, "wait 0.1"));
        // There is one playtime post, with a nonzero id and 2 or 3 seconds.
        Dictionary<string, string> tiempo = Assert.Single(j.Recibido("/api/tiempo.php"));
        Assert.NotEqual("0", tiempo["id"]);
        Assert.InRange(int.Parse(tiempo["tiempo"]), 2, 3);
        Assert.Contains("consola: Facebook: sesión cerrada", salida);
        // The login scene shows the panel without the playtime object, and all five credential
        // keys are blank.
        Assert.DoesNotContain("  Tiempo", Juego.Tramo(s, "show"));
        Assert.Contains("PanelLogin", Juego.Tramo(s, "show"));
        foreach (string clave in new[] { "usuario", "contraseña", "invitado", "contraseñaInv", "rol" })
            Assert.Equal("", j.Texto(clave));
    }

    [Fact]
    public void SalirEnviaElTiempoDelMiembroAntesDeCerrar()
    {
        using Juego j = new Juego().ConMiembro();
        // The first exit starts sending playtime; a second exit while that is pending shows the
        // waiting toast.
        string s = j.Jugar(Juego.EntrarMiembro.Concat(new[] { "wait 3", "tap Login exit", "tap Login exit", "wait 0.1", "show" }).ToArray());
        Assert.Contains("TextoToast \"Enviando tiempo, no es posible cerrar el juego en estos momentos.\"", Juego.Tramo(s, "tap Login exit", 2));
        // The process closes before the show order is read, so its echo never appears.
        Assert.EndsWith("(el juego se cerró)\n", s);
        Assert.DoesNotContain("> show", s);
        Dictionary<string, string> tiempo = Assert.Single(j.Recibido("/api/tiempo.php"));
        // Playtime is 3 or 4 s, and the secret field is SHA-512 over id, token and time joined by
        // '-', with a fixed suffix.
        Assert.InRange(int.Parse(tiempo["tiempo"]), 3, 4);
        Assert.Equal(Delegate_Handler.Encrypt.SHA512(tiempo["id"] + "-" + tiempo["token"] + "-" + tiempo["tiempo"] + "-YOUR_SECRET_SALT"), tiempo["secret"]);
        using Juego invitado = new Juego();
        // A guest closes on the first exit.
        Assert.EndsWith("(el juego se cerró)\n", invitado.Jugar("tap Cloud SetRol cliente", "tap Login exit", "show"));
    }

    [Fact]
    public void ElAvisoSeOcultaYLaAlertaQueda()
    {
        using Juego j = new Juego();
        string s = j.Jugar("tap Cloud btn_rol_usuario miembro", "tap Login BtnLogin", "wait 1.4", "wait 0.2",
            "tap Menu BotonesScript tienda", "wait 5");
        // The toast is still up after 1.4 s but gone by 1.6 s.
        Assert.Contains("+ Toast", Juego.Tramo(s, "tap Login BtnLogin"));
        Assert.DoesNotContain("- Toast", Juego.Tramo(s, "wait 1.4"));
        Assert.Contains("- Toast", Juego.Tramo(s, "wait 0.2"));
        // Opening the store without logging in shows an alert that is still up after 5 s.
        Assert.Contains("+ TextoAlerta \"Para disfrutar de todo nuestro contenido inicia sesión\"", Juego.Tramo(s, "tap Menu BotonesScript tienda"));
        Assert.DoesNotContain("- Alerta", Juego.Tramo(s, "wait 5"));
    }
}
