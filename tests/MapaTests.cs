// El mapa: niveles por metas, pestañas, cocinero, tutorial del mapa y datos guardados.
public class MapaTests
{
    [Fact]
    public void LasMetasAlcanzadasAbrenNivelesYLaTiendaPideSesion()
    {
        using Juego j = new Juego();
        // Seeds saved data and a value of 300, then plays without a connection; the asserts below
        // read the map that this saved state produces.
        j.Guardado(Juego.Datos(), 300);
        // The menu tab is tapped twice so that each tap gets its own output segment, and posCarro
        // 3 is the value later found in the stored preferences.
        string s = j.JugarSinConexion("wait 0.2", "tap Menu BotonesScript play", "wait 0.1", "tap Nivel4 Btn_level", "tap NivelTienda Btn_level",
            "tap Mapa BTN_MENU", "tap Mapa BTN_MENU", "tap Mapa BTN_INFORMACION", "tap Mapa posCarro 3", "tap Nivel3 Btn_level", "wait 0.1",
            "tap Menu BotonesScript play", "wait 0.1", "tap Mapa btn_back");
        // Juego.Tramo picks the output of one command; where a command repeats, the extra number
        // selects which occurrence is meant.
        string mapa = Juego.Tramo(s, "tap Menu BotonesScript play");
        // The newline right after the name means level 2 is listed with no suffix, unlike the
        // locked or checked markers on its neighbours.
        Assert.Contains("+ Nivel2\n", mapa);
        Assert.Contains("+ CheckNivel3 (sí)", mapa);
        Assert.Contains("+ Nivel4 (bloqueado)", mapa);
        Assert.Contains("+ MetaNivel4 \"Lvl.4 $ 500\"", mapa);
        // Without a session, neither the character panel nor the tutorial panel shows on the map,
        // unlike the member runs below.
        Assert.DoesNotContain("PanelPersonaje", mapa);
        Assert.DoesNotContain("PanelTutorial", mapa);
        Assert.Contains("error: botón bloqueado: Nivel4", Juego.Tramo(s, "tap Nivel4 Btn_level"));
        Assert.Contains("TextoAlerta \"Para disfrutar de todo nuestro contenido inicia sesión\"", Juego.Tramo(s, "tap NivelTienda Btn_level"));
        // The first menu tap shows one action and the second tap shows two, so each tap is read
        // from its own segment.
        Assert.Contains("~ PestañaMenu {Accion1}", Juego.Tramo(s, "tap Mapa BTN_MENU", 1));
        Assert.Contains("~ PestañaMenu {Accion1,Accion2}", Juego.Tramo(s, "tap Mapa BTN_MENU", 2));
        Assert.Contains("~ PestañaInformacion {Accion1}", Juego.Tramo(s, "tap Mapa BTN_INFORMACION"));
        Assert.Contains("escena: Level-3", Juego.Tramo(s, "tap Nivel3 Btn_level"));
        Assert.Contains("escena: Level-Login", Juego.Tramo(s, "tap Mapa btn_back"));
        // The cart position tapped on the map is kept as an integer preference even after going
        // back to the login scene.
        Assert.Equal(3, (int)j.Preferencias["enteros"]["PosCarro"]);
    }

    [Fact]
    public void ElCocineroElegidoSeGuardaYSeVeEnLaCocina()
    {
        using Juego j = new Juego().ConMiembro();
        // Choosing the character with true is what the later asserts tie to the male cook, both in
        // the sent data and in the kitchen.
        string s = j.Jugar(Juego.EntrarMiembro.Concat(new[] { "tap Menu BotonesScript play", "wait 0.1", "tap PanelPersonaje Btn_personaje true",
            "tap PanelPersonaje Btn_exit PanelConfirmacion", "tap Nivel1 Btn_level", "wait 0.1", "show" }).ToArray());
        Assert.Contains("+ PanelPersonaje", Juego.Tramo(s, "tap Menu BotonesScript play"));
        string eleccion = Juego.Tramo(s, "tap PanelPersonaje Btn_personaje true");
        Assert.Contains("- PanelPersonaje", eleccion);
        Assert.Contains("+ TituloPersonaje \"El cocinero\"", eleccion);
        Assert.Contains("+ PanelTutorial", eleccion);
        // The choice travels in the last save sent to the server, as the second '*'-separated
        // field.
        Assert.Equal("hombre", j.Recibido("/api/guardardatos.php").Last()["datos"].Split('*')[1]);
        string cocina = Juego.Tramo(s, "show");
        Assert.Contains("CocineroHombre", cocina);
        Assert.DoesNotContain("CocineroMujer", cocina);
    }

