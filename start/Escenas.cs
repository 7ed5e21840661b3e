// Las escenas del juego, armadas como las deja el editor: los scripts en sus objetos, sus campos
// públicos unidos entre sí y a objetos de interfaz simples, las etiquetas, los valores del inspector,
// textos de muestra en cada idioma y arte en blanco.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds each scene in code and wires the components' public fields together. Construir only
/// resets Botones, so objects from earlier builds stay in place.
/// </summary>
public static class Escenas
{
    /// <summary>
    /// Copied into each BotonesScript_Start.interuptorDEMO while the scene is built, so it must be
    /// set before Construir to have any effect.
    /// </summary>
    public static bool Demo;

    /// <summary>
    /// Only the first four names get their own builder; Level-1 to Level-9, and any other string,
    /// build the same kitchen.
    /// </summary>
    public static readonly string[] Nombres =
    {
        "Level-Login", "Level-Mapa", "Level-Tienda", "Level-Intro",
        "Level-1", "Level-2", "Level-3", "Level-4", "Level-5", "Level-6", "Level-7", "Level-8", "Level-9"
    };

    /// <summary>
    /// One button listener: Metodo is the label under which it is registered, and Accion is what
    /// runs.
    /// </summary>
    public class Oyente
    {
        public string Metodo;
        public Action Accion;
    }

    // Los botones con sus oyentes, como los une la escena.
    public static readonly Dictionary<GameObject, List<Oyente>> Botones = new Dictionary<GameObject, List<Oyente>>();

    /// <summary>
    /// The order fixes the data and layer slots. Index i maps to DataManager.datos[i + 8] and to
    /// pizza layer i + 2, after dough and sauce; for example, Pollo at index 2 maps to datos[10]
    /// and layer 4.
    /// </summary>
    static readonly string[] Ingredientes =
        { "Queso", "Jamon", "Pollo", "Peperoni", "Tocino", "Salami", "Piña", "Champiñones", "Pimenton", "Tomate", "Aceitunas", "Cebollas" };
    /// <summary>
    /// Must stay in the same order as Ingredientes, because both are appended after dough and sauce
    /// to build the customer's name lists.
    /// </summary>
    static readonly string[] Ingredients =
        { "Cheese", "Ham", "Chicken", "Pepperoni", "Bacon", "Salami", "Pineapple", "Mushrooms", "Pepper", "Tomato", "Olives", "Onions" };

    /// <summary>
    /// Clearing first leaves Botones holding only this scene's buttons.
    /// </summary>
    public static void Construir(string escena)
    {
        Botones.Clear();
        switch (escena)
        {
            case "Level-Login": Login(); break;
            case "Level-Mapa": Mapa(); break;
            case "Level-Tienda": Tienda(); break;
            case "Level-Intro": Intro(); break;
            default: Cocina(); break;
        }
    }

    /// <summary>
    /// The parent is set before the active state. An object created inactive does not wake its
    /// components until something activates it.
    /// </summary>
    static GameObject Obj(string nombre, GameObject padre = null, bool activo = true, string etiqueta = null)
    {
        GameObject o = new GameObject(nombre);
        if (padre != null) o.transform.SetParent(padre.transform);
        o.SetActive(activo);
        if (etiqueta != null) o.tag = etiqueta;
        return o;
    }

    /// <summary>
    /// On an active object, AddComponent runs the component's Awake immediately, before the caller
    /// assigns any fields. Fields set after this returns are visible from Start onward, but not in
    /// Awake.
    /// </summary>
    static T Comp<T>(string nombre, GameObject padre = null, bool activo = true) where T : Component, new()
    {
        return Obj(nombre, padre, activo).AddComponent<T>();
    }

    /// <summary>
    /// The text goes on a new child of padre and is empty unless given.
    /// </summary>
    static Text Texto(string nombre, GameObject padre, string texto = "")
    {
        Text t = Comp<Text>(nombre, padre);
        t.text = texto;
        return t;
    }

    /// <summary>
    /// A blank 1×1 sprite with its pivot at the bottom-left corner and 100 pixels per unit. Only
    /// the texture carries the name.
    /// </summary>
    static Sprite Arte(string nombre)
    {
        Texture2D textura = new Texture2D(1, 1);
        textura.name = nombre;
        return Sprite.Create(textura, new Rect(0, 0, 1, 1), Vector2.zero, 100);
    }

    /// <summary>
    /// Artes("cocina", 14) yields sprites on textures named cocina0 through cocina13.
    /// </summary>
    static Sprite[] Artes(string prefijo, int cantidad)
    {
        return Enumerable.Range(0, cantidad).Select(i => Arte(prefijo + i)).ToArray();
    }

