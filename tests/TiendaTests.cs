// La tienda: ingredientes por pasos de 10 gr con la ganancia como límite, bebidas y existencias.
public class TiendaTests
{
    // Un miembro gana un pedido en la cocina y va a la tienda; devuelve los ingredientes gastados.
    static string[] GanarEIrALaTienda(Juego j, Partida p)
    {
        // The member is added to the game passed in, before any order is sent, so the sign-in
        // commands find it.
        j.ConMiembro();
        foreach (string orden in Juego.EntrarMiembro.Concat(Juego.IrALaCocina)) p.Orden(orden);
        // The order that appears after 3.5 seconds is read into ingredient names, and Juego.Pizza
        // turns them into the taps that make that pizza.
        string[] pedido = Juego.Pedido(p.Orden("wait 3.5"));
        foreach (string orden in Juego.Pizza(pedido)) p.Orden(orden);
        // After the win, the run goes back to the map and enters the shop level.
        foreach (string orden in new[] { "tap Menu BotonesScript play", "wait 0.1", "tap NivelTienda Btn_level", "wait 0.1" }) p.Orden(orden);
        return pedido;
    }

    [Fact]
    public void ComprarIngredientesCuestaYSumaDiezGramosPorPaso()
    {
        using Juego j = new Juego();
        using Partida p = j.Abrir();
        GanarEIrALaTienda(j, p);
        // Earnings are read before buying, so the cost can be checked as a difference.
        float ganancias = Juego.Ganancias(p.Orden("show"));
        string abierta = p.Orden("tap ComprarQueso OpenCompra");
        Assert.Contains("+ NombreProducto \"Queso\"", abierta);
        // Cheese opens at 99 of 100 gr, because the pizza made earlier used some of it.
        Assert.Contains("+ CantidadProducto \"99 gr / 100 gr\"", abierta);
        // One up tap adds 10 gr, giving 109, and the $ 2 price is looked for in the whole session
        // output.
        Assert.Contains("~ CantidadProducto \"109 gr/ 100 gr\"", p.Orden("tap Inventario btn_flechas true"));
        Assert.Contains("~ PrecioProducto \"$ 2\"", p.Todo);
        // A second up tap changes no quantity, and a second down tap after reaching $ 0 changes
        // none either, so here the amount stays between zero and one step.
        Assert.DoesNotContain("CantidadProducto", p.Orden("tap Inventario btn_flechas true"));
        Assert.Contains("~ PrecioProducto \"$ 0\"", p.Orden("tap Inventario btn_flechas false"));
        Assert.DoesNotContain("CantidadProducto", p.Orden("tap Inventario btn_flechas false"));
        // Back to one step of 10 gr before confirming the purchase.
        p.Orden("tap Inventario btn_flechas true");
        string pagar = p.Orden("tap Inventario BTN_Buy PanelConfirmarCompra");
        Assert.Contains("+ CantidadPagar \"10 gr\"", pagar);
        Assert.Contains("NombrePagar \"Queso\"", pagar);
        Assert.Contains("- PanelConfirmarCompra", p.Orden("tap Inventario Btn_Aceptar"));
        // The wait lets the purchase apply before the data is shown.
        string compra = p.Orden("wait 0.1") + p.Orden("show");
        Assert.Equal("109", Juego.DatosMostrados(compra)[8]);
        // Earnings drop by exactly 2, and the same new total is sent as the score and saved, with
        // cheese stock in field 8.
        Assert.Equal(ganancias - 2, Juego.Ganancias(compra));
        Assert.Contains("Ganancias \"$ " + (ganancias - 2) + "\"", compra);
        Assert.Equal((ganancias - 2).ToString(), j.Recibido("/api/registrarpuntaje.php").Last()["puntaje"]);
        Assert.Equal("109", j.Recibido("/api/guardardatos.php").Last()["datos"].Split('*')[8]);
        // Cancelling closes the shop panel, and Escape goes back to the map.
        Assert.Contains("- PanelCompra", p.Orden("tap Inventario Btn_cancelar PanelCompra"));
        Assert.Contains("escena: Level-Mapa", p.Orden("key Escape"));
    }