    [Fact]
    public void ElTutorialDelMapaAvanzaRetrocedeYGuardaElPasoFinal()
    {
        using Juego j = new Juego();
        // Saved data with the female cook, map tutorial step 0 and 0 as the second argument, so
        // the map opens on the tutorial.
        j.Guardado(Juego.Datos("mujer", tutorialMapa: 0), 0);
        // With the forward tap already in the opening list, there are fifteen forward taps in all;
        // the asserts find the panel closed at the fourteenth.
        string[] avanzar = Enumerable.Repeat("tap PanelTutorial botones_flechas true", 14).ToArray();
        // Language 1 switches to the "Step" texts; funcion_iniciotutorial with true swaps to the
        // "he" wording and the back arrow returns to "she" before any step advances.
        string s = j.JugarSinConexion(new[] { "wait 0.2", "tap Idioma SelectIdioma 1", "tap Menu BotonesScript play", "wait 0.1",
            "tap PanelTutorial funcion_iniciotutorial true", "tap PanelTutorial botones_flechas false", "tap PanelTutorial botones_flechas true" }
            .Concat(avanzar).Concat(new[] { "show" }).ToArray());
        Assert.Contains("+ TextoTutorial0 \"Step (she) 0\"", Juego.Tramo(s, "wait 0.1", 1));
        Assert.Contains("~ TextoTutorial0 \"Step (he) 0\"", Juego.Tramo(s, "tap PanelTutorial funcion_iniciotutorial true"));
        Assert.Contains("~ TextoTutorial0 \"Step (she) 0\"", Juego.Tramo(s, "tap PanelTutorial botones_flechas false"));
        Assert.Contains("+ TextoTutorial1 \"Step (she) 1\"", Juego.Tramo(s, "tap PanelTutorial botones_flechas true", 1));
        // The fifth forward tap shows step 5 in the third text slot, together with its image, so
        // slot numbers and step numbers do not match one to one.
        string paso5 = Juego.Tramo(s, "tap PanelTutorial botones_flechas true", 5);
        Assert.Contains("+ TextoTutorial2 \"Step (she) 5\"", paso5);
        Assert.Contains("+ ImagenTutorial2 <tutorial2>", paso5);
        Assert.Contains("- PanelTutorial", Juego.Tramo(s, "tap PanelTutorial botones_flechas true", 14));
        // Field 21 holds the final step, both in the data on screen and in the string saved
        // locally under datos_ana.
        Assert.Equal("14", Juego.DatosMostrados(s)[21]);
        Assert.Equal("14", j.Texto("datos_ana").Split('*')[21]);
    }

    [Fact]
    public void ReiniciarLosTutorialesLosVuelveAMostrar()
    {
        using Juego j = new Juego().ConMiembro();
        string[] avanzar = Enumerable.Repeat("tap PanelTutorial botones_flechas true", 14).ToArray();
        // The false choice picks the female cook; after the fourteen steps, the menu's tutorial
        // button resets the tutorials.
        string s = j.Jugar(Juego.EntrarMiembro.Concat(new[] { "tap Menu BotonesScript play", "wait 0.1", "tap PanelPersonaje Btn_personaje false" })
            .Concat(avanzar).Concat(new[] { "tap Mapa btn_back", "wait 0.5", "tap Menu BotonesScript tutorial", "wait 0.1" }).ToArray());
        // [^2] takes the second-to-last save, which is the one written when the tutorial ended,
        // because the reset sends the last one.
        Assert.Equal("14", j.Recibido("/api/guardardatos.php")[^2]["datos"].Split('*')[21]);
        Assert.Contains("escena: Level-Mapa", Juego.Tramo(s, "tap Menu BotonesScript tutorial"));
        // The second "wait 0.1" comes after the reset returns to the map, where step 0 shows again
        // in the Spanish wording.
        Assert.Contains("+ TextoTutorial0 \"Paso (ella) 0\"", Juego.Tramo(s, "wait 0.1", 2));
        string[] enviados = j.Recibido("/api/guardardatos.php").Last()["datos"].Split('*');
        // The reset sends 0 in fields 21 and 22, so both tutorial steps start over.
        Assert.Equal(("0", "0"), (enviados[21], enviados[22]));
    }

    [Fact]
    public void LosDatosVuelvenDelServidorEnOtroDispositivo()
    {
        using Juego j = new Juego().ConMiembro();
        // The first run stores a cook on the server; deleting the prefs file then leaves no local
        // data for the second sign-in.
        j.Jugar(Juego.EntrarMiembro.Concat(new[] { "tap Menu BotonesScript play", "wait 0.1", "tap PanelPersonaje Btn_personaje false" }).ToArray());
        File.Delete(j.Prefs);
        string s = j.Jugar(Juego.EntrarMiembro.Concat(new[] { "show", "tap Menu BotonesScript play", "wait 0.1", "tap Nivel1 Btn_level", "wait 0.1", "show" }).ToArray());
        // The data shown right after signing in already carries mujer in field 1, so it came back
        // from the server.
        Assert.Equal("mujer", Juego.DatosMostrados(Juego.Tramo(s, "show", 1))[1]);
        Assert.Contains("CocineroMujer", Juego.Tramo(s, "show", 2));
        // Because a cook already exists, the character panel never appears anywhere in the second
        // run.
        Assert.DoesNotContain("PanelPersonaje", s);
        Assert.Equal("mujer", j.Texto("datos_ana").Split('*')[1]);
    }
}