    /// <summary>
    /// Lista("Tip", 3) yields "Tip 0", "Tip 1" and "Tip 2".
    /// </summary>
    static string[] Lista(string prefijo, int cantidad)
    {
        return Enumerable.Range(0, cantidad).Select(i => prefijo + " " + i).ToArray();
    }

    static Oyente Al(string metodo, Action accion) { return new Oyente { Metodo = metodo, Accion = accion }; }

    /// <summary>
    /// Registering a button again under the same object replaces its earlier list. Listeners keep
    /// their argument order. The GameObject is returned, so callers fetch the Button themselves.
    /// </summary>
    static GameObject Boton(string nombre, GameObject padre, params Oyente[] oyentes)
    {
        GameObject o = Comp<Button>(nombre, padre).gameObject;
        Botones[o] = oyentes.ToList();
        return o;
    }

    /// <summary>
    /// Adds the collider on the component's own object and returns the same component, so the call
    /// can wrap a Comp call.
    /// </summary>
    static T Collider<T>(T componente) where T : Component
    {
        componente.gameObject.AddComponent<Collider2D>();
        return componente;
    }

    /// <summary>
    /// The loader stays inactive and only holds the scene name. Callers store its GameObject as
    /// their loading panel.
    /// </summary>
    static Londing Carga(string nombre, string nivel)
    {
        Londing carga = Comp<Londing>(nombre, null, false);
        carga.levelToLoad = nivel;
        return carga;
    }

    /// <summary>
    /// The sprite renderer sits on the banner object itself; the Image and the inactive GameBanner
    /// are its children. Only Login and Mapa call this.
    /// </summary>
    static void Banner()
    {
        PublicidadScript banner = Comp<PublicidadScript>("BannerSuperior");
        banner._spriterenderer = banner.gameObject.AddComponent<SpriteRenderer>();
        banner.Banner = Comp<Image>("ImagenBanner", banner.gameObject);
        banner.GameBanner = Obj("GameBanner", banner.gameObject, false);
    }

    // Lo que el motor anfitrión mantiene de escena en escena; cada uno borra sus copias al despertar.
    static void Permanentes()
    {
        // The toast and alert panels start inactive, with their labels inside them.
        IOSNative avisos = Comp<IOSNative>("IOSNative");
        avisos.Toast = Obj("Toast", avisos.gameObject, false);
        avisos.lbl_toast = Texto("TextoToast", avisos.Toast);
        avisos.Alert = Obj("Alerta", avisos.gameObject, false);
        avisos.lbl_alert = Texto("TextoAlerta", avisos.Alert);
        // Its object is active, so Awake runs here. The first build sets DataManager.instance and
        // fills fresh data; a later Login build makes a copy that destroys itself.
        Comp<DataManager>("DataManager");
        AdInterval intervalo = Comp<AdInterval>("AdInterval");
        // Both banner loaders start inactive under their owners; IntercalerADS also gets an active
        // ADs child.
        intervalo.SolreniaAds = Comp<BannerLoader>("BannerAdInterval", intervalo.gameObject, false);
        IntercalerADS intercalado = Comp<IntercalerADS>("IntercalerADS");
        intercalado.SolreniaAds = Comp<BannerLoader>("BannerIntercaler", intercalado.gameObject, false);
        intercalado.adMob = Comp<ADs>("BannerAdMob", intercalado.gameObject);
    }

