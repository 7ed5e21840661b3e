// El inicio del juego: hace la parte del motor anfitrión. Levanta el sustituto del servidor (salvo que
// PIZZERIA_SERVIDOR ya diga adónde ir), carga las escenas, corre los fotogramas y lee de la entrada
// estándar, una por línea, las órdenes del jugador; tras cada una escribe lo que cambió para él.
//   tap OBJETO MÉTODO [ARGUMENTO]   type OBJETO TEXTO   drag OBJETO DESTINO   key TECLA
//   location LATITUD LONGITUD | location off   wait SEGUNDOS   show
// Con --demo, las escenas se arman como en la versión de demostración.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Programa
{
    /// <summary>
    /// Snapshot taken before each command. It holds the load counter, the console length and, for
    /// every live object, its visible state, active flag and play count. Imprimir compares the
    /// world against it and prints only what changed. It is keyed by GameObject, so objects
    /// destroyed since then remain as keys.
    /// </summary>
    class Foto
    {
        public readonly int cargas = Motor.Cargas;
        public readonly int consola = Motor.Consola.Count;
        public readonly Dictionary<GameObject, string> estados = new Dictionary<GameObject, string>();
        public readonly Dictionary<GameObject, bool> activos = new Dictionary<GameObject, bool>();
        public readonly Dictionary<GameObject, int> sonidos = new Dictionary<GameObject, int>();

        public Foto()
        {
            foreach (GameObject o in Motor.Objetos)
            {
                estados[o] = Estado(o);
                activos[o] = o.activeInHierarchy;
                sonidos[o] = Sonidos(o);
            }
        }
    }

    public static int Main(string[] args)
    {
        // Invariant culture on both lines means float.Parse in "wait" and "location" and every
        // printed number use a dot as decimal separator, whatever the machine's locale.
        CultureInfo.DefaultThreadCurrentCulture = CultureInfo.InvariantCulture;
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Console.OutputEncoding = Encoding.UTF8;
        Escenas.Demo = args.Contains("--demo");
        ServidorJuego servidor = null;
        // The local server starts only when PIZZERIA_SERVIDOR is unset, and its address is then
        // written into that variable. A missing or non-numeric PIZZERIA_PUERTO leaves puerto at 0,
        // which ServidorJuego turns into a free port.
        if (string.IsNullOrEmpty(Environment.GetEnvironmentVariable("PIZZERIA_SERVIDOR")))
        {
            int puerto;
            int.TryParse(Environment.GetEnvironmentVariable("PIZZERIA_PUERTO"), out puerto);
            servidor = new ServidorJuego(puerto);
            Environment.SetEnvironmentVariable("PIZZERIA_SERVIDOR", servidor.Direccion);
        }
        Motor.Escenas = Escenas.Nombres;
        // Subscribed before the first load, so every scene, including the first, is built by
        // Escenas.Construir as it loads.
        SceneManager.sceneLoaded += (escena, modo) => Escenas.Construir(escena.name);

        // The snapshot is taken before anything exists, so the first output lists the whole
        // initial scene as "+" lines.
        Foto antes = new Foto();
        Motor.CargarEscena(Motor.Escenas[0]);
        Motor.EjecutarFotograma();
        Imprimir(antes);
        Console.WriteLine();
        string linea;
        while (!Motor.JuegoCerrado && (linea = Console.ReadLine()) != null)
        {
            string orden = linea.Trim();
            if (orden.Length == 0) continue;
            Console.WriteLine("> " + orden);
            antes = new Foto();
            // Splitting on single spaces means doubled spaces yield empty words. Any exception
            // from a command, such as an unknown object, a bad number or a missing word, is
            // printed as "error:" and reading continues.
            try { Ejecutar(orden.Split(' ')); }
            catch (Exception e) { Console.WriteLine("error: " + e.Message); }
            // Una escena nueva se ve tras su primer fotograma.
            for (int cargas = antes.cargas; cargas != Motor.Cargas && !Motor.JuegoCerrado; )
            {
                // Frames keep running while the previous frame caused another load. For example,
                // if the command loads a scene (Cargas 3 to 4), one frame runs. If that frame's
                // pending load makes it 5, another runs, and the loop stops once a frame leaves
                // Cargas unchanged.
                cargas = Motor.Cargas;
                Motor.EjecutarFotograma();
            }
            Imprimir(antes);
            Console.WriteLine();
        }
        if (Motor.JuegoCerrado) Console.WriteLine("(el juego se cerró)");
        if (servidor != null) servidor.Dispose();
        return 0;
    }

    /// <summary>
    /// Scripts that became active run Start before the player's action touches them. tap, type,
    /// drag and key fall through to one frame after the action, while location, wait, show and
    /// unknown orders return without one.
    /// </summary>
    static void Ejecutar(string[] p)
    {
        string resto = string.Join(" ", p.Skip(2));
        Motor.IniciarPendientes();
        switch (p[0])
        {
            // Everything after the method name is rejoined with spaces, so an argument may contain
            // spaces. With only three words the argument is null and a parameterless method is
            // sought.
            case "tap": Tocar(Visible(p[1]), p[2], p.Length > 3 ? string.Join(" ", p.Skip(3)) : null); break;
            case "type": Visible(p[1]).GetComponent<InputField>().text = resto; break;
            case "drag": Arrastrar(Visible(p[1]), Visible(p[2])); break;
            // The key name is matched case-insensitively. An unknown name makes Enum.Parse throw,
            // which is printed as an error.
            case "key": Motor.PulsarTecla((KeyCode)Enum.Parse(typeof(KeyCode), p[1], true)); break;
            case "location":
                Input.location.isEnabledByUser = p[1] != "off";
                if (p[1] != "off") Input.location.lastData = new LocationInfo { latitude = float.Parse(p[1]), longitude = float.Parse(p[2]) };
                return;
            case "wait":
                // Seconds become frames of the fixed step, rounded up. For example, wait 0.05
                // gives 0.05 / 0.02 = 2.5, so 3 frames, and wait 0 runs none.
                int fotogramas = (int)Math.Ceiling(float.Parse(p[1]) / Motor.Paso);
                for (int i = 0; i < fotogramas && !Motor.JuegoCerrado; i++) Motor.EjecutarFotograma();
                return;
            case "show": Mostrar(); return;
            default: Console.WriteLine("orden desconocida: " + p[0]); return;
        }
        Motor.EjecutarFotograma();
    }

    static GameObject Buscar(string nombre, bool soloVisibles)
    {
        // Takes the first live object with that name in Motor.Objetos order, so with duplicate
        // names the earlier one wins. With soloVisibles, inactive objects are skipped.
        GameObject o = Motor.Objetos.FirstOrDefault(x => x.name == nombre && (x.activeInHierarchy || !soloVisibles));
        if (o == null) throw new ArgumentException((soloVisibles ? "no se ve: " : "no existe: ") + nombre);
        return o;
    }

    static GameObject Visible(string nombre) { return Buscar(nombre, true); }

    // Un botón con sus oyentes los llama a todos; si no, el método público de un script del objeto
    // (o del GameObject mismo) con el argumento convertido al tipo de su parámetro.
    static void Tocar(GameObject objeto, string metodo, string argumento)
    {
        List<Escenas.Oyente> oyentes;
        // The listener path is taken only when some registered listener has this method name. All
        // of the button's listeners then run, each inside Proteger, so one failing listener is
        // logged and the rest still run.
        if (Escenas.Botones.TryGetValue(objeto, out oyentes) && oyentes.Any(o => o.Metodo == metodo))
        {
            Button boton = objeto.GetComponent<Button>();
            if (boton != null && !boton.interactable) throw new InvalidOperationException("botón bloqueado: " + objeto.name);
            foreach (Escenas.Oyente o in oyentes) Motor.Proteger(o.Accion, objeto);
            return;
        }
        // The method must take exactly one parameter when an argument was given and none
        // otherwise. Components are searched in order, then the GameObject itself, and the first
        // public method with that name and count is invoked.
        int n = argumento == null ? 0 : 1;
        foreach (object destino in objeto.GetComponents<Component>().Cast<object>().Concat(new object[] { objeto }))
        {
            MethodInfo m = destino.GetType().GetMethods().FirstOrDefault(x => x.Name == metodo && x.GetParameters().Length == n);
            if (m == null) continue;
            object[] args = n == 0 ? null : new[] { Convertir(argumento, m.GetParameters()[0].ParameterType) };
            Motor.Proteger(() => m.Invoke(destino, args), objeto);
            return;
        }
        throw new ArgumentException("no hay " + metodo + " en " + objeto.name);
    }

    /// <summary>
    /// GameObject and Component arguments are looked up by name, including inactive objects. A
    /// Component is null when the object lacks it. Other types go through Convert.ChangeType, so
    /// "3" becomes int 3.
    /// </summary>
    static object Convertir(string valor, Type tipo)
    {
        if (tipo == typeof(string)) return valor;
        if (tipo == typeof(GameObject)) return Buscar(valor, false);
        if (typeof(Component).IsAssignableFrom(tipo)) return Buscar(valor, false).GetComponent(tipo);
        return Convert.ChangeType(valor, tipo, CultureInfo.InvariantCulture);
    }

    static void Arrastrar(GameObject objeto, GameObject destino)
    {
        // The drag is a fixed sequence of messages: press, one drag, a mutual trigger enter with
        // each other's Collider2D (null if absent), release, then mutual exits. OnMouseUp is
        // therefore sent while both still report contact. Handlers that are missing are ignored.
        const SendMessageOptions opcional = SendMessageOptions.DontRequireReceiver;
        Collider2D a = objeto.GetComponent<Collider2D>(), b = destino.GetComponent<Collider2D>();
        objeto.SendMessage("OnMouseDown", null, opcional);
        objeto.SendMessage("OnMouseDrag", null, opcional);
        objeto.SendMessage("OnTriggerEnter2D", b, opcional);
        destino.SendMessage("OnTriggerEnter2D", a, opcional);
        objeto.SendMessage("OnMouseUp", null, opcional);
        objeto.SendMessage("OnTriggerExit2D", b, opcional);
        destino.SendMessage("OnTriggerExit2D", a, opcional);
    }

    // Lo que el jugador ve de un objeto: textos, campos, botones, casillas, barras, imágenes y posición.
    static string Estado(GameObject o)
    {
        List<string> partes = new List<string>();
        // Each component adds at most one part through the else-if chain. A Button shows only when
        // blocked, and an Image or SpriteRenderer only with a sprite. For example, a Text "Hola"
        // plus a blocked Button gives "\"Hola\" (bloqueado)", and an object with nothing to show
        // at the origin gives "".
        foreach (Component c in o.GetComponents<Component>())
        {
            if (c is Text) partes.Add("\"" + ((Text)c).text + "\"");
            else if (c is InputField) partes.Add("[" + ((InputField)c).text + "]");
            else if (c is Button && !((Button)c).interactable) partes.Add("(bloqueado)");
            else if (c is Toggle) partes.Add(((Toggle)c).isOn ? "(sí)" : "(no)");
            else if (c is Slider) partes.Add("=" + ((Slider)c).value);
            else if (c is Dropdown) partes.Add("=" + ((Dropdown)c).value);
            else if (c is Image && ((Image)c).sprite != null) partes.Add("<" + ((Image)c).sprite.name + ">");
            else if (c is SpriteRenderer && ((SpriteRenderer)c).sprite != null) partes.Add("<" + ((SpriteRenderer)c).sprite.name + ">");
            else if (c is Animator && c.ToString() != "") partes.Add("{" + c + "}");
        }
        // Position is shown only when x or y is nonzero, so z alone never appears.
        if (o.transform.position.x != 0 || o.transform.position.y != 0) partes.Add("@" + o.transform.position);
        return string.Join(" ", partes);
    }

    /// <summary>
    /// Play counts summed over all AudioSources. Imprimir prints a note line when the sum grew
    /// since the snapshot.
    /// </summary>
    static int Sonidos(GameObject o) { return o.GetComponents<AudioSource>().Sum(a => a.reproducciones); }

    /// <summary>
    /// Used so that deactivating a parent prints "-" for the parent only, not for each child that
    /// went dark with it.
    /// </summary>
    static bool PadreVisible(GameObject o) { return o.transform.parent == null || o.transform.parent.gameObject.activeInHierarchy; }

    static void Imprimir(Foto antes)
    {
        // After a load, the "escena:" line announces the change, and the loop below prints the new
        // scene's objects as new.
        bool cargada = Motor.Cargas != antes.cargas;
        if (cargada) Console.WriteLine("escena: " + SceneManager.GetActiveScene().name);
        foreach (GameObject o in Motor.Objetos)
        {
            bool activo;
            string estado = Estado(o);
            string linea = (o.name + " " + estado).Trim();
            if (!antes.activos.TryGetValue(o, out activo))
            {
                // An object absent from the snapshot is shown only if active and either has
                // visible state or is a root, which keeps empty layout children out of the output.
                if (o.activeInHierarchy && (estado != "" || o.transform.parent == null)) Console.WriteLine("+ " + linea);
                continue;
            }
            bool padreActivo;
            // True when the parent was missing from the snapshot or was inactive in it. A child
            // without state is then covered by its parent's own "+" line.
            bool padreNuevo = o.transform.parent != null
                && !(antes.activos.TryGetValue(o.transform.parent.gameObject, out padreActivo) && padreActivo);
            if (o.activeInHierarchy && !activo && (estado != "" || !padreNuevo)) Console.WriteLine("+ " + linea);
            else if (!o.activeInHierarchy && activo && PadreVisible(o)) Console.WriteLine("- " + o.name);
            else if (o.activeInHierarchy && activo && estado != antes.estados[o]) Console.WriteLine("~ " + linea);
            // Checked independently of the activity branches, so an object can print both a change
            // line and a sound line.
            if (Sonidos(o) > antes.sonidos[o]) Console.WriteLine("♪ " + o.name);
        }
        // Snapshot keys that now compare equal to null were destroyed, and those that were active
        // print "-". This is skipped after a load because the whole scene was replaced.
        if (!cargada)
            foreach (GameObject o in antes.activos.Keys.Where(o => o == null && antes.activos[o]))
                Console.WriteLine("- " + o.name);
        // Only console lines added since the snapshot are printed.
        foreach (string l in Motor.Consola.Skip(antes.consola)) Console.WriteLine("consola: " + l);
    }

    static void Mostrar()
    {
        Console.WriteLine("escena: " + SceneManager.GetActiveScene().name);
        // Prints the tree from active roots, indenting two more spaces per level. Listar stops at
        // an inactive object, so its whole subtree is omitted.
        foreach (GameObject o in Motor.Objetos.Where(x => x.transform.parent == null)) Listar(o, "  ");
        Console.WriteLine("datos: " + string.Join(",", DataManager.instance.datos));
        Console.WriteLine("ganancias: " + DataManager.PuntajeMaximoMiembro);
    }

    static void Listar(GameObject o, string sangria)
    {
        if (!o.activeInHierarchy) return;
        Console.WriteLine((sangria + o.name + " " + Estado(o)).TrimEnd());
        for (int i = 0; i < o.transform.childCount; i++) Listar(o.transform.GetChild(i).gameObject, sangria + "  ");
    }
}
