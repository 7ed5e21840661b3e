// La cocina: pizzas, hornos, cajas, clientes, basura, tutorial, globo de pausa y mensajes.
public class CocinaTests
{
    /// <summary>
    /// Waits 0.2 s so startup can finish entering with the saved credentials, then walks to the
    /// level 1 kitchen before the test's own orders.
    /// </summary>
    static string[] Entrar(params string[] mas) { return new[] { "wait 0.2" }.Concat(Juego.IrALaCocina).Concat(mas).ToArray(); }

    [Fact]
    public void LaPizzaSigueElOrdenYGastaExistencias()
    {
        using Juego j = new Juego();
        // Data fields are joined by '*'; setting field 9 to 1 leaves one ingredient with a single
        // unit while the rest stay at 100.
        string[] datos = Juego.Datos().Split('*');
        datos[9] = "1";
        j.Guardado(string.Join("*", datos), 0);
        string s = j.JugarSinConexion(Entrar("drag Salsa Pizza", "tap BotonMasa BtnMasa", "drag Jamon Pizza", "drag Salsa Pizza",
            "drag Queso Pizza", "drag Jamon Pizza", "drag Pollo Pizza", "drag Pollo Pizza", "drag Jamon Pizza",
            "drag Peperoni Pizza", "drag Tocino Pizza", "drag Salami Pizza", "show"));
        // Tramo gives the output of the n-th occurrence of an order, up to the next echoed order;
        // salsa before any dough adds no layer.
        Assert.DoesNotContain("CapaPizza1", Juego.Tramo(s, "drag Salsa Pizza", 1));
        // Ham on bare dough, before salsa and cheese, adds no layer either.
        Assert.DoesNotContain("CapaPizza3", Juego.Tramo(s, "drag Jamon Pizza", 1));
        Assert.Contains("~ CapaPizza1 <salsa>", Juego.Tramo(s, "drag Salsa Pizza", 2));
        Assert.Contains("~ CapaPizza2 <Queso>", Juego.Tramo(s, "drag Queso Pizza"));
        Assert.Contains("~ CapaPizza3 <Jamon>", Juego.Tramo(s, "drag Jamon Pizza", 2));
        // A topping already on the pizza plays no sound.
        Assert.DoesNotContain("♪", Juego.Tramo(s, "drag Pollo Pizza", 2));
        Assert.DoesNotContain("♪", Juego.Tramo(s, "drag Jamon Pizza", 3));
        // Bacon is layer 6, so salami would be a seventh layer and is not added.
        Assert.DoesNotContain("CapaPizza7", Juego.Tramo(s, "drag Salami Pizza"));
        string[] final = Juego.DatosMostrados(s);
        // Of fields 8 to 13, the single-unit stock ends at 0, four fall from 100 to 99 and one
        // stays at 100.
        Assert.Equal(new[] { "99", "0", "99", "99", "99", "100" }, final.Skip(8).Take(6));
        Assert.Contains("CapaPizza6 <Tocino>", Juego.Tramo(s, "show"));
    }

    [Fact]
    public void LaPizzaSeHorneaEmpacaYEntregaPorDinero()
    {
        using Juego j = new Juego().ConMiembro();
        using Partida p = j.Abrir();
        foreach (string orden in Juego.EntrarMiembro.Concat(Juego.IrALaCocina)) p.Orden(orden);
        string pedido = p.Orden("wait 3.5");
        // The price is 10 plus 2 per listed topping, so an order with three toppings pays 16.
        float precio1 = 10 + 2 * Juego.Pedido(pedido).Length;
        string[] pasos = Juego.Pizza(Juego.Pedido(pedido));
        // Oven, wait, box and delivery are held back so each step can be checked on its own.
        foreach (string orden in pasos.Take(pasos.Length - 4)) p.Orden(orden);
        Assert.Contains("CapaPizza0", p.Orden("drag Pizza Horno"));
        Assert.Contains("+ PizzaHorno", p.Orden("wait 5"));
        string caja = p.Orden("drag PizzaHorno Caja");
        Assert.Contains("- PizzaHorno", caja);
        Assert.Contains("+ PizzaEnCaja", caja);
        string entrega = p.Orden("drag Caja Cliente");
        Assert.Contains("♪ SonidoDinero", entrega);
        Assert.Contains("- GloboPedido", entrega);
        Assert.Contains("- PizzaEnCaja", entrega);
        float precio2 = 10 + 2 * Juego.Pedido(p.Orden("wait 75")).Length;
        // Pedido over all output so far reads the latest order, and this pizza is baked in the
        // second oven.
        foreach (string orden in Juego.Pizza(Juego.Pedido(p.Todo), "Horno2")) p.Orden(orden);
        // The shown earnings and the last posted score must both equal the two prices added
        // together.
        Assert.Equal(precio1 + precio2, Juego.Ganancias(p.Orden("show")));
        Assert.Equal((precio1 + precio2).ToString(), j.Recibido("/api/registrarpuntaje.php").Last()["puntaje"]);
        Assert.Equal("nada", j.Recibido("/api/registrarpuntaje.php").Last()["extra"]);
    }

