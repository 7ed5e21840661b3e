// Menú principal, sonido, pausa, anuncios, cargas, video y ubicación.
public class MenuTests
{
    [Fact]
    public void ElMenuAbreSusPanelesYPideSesionParaLaTienda()
    {
        using Juego j = new Juego();
        // One run without a session goes through each menu button; the tutorial button opens the
        // same credits panel as creditos.
        string s = j.Jugar("tap Menu BotonesScript exit", "tap Menu Btn_back PanelSalir", "tap Menu BotonesScript configuracion",
            "tap Menu BotonesScript tutorial", "tap Menu Btn_back PanelCreditos", "tap Menu BotonesScript creditos", "wait 1",
            "tap Menu BotonesScript tienda", "tap Menu BotonesScript play");
        Assert.Contains("+ PanelSalir", Juego.Tramo(s, "tap Menu BotonesScript exit"));
        Assert.Contains("- PanelSalir", Juego.Tramo(s, "tap Menu Btn_back PanelSalir"));
        Assert.Contains("+ PanelConfiguracion", Juego.Tramo(s, "tap Menu BotonesScript configuracion"));
        Assert.Contains("+ PanelCreditos", Juego.Tramo(s, "tap Menu BotonesScript tutorial"));
        Assert.Contains("+ PanelCreditos", Juego.Tramo(s, "tap Menu BotonesScript creditos"));
        // One second later the credits text has moved; only the start of its y position is
        // matched, so the decimals can vary.
        Assert.Contains("~ TextoCreditos \"Créditos\" @(0, 41.", Juego.Tramo(s, "wait 1"));
        Assert.Contains("TextoAlerta \"Para disfrutar de todo nuestro contenido inicia sesión\"", Juego.Tramo(s, "tap Menu BotonesScript tienda"));
        Assert.Contains("escena: Level-Mapa", Juego.Tramo(s, "tap Menu BotonesScript play"));
        using Juego demo = new Juego();
        // A fresh game in demo mode closes on exit, so its output ends with the closed marker even
        // though a show follows.
        Assert.EndsWith("(el juego se cerró)\n", demo.JugarDemo("tap Menu BotonesScript exit", "show"));
    }

    [Fact]
    public void ConSesionElMenuLlevaALaTienda()
    {
        using Juego j = new Juego().ConMiembro();
        string s = j.Jugar(Juego.EntrarMiembro.Concat(new[] { "tap Menu BotonesScript tienda" }).ToArray());
        Assert.Contains("escena: Level-Tienda", Juego.Tramo(s, "tap Menu BotonesScript tienda"));
    }

    [Fact]
    public void ElSonidoSeGuardaYSeAplica()
    {
        using Juego j = new Juego();
        // The sliders are set with SetValueWithoutNotify, yet the asserts at the end find both
        // values stored as Musica and Efectos preferences.
        string s = j.Jugar(new[] { "tap Menu BotonesScript configuracion", "tap BarraMusica SetValueWithoutNotify 0.25",
            "tap BarraEfectos SetValueWithoutNotify 0.5", "tap Sonido btn_Mute", "tap Menu AudioBoton true", "tap Menu AudioBoton false" }
            .Concat(Juego.IrALaCocina).Concat(new[] { "tap SonidosCocina Botones 2", "wait 0.1" }).ToArray());
        // Each sound is checked in the segment of the tap that plays it, ending with button 2 in
        // the kitchen, which plays the money sound.
        Assert.Contains("♪ MusicaFondo", Juego.Tramo(s, "tap Sonido btn_Mute"));
        Assert.Contains("♪ SonidoSplash", Juego.Tramo(s, "tap Menu AudioBoton true"));
        Assert.Contains("♪ SonidoBoton", Juego.Tramo(s, "tap Menu AudioBoton false"));
        Assert.Contains("♪ SonidoDinero", Juego.Tramo(s, "tap SonidosCocina Botones 2"));
        Assert.Equal(0.25f, (float)j.Preferencias["decimales"]["Musica"]);
        Assert.Equal(0.5f, (float)j.Preferencias["decimales"]["Efectos"]);
    }