    /// <summary>
    /// Only this builder creates the DataManager. The kitchen reads DataManager.instance.datos
    /// outside the demo, so it expects a Login build to have run earlier.
    /// </summary>
    static void Login()
    {
        Permanentes();
        Comp<StartAppBackPlugin>("StartApp");
        Comp<FB_Unity>("FB");
        Comp<destroller>("Logo");
        Banner();
        GetLocation ubicacion = Comp<GetLocation>("Ubicacion");
        ubicacion.status = Texto("EstadoUbicacion", ubicacion.gameObject);
        ubicacion.location = Texto("TextoUbicacion", ubicacion.gameObject);

        // Idioma del menú y panel de idioma del inicio de sesión.
        GameObject menu = Obj("Menu");
        // textos and each translation array are matched by index: six entries per language, in
        // menu order. BTNIDOMA lists the language buttons in the order Spanish, English,
        // Portuguese, French.
        ManagerIdiomaScript idioma = Comp<ManagerIdiomaScript>("Idioma");
        idioma.textos = new[] { "TextoJugar", "TextoSalir", "TextoConfiguracion", "TextoCreditos", "TextoTienda", "TextoTutorial" }
            .Select(n => Texto(n, menu)).ToArray();
        idioma.traduccionEspañol = new[] { "Jugar", "Salir", "Configuración", "Créditos", "Tienda", "Tutorial" };
        idioma.traduccionIngles = new[] { "Play", "Exit", "Settings", "Credits", "Shop", "Tutorial" };
        idioma.traduccionPortuges = new[] { "Jogar", "Sair", "Configurações", "Créditos", "Loja", "Tutorial" };
        idioma.traduccionFrances = new[] { "Jouer", "Quitter", "Paramètres", "Crédits", "Boutique", "Tutoriel" };
        idioma.BTNIDOMA = new[] { "BotonEspañol", "BotonIngles", "BotonPortugues", "BotonFrances" }.Select(n => Comp<Image>(n, idioma.gameObject)).ToArray();
        // Active buttons are drawn in full white and inactive ones in half grey.
        idioma.Activo = new Color(1, 1, 1, 1);
        idioma.Inactivo = new Color(0.5f, 0.5f, 0.5f, 1);
        idioma.ON = true;

        GameObject panelLogin = Obj("PanelLogin");
        SeleccionIdiomas seleccion = Comp<SeleccionIdiomas>("SeleccionIdiomas");
        seleccion.panelIdioma = Obj("PanelIdioma");
        // The three login texts line up by index with each translation array.
        seleccion.textos = new[] { "TituloLogin", "EtiquetaUsuario", "EtiquetaContraseña" }.Select(n => Texto(n, panelLogin)).ToArray();
        seleccion.traduccionEspañol = new[] { "Iniciar sesión", "Usuario", "Contraseña" };
        seleccion.traduccionIngles = new[] { "Log in", "User", "Password" };
        seleccion.traduccionPortuges = new[] { "Entrar", "Usuário", "Senha" };

        // Inicio de sesión y registro.
        GameObject conexion = Obj("PanelConexion");
        Comp<InputField>("CampoInvitado", conexion);
        LoginUnity login = Comp<LoginUnity>("Login");
        login.m_UserInput = Comp<InputField>("CampoUsuario", panelLogin);
        login.m_PassInput = Comp<InputField>("CampoContraseña", panelLogin);
        login.panel_Login = panelLogin;
        login.panel_conexion = conexion;
        // The timer's object is inactive, so its Awake, which registers the single instance and
        // keeps it across scenes, waits until the object is activated. The same object is handed
        // to CloudMethods below.
        login.tiempo = Comp<Cronometro>("Tiempo", null, false).gameObject;
        // Stays inactive, like the timer, until something activates it.
        login.inactivity = Comp<InactivityManager>("Inactividad", null, false).gameObject;
        login.panelcerrar = Obj("PanelCerrar", null, false);
        login.txt_version = Texto("TextoVersion", null);

        CloudMethods nube = Comp<CloudMethods>("Cloud");
        GameObject registro = Obj("PanelRegistro", null, false);
        // These registration fields, the dropdown and the toggle are not assigned to any field
        // here; only their names and parent identify them.
        foreach (string campo in new[] { "CampoRegUsuario", "CampoRegContraseña", "CampoNombre", "CampoApellido", "CampoRegCorreo", "CampoConfirmarCorreo", "CampoTelefono", "CampoRegSponsor" })
            Comp<InputField>(campo, registro);
        Comp<Dropdown>("Pais", registro);
        Comp<Toggle>("Terminos", registro);
        nube.panelSponsor = Obj("PanelSponsor", null, false);
        Comp<InputField>("CampoSponsor", nube.panelSponsor);
        nube.panelCorreo = Obj("PanelCorreo", null, false);
        // The single listener shows the email panel after the sponsor panel's OK.
        nube.btnOkSponsor = Boton("BotonOkSponsor", nube.panelSponsor, Al("SetActive", () => nube.panelCorreo.SetActive(true))).GetComponent<Button>();
        Comp<InputField>("CampoCorreo", nube.panelCorreo);
        nube.btnOkMail = Comp<Button>("BotonOkCorreo", nube.panelCorreo);
        nube.toolTipEmailInvalido = Obj("TooltipCorreo", null, false);
        Texto("TextoTooltipCorreo", nube.toolTipEmailInvalido);
        nube.panelCargando = Obj("PanelCargando", null, false);
        nube.cronometro = login.tiempo;

        // Menú principal y sonido.
        BotonesScript_Start botones = menu.AddComponent<BotonesScript_Start>();
        // The menu component shares the Menu object that holds the translated texts.
        botones.interuptorDEMO = Demo;
        // Its loader is inactive and set to open the map.
        botones.PanelLonding = Carga("PanelCargandoMapa", "Level-Mapa").gameObject;
        botones.CondicionalSalir = Obj("PanelSalir", null, false);
        botones.CondicionalJuegoNuevo = Obj("PanelJuegoNuevo", null, false);
        botones.panelConfiguracion = Obj("PanelConfiguracion", null, false);
        botones.BarraMusic = Comp<Slider>("BarraMusica", botones.panelConfiguracion);
        botones.BarraFx = Comp<Slider>("BarraEfectos", botones.panelConfiguracion);
        botones.panelcreditos = Obj("PanelCreditos", null, false);
        // The credits text gets a Creditos component with vel set to 40.
        Texto("TextoCreditos", botones.panelcreditos, "Créditos").gameObject.AddComponent<Creditos>().vel = 40;
        botones.MusicaFondo = Comp<AudioSource>("MusicaFondo", menu);
        botones.BotonSplash = Comp<AudioSource>("SonidoSplash", menu);
        botones.BotonesNormales = Comp<AudioSource>("SonidoBoton", menu);
        botones.txt_box_nombre = Comp<InputField>("CampoNombreJugador", menu);
        // The same close panel object is shared with LoginUnity.
        botones.panelcerrar = login.panelcerrar;
        // The sound manager is given the same music source, effects source and sliders as the
        // menu.
        SoundManager sonido = Comp<SoundManager>("Sonido");
        sonido.Musicas = botones.MusicaFondo;
        sonido.SonidosEfectos = botones.BotonesNormales;
        sonido.BarraMusica = botones.BarraMusic;
        sonido.BarrFx = botones.BarraFx;
    }