    [Fact]
    public void LaBasuraSeCuentaYAlTreintaCierraSanidad()
    {
        using Juego j = new Juego();
        // Starting from 26, three raw pizzas thrown away bring the count to 29 and the baked one
        // to 30.
        j.Guardado(Juego.Datos(basura: 26), 0);
        string s = j.JugarSinConexion(Entrar("tap BotonMasa BtnMasa", "drag Pizza Basura", "tap BotonMasa BtnMasa", "drag Pizza Basura",
            "tap BotonMasa BtnMasa", "drag Pizza Basura", "wait 3.5", "tap BotonMasa BtnMasa", "drag Pizza Horno", "wait 5", "drag PizzaHorno Basura", "show"));
        // At 28 there is no owner message; at 29 the trash warning appears, and it closes within
        // 3.5 s.
        Assert.DoesNotContain("MensajeDueño", Juego.Tramo(s, "drag Pizza Basura", 2));
        string tercera = Juego.Tramo(s, "drag Pizza Basura", 3);
        Assert.Contains("+ MensajeDueño", tercera);
        Assert.Contains("TextoMensajeMujer \"Hay demasiada basura\"", tercera);
        Assert.Contains("- MensajeDueño", Juego.Tramo(s, "wait 3.5"));
        // Reaching 30 opens the pause bubble with the health closure, and data field 20 keeps 30.
        string cierre = Juego.Tramo(s, "drag PizzaHorno Basura");
        Assert.Contains("+ GloboPausa", cierre);
        Assert.Contains("TextoPausa \"Nos cerraron por Sanidad, para volver a trabajar hay que pagar una multa.\"", cierre);
        Assert.Equal("30", Juego.DatosMostrados(s)[20]);
    }

    [Fact]
    public void EnDemoLaCocinaCuentaLaBasuraEnLasPreferencias()
    {
        using Juego j = new Juego();
        using Partida p = j.Abrir(demo: true);
        foreach (string orden in Juego.IrALaCocina) p.Orden(orden);
        string[] pasos = Juego.Pizza(Juego.Pedido(p.Orden("wait 3.5")));
        // Every step but the delivery is played, so the boxed pizza can go to the trash instead.
        foreach (string orden in pasos.Take(pasos.Length - 1)) p.Orden(orden);
        // The removal may show up with the drag or right after it, so both outputs are joined.
        Assert.Contains("- PizzaEnCaja", p.Orden("drag Caja Basura") + p.Orden("wait 0.1"));
        string cocina = p.Orden("show");
        Assert.Contains("CocineroHombre", cocina);
        Assert.DoesNotContain("CocineroMujer", cocina);
        Assert.DoesNotContain("TutorialCocina0", cocina);
        // The demo keeps the trash count as Suciedad in the integer preferences and posts no
        // player data.
        Assert.Equal(1, (int)j.Preferencias["enteros"]["Suciedad"]);
        Assert.Empty(j.Recibido("/api/guardardatos.php"));
    }