    [Fact]
    public void SinGananciasSuficientesLaCompraNoSeAplica()
    {
        using Juego j = new Juego();
        using Partida p = j.Abrir();
        string ingrediente = GanarEIrALaTienda(j, p)[0];
        // Buying drink 4 makes earnings negative, which the next assert checks.
        p.Orden("tap Inventario Btn_Bebida 4");
        p.Orden("tap PanelBebidas btn_compra PanelBebidas");
        float ganancias = Juego.Ganancias(p.Orden("show"));
        Assert.True(ganancias < 0);
        // The shop button is named after the ingredient, as Comprar plus its name.
        p.Orden("tap Comprar" + ingrediente + " OpenCompra");
        p.Orden("tap Inventario btn_flechas true");
        p.Orden("tap Inventario BTN_Buy PanelConfirmarCompra");
        // With negative earnings, Aceptar does not close the confirmation, and neither earnings
        // nor stock change.
        Assert.DoesNotContain("- PanelConfirmarCompra", p.Orden("tap Inventario Btn_Aceptar"));
        string despues = p.Orden("show");
        Assert.Equal(ganancias, Juego.Ganancias(despues));
        string[] nombres = { "Queso", "Jamon", "Pollo", "Peperoni", "Tocino", "Salami", "Piña", "Champiñones", "Pimenton", "Tomate", "Aceitunas", "Cebollas" };
        // Ingredient stocks take fields 8 to 19 in the order of this array, so the field of the
        // ingredient used stays at 99.
        Assert.Equal("99", Juego.DatosMostrados(despues)[8 + Array.IndexOf(nombres, ingrediente)]);
    }

    [Fact]
    public void LasBebidasSeMuestranYSeCompranDeADiez()
    {
        using Juego j = new Juego();
        using Partida p = j.Abrir();
        GanarEIrALaTienda(j, p);
        float ganancias = Juego.Ganancias(p.Orden("show"));
        // Drink 2 opens its panel with the soda's name, its $ 8 price and its image.
        string bebida = p.Orden("tap Inventario Btn_Bebida 2") + p.Orden("wait 0.1");
        Assert.Contains("TituloBebida \"Gaseosa\"", bebida);
        Assert.Contains("PrecioBebida \"$ 8\"", bebida);
        Assert.Contains("ImagenBebida <gaseosa>", bebida);
        Assert.Contains("- PanelBebidas", p.Orden("tap PanelBebidas btn_cancelar_compra PanelBebidas"));
        p.Orden("tap Inventario Btn_Bebida 2");
        string compra = p.Orden("tap PanelBebidas btn_compra PanelBebidas");
        Assert.Contains("- PanelBebidas", compra);
        // A purchase adds ten units, and the stock line can appear either at once or after the
        // wait.
        Assert.Contains("~ StockGaseosa \"10 Und\"", compra + p.Orden("wait 0.1"));
        string despues = p.Orden("show");
        Assert.Equal(ganancias - 8, Juego.Ganancias(despues));
        // The three drinks take fields 5 to 7, and only the soda's field becomes 10, the same
        // value saved in field 6.
        Assert.Equal(new[] { "0", "10", "0" }, Juego.DatosMostrados(despues).Skip(5).Take(3));
        Assert.Equal("10", j.Recibido("/api/guardardatos.php").Last()["datos"].Split('*')[6]);
    }

    [Fact]
    public void LasExistenciasSeVenEnGramosConSuRelleno()
    {
        using Juego j = new Juego();
        using Partida p = j.Abrir();
        GanarEIrALaTienda(j, p);
        string tienda = p.Orden("show");
        // Cheese shows 99 gr with the full fill image, while water is counted in units and stands
        // at 0.
        Assert.Contains("StockQueso \"99 gr\"", tienda);
        Assert.Contains("RellenoQueso <lleno>", tienda);
        Assert.Contains("StockAgua \"0 Und\"", tienda);
    }
}