    /// <summary>
    /// Builds only the banner, not the persistent objects, so the ones from the login scene are the
    /// ones in use.
    /// </summary>
    static void Mapa()
    {
        Banner();
        MapaScript mapa = Comp<MapaScript>("Mapa");
        mapa.PanelLonding = Carga("PanelCargandoMenu", "Level-Login").gameObject;
        mapa.PanelLodingLevel = Comp<LondingLevel>("PanelCargandoNivel", null, false).gameObject;
        mapa.PESTAÑA = Comp<Animator>("PestañaMenu");
        mapa.INFORMACION = Comp<Animator>("PestañaInformacion");
        // Eight goals, one for each level 2 to 9, matching the eight loop slots below.
        mapa.MetaDelMes = new[] { 100, 250, 500, 1000, 2000, 3500, 5000, 8000 };
        // Level 1 goes through the intro scene, whose video then opens Level-1.
        Boton("Nivel1", null, Al("Btn_level", () => mapa.Btn_level("Level-Intro")));
        Boton("NivelTienda", null, Al("Btn_level", () => mapa.Btn_level("Level-Tienda")));
        // The loop writes into mapa.Botones, TextMeta and CheckLevel by index, so MapaScript must
        // already provide at least eight slots in each.
        for (int i = 0; i < 8; i++)
        {
            // The loop variable i is shared across iterations, so each lambda captures its own
            // copy of the level name. For i = 0 that name is Level-2, and for i = 7 it is Level-9.
            string nivel = "Level-" + (i + 2);
            mapa.Botones[i] = Boton("Nivel" + (i + 2), null, Al("Btn_level", () => mapa.Btn_level(nivel))).GetComponent<Button>();
            mapa.TextMeta[i] = Texto("MetaNivel" + (i + 2), null);
            mapa.CheckLevel[i] = Comp<Toggle>("CheckNivel" + (i + 2));
        }

        mapa.PanelPersonaje = Obj("PanelPersonaje", null, false);
        PersonajesScript personajes = mapa.PanelPersonaje.AddComponent<PersonajesScript>();
        // The character order is cook, then female cook. Of the six title and description entries,
        // only the first two have text.
        personajes.Personajes = new[] { Obj("Cocinero", mapa.PanelPersonaje, false), Obj("Cocinera", mapa.PanelPersonaje, false) };
        personajes.panelConfirmacion = Obj("PanelConfirmacion", null, false);
        personajes.Titulo = Texto("TituloPersonaje", personajes.panelConfirmacion);
        personajes.Descripcion = Texto("DescripcionPersonaje", personajes.panelConfirmacion);
        personajes.TextoTitulo = new[] { "El cocinero", "La cocinera", "", "", "", "" };
        personajes.TextoDescripcion = new[] { "Él cocina en la pizzería", "Ella cocina en la pizzería", "", "", "", "" };

        mapa.PanelTutorial = Obj("PanelTutorial", null, false);
        TutorialScript tutorial = mapa.PanelTutorial.AddComponent<TutorialScript>();
        // Three panels, each with an image and a text. The images and texts lists are filled
        // separately: five images and fifteen texts per gender and language.
        for (int i = 0; i < 3; i++)
        {
            GameObject paso = Obj("PasoTutorial" + i, mapa.PanelTutorial, false);
            tutorial.PanelesTutorial.Add(paso);
            tutorial.TTutorial.Add(Comp<Image>("ImagenTutorial" + i, paso));
            tutorial.TextTutorial.Add(Texto("TextoTutorial" + i, paso));
        }
        tutorial.ImagenesTutorial.AddRange(Artes("tutorial", 5));
        tutorial.Texto.AddRange(Lista("Paso (él)", 15));
        tutorial.TextoING.AddRange(Lista("Step (he)", 15));
        tutorial.Texto2.AddRange(Lista("Paso (ella)", 15));
        tutorial.Texto2ING.AddRange(Lista("Step (she)", 15));
    }