    [Fact]
    public void LaPausaDetieneLaCocinaYReiniciarLaRecarga()
    {
        using Juego j = new Juego();
        // The first pause lasts five seconds; after resuming, 3.5 seconds bring an order, and the
        // second pause is ended by resetting instead.
        string s = j.Jugar(Juego.IrALaCocina.Concat(new[] { "tap Pausa Tiempo", "wait 5", "tap Reanudar Tiempo", "wait 3.5",
            "tap Pausa Tiempo", "tap Reiniciar btn_reset", "wait 0.1", "show" }).ToArray());
        string pausa = Juego.Tramo(s, "tap Pausa Tiempo");
        Assert.Contains("+ GloboPausa", pausa);
        // The pause tip is one of three, so a regular expression accepts any of Consejo 0 to 2.
        Assert.Matches("TextoPausa \"Consejo [0-2]\"", pausa);
        // While paused, five seconds pass without an order balloon appearing.
        Assert.DoesNotContain("GloboPedido", Juego.Tramo(s, "wait 5"));
        Assert.Contains("- GloboPausa", Juego.Tramo(s, "tap Reanudar Tiempo"));
        Assert.Contains("+ GloboPedido", Juego.Tramo(s, "wait 3.5"));
        Assert.Contains("escena: Level-1", Juego.Tramo(s, "tap Reiniciar btn_reset"));
        // The reloaded level starts without the pause balloon that was open when reset was tapped.
        Assert.DoesNotContain("GloboPausa", Juego.Tramo(s, "show"));
    }

    [Fact]
    public void LosAnunciosSeTurnanYElBannerSuperiorSeDescarga()
    {
        using Juego j = new Juego();
        // Three 15-second waits step the ad rotation forward, and Escape at the end closes the
        // game.
        string s = j.Jugar("show", "wait 15", "wait 15", "wait 15", "key Escape", "show");
        string inicio = Juego.Tramo(s, "show");
        Assert.Contains("    BannerAdMob", inicio);
        Assert.DoesNotContain("BannerAdInterval", inicio);
        Assert.Contains("BannerSuperior <BannerHorizontalEspanol.png>", s);
        Assert.Contains("+ GameBanner", s);
        // After the first interval only the interval banner appears, with neither the intercaler
        // nor AdMob.
        string primero = Juego.Tramo(s, "wait 15", 1);
        Assert.Contains("+ BannerAdInterval", primero);
        Assert.DoesNotContain("Intercaler", primero);
        Assert.DoesNotContain("AdMob", primero);
        // The second interval swaps the interval banner for the intercaler and hides AdMob.
        string segundo = Juego.Tramo(s, "wait 15", 2);
        Assert.Contains("- BannerAdInterval", segundo);
        Assert.Contains("+ BannerIntercaler", segundo);
        Assert.Contains("- BannerAdMob", segundo);
        // The third interval goes back to the first arrangement, so the rotation has a period of
        // two.
        string tercero = Juego.Tramo(s, "wait 15", 3);
        Assert.Contains("+ BannerAdInterval", tercero);
        Assert.Contains("- BannerIntercaler", tercero);
        Assert.Contains("+ BannerAdMob", tercero);
        // Escape from the menu closes the game, so the final show prints only the closed marker.
        Assert.EndsWith("(el juego se cerró)\n", s);
    }

    [Fact]
    public void LasCargasYElVideoLlevanDeEscenaEnEscena()
    {
        using Juego j = new Juego();
        // A wait of 3.1 seconds is enough for the logo to leave before the menu is used.
        string s = j.Jugar("wait 3.1", "tap Menu BotonesScript play", "wait 0.1", "tap Nivel1 Btn_level", "wait 0.1");
        Assert.Contains("- Logo", Juego.Tramo(s, "wait 3.1"));
        Assert.Contains("escena: Level-Mapa", Juego.Tramo(s, "tap Menu BotonesScript play"));
        string video = Juego.Tramo(s, "tap Nivel1 Btn_level");
        // Level 1 plays the intro video, and the scene change follows within the output of the
        // same tap.
        Assert.Contains("consola: Video: Intro.mp4", video);
        Assert.Contains("escena: Level-1", video);
    }

    [Fact]
    public void LaUbicacionDelDispositivoPasaPorElServidor()
    {
        using Juego j = new Juego();
        // Before any location is given, the status reads "Service not available"; the location
        // command then feeds coordinates for the request.
        string s = j.Jugar("show", "location 4.5 -74.25", "tap Ubicacion RequestLocation", "wait 0.1");
        Assert.Contains("EstadoUbicacion \"Service not available\"", Juego.Tramo(s, "show"));
        Assert.Contains("~ EstadoUbicacion \"Location: 4.5 , -74.25\"", Juego.Tramo(s, "tap Ubicacion RequestLocation"));
        Assert.Contains("~ TextoUbicacion \"Ubicación 4.5, -74.25\"", Juego.Tramo(s, "wait 0.1"));
        // Exactly one request reaches getlocation, and it carries the coordinates as the same
        // strings that were fed in.
        Dictionary<string, string> pedido = Assert.Single(j.Recibido("/api/getlocation.php"));
        Assert.Equal(("4.5", "-74.25"), (pedido["latitude"], pedido["longitude"]));
    }
}
