// Sustituto del motor Unity (no es Unity): objetos, componentes, ciclo de vida, fotogramas,
// corrutinas, escenas y consola, solo en lo que los scripts de src/ y el inicio usan. No dibuja nada.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Motor
    {
        public const float Paso = 0.02f;
        public static int Fotograma, Cargas;
        public static readonly List<string> Consola = new List<string>();
        public static bool JuegoCerrado;
        public static string[] Escenas = new string[0];

        internal static readonly List<GameObject> objetos = new List<GameObject>();
        internal static readonly List<Corrutina> corrutinas = new List<Corrutina>();
        internal static readonly List<WWW> peticiones = new List<WWW>();
        static readonly List<KeyValuePair<Object, float>> porDestruir = new List<KeyValuePair<Object, float>>();
        static readonly List<Component> porDespertar = new List<Component>();
        internal static bool construyendo;
        static string escenaPendiente;
        static AsyncOperation operacionPendiente;
        internal static KeyCode teclaAbajo = KeyCode.None, teclaArriba = KeyCode.None;

        public static IEnumerable<GameObject> Objetos { get { return objetos.Where(o => !o.destruido); } }

        public static void Log(string linea) { Consola.Add(linea); }

        public static void Proteger(Action accion, Object contexto)
        {
            try { accion(); }
            catch (Exception e)
            {
                if (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
                Log("Excepción en " + (contexto != null ? contexto.name : "?") + ": " + e.GetType().Name + ": " + e.Message);
            }
        }

        internal static void Llamar(Component c, string metodo)
        {
            MethodInfo m = BuscarMetodo(c.GetType(), metodo, 0);
            if (m != null) Proteger(() => m.Invoke(c, null), c);
        }

        internal static MethodInfo BuscarMetodo(Type tipo, string nombre, int parametros)
        {
            for (Type t = tipo; t != null && t != typeof(object); t = t.BaseType)
            {
                MethodInfo m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == nombre && x.GetParameters().Length == parametros);
                if (m != null) return m;
            }
            return null;
        }

        // Valores por defecto de un campo serializado, como los deja una escena: "" y listas vacías.
        internal static void Serializar(Component c)
        {
            foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                Type t = f.FieldType;
                object v = f.GetValue(c);
                if (t == typeof(string) && v == null) f.SetValue(c, "");
                else if (t.IsArray && v == null) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                else if (t == typeof(string[])) { string[] a = (string[])v; for (int i = 0; i < a.Length; i++) if (a[i] == null) a[i] = ""; }
                else if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>) && v == null) f.SetValue(c, Activator.CreateInstance(t));
            }
        }

        internal static void Agregado(Component c)
        {
            if (construyendo) porDespertar.Add(c);
            else if (c.gameObject.activeInHierarchy) Despertar(c);
        }

        internal static void Despertar(Component c)
        {
            if (c.despierto || c.destruido) return;
            c.despierto = true;
            Llamar(c, "Awake");
            if (c.gameObject.activeInHierarchy && !c.destruido) { c.habilitado = true; Llamar(c, "OnEnable"); }
        }

        internal static void CambioActivo(GameObject go)
        {
            if (construyendo) return;
            foreach (GameObject o in go.ConHijos())
            {
                foreach (Component c in o.componentes.ToArray())
                {
                    bool ahora = o.activeInHierarchy;
                    if (ahora && !c.despierto) Despertar(c);
                    else if (ahora && !c.habilitado) { c.habilitado = true; Llamar(c, "OnEnable"); }
                    else if (!ahora && c.habilitado) { c.habilitado = false; Llamar(c, "OnDisable"); }
                }
            }
        }

        public static void Construir(Action construccion)
        {
            construyendo = true;
            try { construccion(); }
            finally { construyendo = false; }
            foreach (Component c in porDespertar.ToArray()) if (c.gameObject.activeInHierarchy) Despertar(c);
            porDespertar.Clear();
        }

        internal static void Destruir(Object obj, float t)
        {
            if (!ReferenceEquals(obj, null)) porDestruir.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        /// <summary>
        /// Destroying runs OnDisable on enabled components but never calls OnDestroy, unlike Unity,
        /// which calls OnDestroy on each component of the destroyed object and its children.
        /// </summary>
        internal static void DestruirYa(Object obj)
        {
            if (obj.destruido) return;
            GameObject go = obj as GameObject;
            if (go != null)
            {
                if (go.activeInHierarchy) { go.activo = false; CambioActivo(go); }
                foreach (GameObject o in go.ConHijos()) { o.destruido = true; foreach (Component c in o.componentes) c.destruido = true; }
                if (go.transform.parent != null) go.transform.parent.hijos.Remove(go.transform);
            }
            else
            {
                Component c = (Component)obj;
                if (c.habilitado) { c.habilitado = false; Llamar(c, "OnDisable"); }
                c.destruido = true;
                c.gameObject.componentes.Remove(c);
            }
        }

        public static void PulsarTecla(KeyCode tecla) { teclaAbajo = tecla; teclaArriba = tecla; }

        internal static void PedirEscena(string nombre, AsyncOperation op) { escenaPendiente = nombre; operacionPendiente = op; }

        internal static string NombreEscena(int indice) { return Escenas[indice]; }

        public static void CargarEscena(string nombre)
        {
            foreach (GameObject o in objetos.ToArray())
                if (!o.destruido && o.transform.parent == null && !o.permanente) DestruirYa(o);
            objetos.RemoveAll(o => o.destruido);
            SceneManager.activa = new Scene(nombre);
            Cargas++;
            Construir(() => SceneManager.AvisarCarga());
        }

        // Start de los scripts activos que aún no lo tuvieron, como al comienzo de un fotograma; el
        // inicio lo llama también antes de entregar la entrada del jugador. Devuelve los activos.
        public static List<Component> IniciarPendientes()
        {
            List<Component> activos = objetos.Where(o => !o.destruido && o.activeInHierarchy)
                .SelectMany(o => o.componentes).Where(c => c is MonoBehaviour && c.habilitado).ToList();
            foreach (Component c in activos)
                if (!c.iniciado && c.habilitado && !c.destruido) { c.iniciado = true; Llamar(c, "Start"); }
            return activos;
        }

        // Un fotograma: tiempo, peticiones listas, Start, Update, corrutinas, destrucciones y carga de escena.
        public static void EjecutarFotograma()
        {
            Fotograma++;
            // The clock always advances by the fixed Paso, scaled by timeScale for deltaTime,
            // unlike Unity, where deltaTime and unscaledDeltaTime measure the real duration of the
            // previous frame.
            Time.unscaledDeltaTime = Paso;
            Time.deltaTime = Paso * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (WWW w in peticiones.ToArray())
                if (w.fotograma <= Fotograma - 2) { w.Terminar(); peticiones.Remove(w); }

            // This loop gives scripts only Start and Update, unlike Unity, whose frame also calls
            // FixedUpdate and LateUpdate.
            foreach (Component c in IniciarPendientes())
                if (c.habilitado && !c.destruido) Llamar(c, "Update");

            foreach (Corrutina r in corrutinas.ToArray())
            {
                if (r.dueño == null || !r.dueño.gameObject.activeInHierarchy) { corrutinas.Remove(r); continue; }
                if (r.Lista()) r.Avanzar();
            }

            foreach (KeyValuePair<Object, float> d in porDestruir.ToArray())
                if (d.Value <= Time.time) { porDestruir.Remove(d); DestruirYa(d.Key); }
            objetos.RemoveAll(o => o.destruido);

            teclaAbajo = KeyCode.None;
            teclaArriba = KeyCode.None;
            if (escenaPendiente != null)
            {
                string nombre = escenaPendiente;
                AsyncOperation op = operacionPendiente;
                escenaPendiente = null;
                CargarEscena(nombre);
                if (op != null) { op.isDone = true; op.progress = 1f; }
            }
        }
    }

    internal class Corrutina
    {
        internal MonoBehaviour dueño;
        readonly Stack<IEnumerator> pila = new Stack<IEnumerator>();
        object espera;
        int desde;
        internal bool terminada;

        internal Corrutina(MonoBehaviour dueño, IEnumerator rutina) { this.dueño = dueño; pila.Push(rutina); }

        internal bool Lista()
        {
            if (Motor.Fotograma <= desde) return false;
            if (espera == null) return true;
            WaitForSeconds s = espera as WaitForSeconds;
            if (s != null) return Time.time >= s.hasta;
            CustomYieldInstruction w = espera as CustomYieldInstruction;
            if (w != null) return !w.keepWaiting;
            AsyncOperation a = espera as AsyncOperation;
            if (a != null) return a.isDone;
            Coroutine c = espera as Coroutine;
            if (c != null) return c.corrutina.terminada;
            return true;
        }

        internal void Avanzar()
        {
            while (pila.Count > 0)
            {
                IEnumerator actual = pila.Peek();
                bool sigue = false;
                Motor.Proteger(() => sigue = actual.MoveNext(), dueño);
                if (!sigue) { pila.Pop(); continue; }
                object y = actual.Current;
                WaitForSeconds s = y as WaitForSeconds;
                if (s != null) s.hasta = Time.time + s.segundos;
                if (y is IEnumerator) { pila.Push((IEnumerator)y); continue; }
                espera = y;
                desde = Motor.Fotograma;
                return;
            }
            terminada = true;
            Motor.corrutinas.Remove(this);
        }
    }
}