    static void Tienda()
    {
        InventarioScript inventario = Comp<InventarioScript>("Inventario");
        GameObject o = inventario.gameObject;
        inventario.Panel_Compra = Obj("PanelCompra", null, false);
        inventario.text_nombre_prodcuto = Texto("NombreProducto", inventario.Panel_Compra);
        inventario.Texto_Cantidad = Texto("CantidadProducto", inventario.Panel_Compra);
        inventario.TextoPrecio = Texto("PrecioProducto", inventario.Panel_Compra);
        inventario.PanelConfirmacion = Obj("PanelConfirmarCompra", null, false);
        inventario.TextoCantPagar = Texto("CantidadPagar", inventario.PanelConfirmacion);
        inventario.NombrePagar = Texto("NombrePagar", inventario.PanelConfirmacion);
        inventario.TextoGanancias = Texto("Ganancias", o);
        inventario.Londing = Carga("PanelCargandoMapa", "Level-Mapa").gameObject;
        // Twelve prices aligned with Ingredientes: Queso at index 0 costs 2, and Pimenton at index
        // 8 costs 1.5.
        inventario.Precios_Ingredientes = new[] { 2f, 3f, 3f, 3f, 3f, 3f, 2f, 2f, 1.5f, 1f, 2f, 1f };
        inventario.NombrePorductosEspañol = Ingredientes;
        inventario.NombrePorductosIngles = Ingredients;
        for (int i = 0; i < 12; i++)
        {
            // A per-iteration copy for the lambdas. For Jamon (i = 1), OpenCompra receives data
            // slot 9 and AsignarId receives 1, and they run in that order.
            int indice = i;
            Boton("Comprar" + Ingredientes[i], o,
                Al("OpenCompra", () => inventario.OpenCompra(indice + 8)), Al("AsignarId", () => inventario.AsignarId(indice)));
            // Each stock object carries the IngredientesPizza tag, points at the same data slot as
            // its buy button, and has three fill sprites: full, half and empty.
            GameObject stock = Obj("Stock" + Ingredientes[i], o, true, "IngredientesPizza");
            IngredienteTienda tienda = stock.AddComponent<IngredienteTienda>();
            tienda.ID_Datos = i + 8;
            tienda.TextoCantIngrediente = stock.AddComponent<Text>();
            tienda.SpriteIngrediente = Comp<Image>("Relleno" + Ingredientes[i], stock);
            tienda.ImagenesCantIngredientes = new[] { Arte("lleno"), Arte("medio"), Arte("vacio") };
        }
        string[] bebidas = { "Agua", "Gaseosa", "Jugo" };
        // The drinks use data slots 5 to 7 in the order water, soda, juice.
        for (int i = 0; i < 3; i++)
        {
            BebidasTienda bebida = Comp<BebidasTienda>("Stock" + bebidas[i], o);
            bebida.ID_Datos = i + 5;
            bebida.TextoCantBebidad = bebida.gameObject.AddComponent<Text>();
        }

        inventario.panel_bebidas = Obj("PanelBebidas", null, false);
        // The drinks panel lists four entries with the combo last. The titles, contents, prices
        // and images all share that index order.
        TiendaScript bebidasTienda = inventario.panel_bebidas.AddComponent<TiendaScript>();
        bebidasTienda.TituloAsset = Texto("TituloBebida", inventario.panel_bebidas);
        bebidasTienda.ContenidoAsset = Texto("ContenidoBebida", inventario.panel_bebidas);
        bebidasTienda.precio_bebida = Texto("PrecioBebida", inventario.panel_bebidas);
        bebidasTienda.BaseImagen = Comp<Image>("ImagenBebida", inventario.panel_bebidas);
        bebidasTienda.Titulos = new[] { "Agua", "Gaseosa", "Jugo", "Combo" };
        bebidasTienda.TitulosING = new[] { "Water", "Soda", "Juice", "Combo" };
        bebidasTienda.ContenidosEspañol = new[] { "10 aguas", "10 gaseosas", "10 jugos", "10 de cada una" };
        bebidasTienda.ContenidosIngles = new[] { "10 waters", "10 sodas", "10 juices", "10 of each" };
        bebidasTienda.preciobebidas = new[] { 5f, 8f, 7f, 18f };
        bebidasTienda.Imagnes = new[] { Arte("agua"), Arte("gaseosa"), Arte("jugo"), Arte("combo") };
    }