    [Fact]
    public void ElTutorialDeLaCocinaAvanzaConElJuegoYSeGuarda()
    {
        using Juego j = new Juego();
        // Kitchen tutorial at step 0 with a male player, entering through the offline path.
        j.Guardado(Juego.Datos("hombre", tutorialCocina: 0), 0);
        using Partida p = j.Abrir("http://127.0.0.1:1");
        p.Orden("wait 0.2");
        p.Orden("tap Menu BotonesScript play");
        p.Orden("wait 0.1");
        // Entering the level shows step 8 in the second text; the order wait then shows step 0 in
        // the first.
        Assert.Contains("+ TextoTutorialCocina1 \"Cocina (él) 8\"", p.Orden("tap Nivel1 Btn_level"));
        string pedido = p.Orden("wait 3.5");
        Assert.Contains("TextoTutorialCocina0 \"Cocina (él) 0\"", pedido);
        Assert.Contains("~ TextoTutorialCocina0 \"Cocina (él) 1\"", p.Orden("tap BotonMasa BtnMasa"));
        Assert.Contains("Cocina (él) 2", p.Orden("drag Salsa Pizza"));
        Assert.Contains("Cocina (él) 3", p.Orden("drag Queso Pizza"));
        string[] ingredientes = Juego.Pedido(pedido);
        // The first topping hides the panel until the oven brings step 4.
        Assert.Contains("- PanelTutorialCocina0", p.Orden("drag " + ingredientes[0] + " Pizza"));
        foreach (string i in ingredientes.Skip(1)) p.Orden("drag " + i + " Pizza");
        Assert.Contains("Cocina (él) 4", p.Orden("drag Pizza Horno"));
        Assert.Contains("Cocina (él) 5", p.Orden("wait 5"));
        Assert.Contains("Cocina (él) 6", p.Orden("drag PizzaHorno Caja"));
        Assert.Contains("Cocina (él) 7", p.Orden("drag Caja Cliente"));
        // After delivery the step jumps to 9 within 5 s, and to 21 after another 60.1 s.
        Assert.Contains("Cocina (él) 9", p.Orden("wait 5"));
        Assert.Contains("Cocina (él) 21", p.Orden("wait 60.1"));
        string fin = p.Orden("wait 5");
        Assert.Contains("- PanelTutorialCocina0", fin);
        // Once the panel closes, step 22 is both shown and saved in the player data.
        Assert.Equal("22", Juego.DatosMostrados(p.Orden("show"))[22]);
        Assert.Equal("22", j.Texto("datos_ana").Split('*')[22]);
    }

    [Fact]
    public void ElGloboDePausaDaUnConsejoEnElIdiomaConElRetratoDelCocinero()
    {
        using Juego j = new Juego();
        j.Guardado(Juego.Datos("hombre"), 0);
        string s = j.JugarSinConexion("wait 0.2", "tap Idioma SelectIdioma 1", "tap Menu BotonesScript play", "wait 0.1", "tap Nivel1 Btn_level", "wait 0.1",
            "tap Pausa Tiempo", "wait 0.1");
        // The bubble may appear with the pause tap or with the third 0.1 s wait, so both outputs
        // are joined.
        string globo = Juego.Tramo(s, "tap Pausa Tiempo") + Juego.Tramo(s, "wait 0.1", 3);
        Assert.Matches("TextoPausa \"Tip [0-2]\"", globo);
        // The portrait follows the saved gender 'hombre'.
        Assert.Contains("RetratoHombre <hombre feliz>", globo);
        Assert.DoesNotContain("RetratoMujer", globo);
    }

    [Fact]
    public void LosMensajesDelDueñoAvanzanYSeCierran()
    {
        using Juego j = new Juego();
        j.Guardado(Juego.Datos(), 0);
        // A dough-only pizza is baked and delivered, which does not match the order.
        string s = j.JugarSinConexion(Entrar("wait 3.5", "tap BotonMasa BtnMasa", "drag Pizza Horno", "wait 5", "drag PizzaHorno Caja",
            "drag Caja Cliente", "wait 0.1", "tap MensajeDueño Btn_Next", "wait 3"));
        Assert.Contains("TextoMensajeMujer \"Ese no era el pedido\"", Juego.Tramo(s, "drag Caja Cliente"));
        Assert.Contains("~ TextoMensajeMujer \"Buen trabajo\"", Juego.Tramo(s, "tap MensajeDueño Btn_Next"));
        Assert.Contains("- MensajeDueño", Juego.Tramo(s, "wait 3"));
    }
}