    static void Intro()
    {
        // The intro plays its video and then loads Level-1.
        PlayVideoScript video = Comp<PlayVideoScript>("Video");
        video.nombreVideo = "Intro";
        video.escena = "Level-1";
    }

    static void Cocina()
    {
        // El tutorial y el controlador primero: el controlador abre el tutorial en su Start.
        TutorialInteractivo tutorial = Comp<TutorialInteractivo>("TutorialCocina");
        // Two panels, each with a sprite image and a separate inactive text holder. There are
        // fourteen images and twenty-two texts per gender and language.
        for (int i = 0; i < 2; i++)
        {
            tutorial.PanelesTutorial.Add(Obj("PanelTutorialCocina" + i, tutorial.gameObject, false));
            tutorial.TTutorial.Add(Comp<SpriteRenderer>("ImagenTutorialCocina" + i, tutorial.PanelesTutorial[i]));
            tutorial.ObjetosTextos.Add(Obj("TextosTutorialCocina" + i, tutorial.gameObject, false));
            tutorial.TextTutorial.Add(Texto("TextoTutorialCocina" + i, tutorial.ObjetosTextos[i]));
        }
        tutorial.ImagenesTutorial.AddRange(Artes("cocina", 14));
        tutorial.Texto.AddRange(Lista("Cocina (él)", 22));
        tutorial.TextoING.AddRange(Lista("Kitchen (he)", 22));
        tutorial.Texto2.AddRange(Lista("Cocina (ella)", 22));
        tutorial.Texto2ING.AddRange(Lista("Kitchen (she)", 22));

        GameController control = Comp<GameController>("GameController");
        control.PESTAÑA = Comp<Animator>("PestañaCocina");
        // The owner message starts inactive. GameController.Update activates it when
        // TemporalPersonaje is set and indexes both text arrays with the same id, so the two
        // arrays must have the same length. Index 1 is the message ClienteScript requests after a
        // wrong order.
        control.Mensajes = Comp<MensajesCocinerosScript>("MensajeDueño", null, false);
        control.Mensajes.TextosHombre = new[] { "Bienvenido", "Ese no era el pedido", "Buen trabajo", "Hay demasiada basura" };
        control.Mensajes.TextosMujer = new[] { "Bienvenida", "Ese no era el pedido", "Buen trabajo", "Hay demasiada basura" };
        control.Mensajes.TextoHombre = Texto("TextoMensajeHombre", control.Mensajes.gameObject);
        control.Mensajes.TextoMujer = Texto("TextoMensajeMujer", control.Mensajes.gameObject);
        // Each press flips BTN_MENU's internal sign, which alternates the two tab animations.
        Boton("BotonPestaña", null, Al("BTN_MENU", control.BTN_MENU));

        // The balloon starts inactive. GameController shows it once Suciedad reaches 30, and the
        // pause button below also shows it.
        GloboPausa globo = Comp<GloboPausa>("GloboPausa", null, false);
        control.GloboPausa = globo.gameObject;
        globo.TextoPausa = Texto("TextoPausa", globo.gameObject);
        globo.TextosEspañol = Lista("Consejo", 3);
        globo.TextosIngles = Lista("Tip", 3);
        globo.imagen_personaje = new[] { Obj("RetratoHombre", globo.gameObject), Obj("RetratoMujer", globo.gameObject) };
        globo.Imagenes = globo.imagen_personaje.Select(r => r.AddComponent<Image>()).ToArray();
        // Sprite order is man happy, man sad, woman happy, woman sad. Imagenes holds one Image per
        // portrait.
        globo.Personajes = new[] { Arte("hombre feliz"), Arte("hombre triste"), Arte("mujer feliz"), Arte("mujer triste") };

        BotonesScript_Start menu = Comp<BotonesScript_Start>("Menu");
        menu.interuptorDEMO = Demo;
        menu.PanelLonding = Carga("PanelCargandoMapa", "Level-Mapa").gameObject;
        menu.panelConfiguracion = Obj("PanelConfiguracion", null, false);
        menu.BarraMusic = Comp<Slider>("BarraMusica", menu.panelConfiguracion);
        menu.BarraFx = Comp<Slider>("BarraEfectos", menu.panelConfiguracion);
        // PlayerPrefs.GetFloat returns 0 for a missing key, so the sliders start at zero until a
        // volume has been saved.
        menu.BarraMusic.value = PlayerPrefs.GetFloat("Musica");
        menu.BarraFx.value = PlayerPrefs.GetFloat("Efectos");
        menu.MusicaFondo = Comp<AudioSource>("MusicaCocina", menu.gameObject);
        // Listeners run in order: Pausa stops time and then shows the balloon; Reanudar resumes
        // time and then hides it.
        Boton("Pausa", null, Al("Tiempo", () => menu.Tiempo(false)), Al("SetActive", () => globo.gameObject.SetActive(true)));
        Boton("Reanudar", globo.gameObject, Al("Tiempo", () => menu.Tiempo(true)), Al("SetActive", () => globo.gameObject.SetActive(false)));
        Boton("Reiniciar", globo.gameObject, Al("btn_reset", menu.btn_reset));

        SoundManagerVariable sonidos = Comp<SoundManagerVariable>("SonidosCocina");
        sonidos.Musica = menu.MusicaFondo;
        sonidos.BotonesNomal = Comp<AudioSource>("SonidoBotonCocina", sonidos.gameObject);
        sonidos.BotonesSalsa = Comp<AudioSource>("SonidoBotonSalsa", sonidos.gameObject);
        // This money sound is the same source assigned to the customer below.
        sonidos.SonidoDinero = Comp<AudioSource>("SonidoDinero", sonidos.gameObject);

        GeneroPersonaje cocinero = Comp<GeneroPersonaje>("Cocinero");
        // The two cook objects are both created active.
        cocinero.Personajes = new[] { Obj("CocineroHombre", cocinero.gameObject), Obj("CocineroMujer", cocinero.gameObject) };

        // La pizza del mostrador, la masa y la salsa.
        GameObject mostrador = Obj("Pizza", null, true, "pizza");
        // The counter pizza is tagged "pizza" and gets a collider.
        PizzaScript pizza = Collider(mostrador.AddComponent<PizzaScript>());
        pizza.AnimacionMasa = mostrador.AddComponent<Animator>();
        pizza.SonidoSalsa = Comp<AudioSource>("SonidoSalsa", mostrador);
        // Fourteen layer names: dough, sauce, then the twelve ingredients. Slot n of a pizza code
        // maps to sprite n, which is how HornoComun.Hornear picks each oven layer; a fifteenth
        // "extra" sprite is appended last.
        string[] capas = new[] { "masa", "salsa" }.Concat(Ingredientes).ToArray();
        pizza.SpritePizzaIngredientes = capas.Select(Arte).Concat(new[] { Arte("extra") }).ToArray();
        pizza.IngredientesPizza = Enumerable.Range(0, 14).Select(i => Comp<SpriteRenderer>("CapaPizza" + i, mostrador)).ToArray();
        DragPizzaScript arrastre = mostrador.AddComponent<DragPizzaScript>();
        arrastre.BASURA = Comp<AudioSource>("SonidoBasura", mostrador);
        arrastre.HONOR = Comp<AudioSource>("SonidoHorno", mostrador);

        MasaScript masa = Comp<MasaScript>("Masa");
        // The dough reuses the pizza's Animator. The dough button then runs tutorial step 1.
        masa.Amazado = pizza.AnimacionMasa;
        Boton("BotonMasa", null, Al("BtnMasa", masa.BtnMasa), Al("FuncionTutorial", () => tutorial.FuncionTutorial(1)));

        DragSalsaScript salsa = Collider(Comp<DragSalsaScript>("Salsa"));
        salsa.tag = "salsa";
        salsa.ImagenCucharon = Comp<SpriteRenderer>("Cucharon", salsa.gameObject);
        salsa.SalsaON = Comp<SpriteRenderer>("SalsaLlena", salsa.gameObject);
        salsa.SalsaOff = Comp<SpriteRenderer>("SalsaVacia", salsa.gameObject);
        salsa.SpritesSalsa = new[] { Arte("cucharon"), Arte("salsa llena"), Arte("salsa vacia") };

        // Each ingredient's ID_Datos matches its stock slot in datos, for example Queso uses 8 and
        // Cebollas uses 19. Its two sprites are the normal one and the held one.
        for (int i = 0; i < 12; i++)
        {
            DragIngredientesScript ingrediente = Collider(Comp<DragIngredientesScript>(Ingredientes[i]));
            ingrediente.ID_Ingredientes = Ingredientes[i];
            ingrediente.ID_Datos = i + 8;
            ingrediente.ImagenIngrediente = ingrediente.gameObject.AddComponent<SpriteRenderer>();
            ingrediente.SpriteIngrediente = new[] { Arte(Ingredientes[i]), Arte(Ingredientes[i] + " en mano") };
            ingrediente.SonidoIngrediente = Comp<AudioSource>("Sonido" + Ingredientes[i], ingrediente.gameObject);
        }

        // Hornos, caja, cliente y basura.
        GameObject horno1 = Horno(Comp<HornoScript>("Horno"), "horno");
        // Horno returns the oven's pizza child, and DragPizzaHorno is added there, which is where
        // HornoScript.Capas looks for it.
        DragPizzaHorno arrastre1 = horno1.AddComponent<DragPizzaHorno>();
        arrastre1.Pizza = Capas(horno1);
        arrastre1.BASURA = Comp<AudioSource>("SonidoBasuraHorno", horno1);
        arrastre1.HONOR = Comp<AudioSource>("SonidoCajaHorno", horno1);
        GameObject horno2 = Horno(Comp<HornoScript2>("Horno2"), "horno2");
        // The second oven needs DragPizzaHorno2, the type HornoScript2.Capas reads.
        DragPizzaHorno2 arrastre2 = horno2.AddComponent<DragPizzaHorno2>();
        arrastre2.Pizza = Capas(horno2);
        arrastre2.BASURA = Comp<AudioSource>("SonidoBasuraHorno2", horno2);
        arrastre2.HONOR = Comp<AudioSource>("SonidoCajaHorno2", horno2);

        // The box is tagged CajaPizza and its PizzaEnCaja starts hidden; CajaScript's Vaciar and
        // Caja_Funcion toggle it.
        CajaScript caja = Collider(Comp<CajaScript>("Caja"));
        caja.tag = "CajaPizza";
        caja.PizzaEnCaja = Obj("PizzaEnCaja", caja.gameObject, false);
        caja.gameObject.AddComponent<DragCajaScripr>().BASURA = Comp<AudioSource>("SonidoBasuraCaja", caja.gameObject);

        ClienteScript cliente = Collider(Comp<ClienteScript>("Cliente"));
        cliente.tag = "cliente";
        cliente.GloboPedido = Obj("GloboPedido", cliente.gameObject, false);
        cliente.TextoPedido = Texto("TextoPedido", cliente.GloboPedido);
        // Fourteen names cover code slots 0 to 13. Index 2, Queso, heads every order text.
        cliente.NombresEspañol = new[] { "Masa", "Salsa" }.Concat(Ingredientes).ToArray();
        cliente.NombresIngles = new[] { "Dough", "Sauce" }.Concat(Ingredients).ToArray();
        cliente.SonidoDinero = sonidos.SonidoDinero;

        // The trash is only a tagged collider and has no script.
        Obj("Basura", null, true, "basura").AddComponent<Collider2D>();
    }

    // El horno con su pizza horneada, la que se arrastra a la caja.
    static GameObject Horno(HornoComun horno, string etiqueta)
    {
        // The tag goes on the oven object. Its pizza child starts inactive, and HornoComun.Hornear
        // activates it when baking ends.
        Collider(horno).tag = etiqueta;
        horno.PizzaHorno = Obj("Pizza" + horno.name, horno.gameObject, false);
        horno.PizzaHorno.AddComponent<Collider2D>();
        return horno.PizzaHorno;
    }

    static SpriteRenderer[] Capas(GameObject pizza)
    {
        // Fourteen renderers named after the pizza object. For the first oven's child
        // "PizzaHorno", they run from CapaPizzaHorno0 to CapaPizzaHorno13, and Hornear draws code
        // slots 0 to 13 onto them.
        return Enumerable.Range(0, 14).Select(i => Comp<SpriteRenderer>("Capa" + pizza.name + i, pizza)).ToArray();
    }
}
