// Sustituto del motor Unity (no es Unity): Object, GameObject, Component, Transform y MonoBehaviour.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Object
    {
        internal bool destruido;
        string nombre = "";

        public virtual string name { get { return nombre; } set { nombre = value; } }

        static bool Nulo(Object o) { return ReferenceEquals(o, null) || o.destruido; }

        public static bool operator ==(Object a, Object b)
        {
            if (Nulo(a) || Nulo(b)) return Nulo(a) && Nulo(b);
            return ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object o) { return this == (o as Object); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Motor.Destruir(obj, 0f); }
        public static void Destroy(Object obj, float t) { Motor.Destruir(obj, t); }

        public static void DontDestroyOnLoad(Object obj)
        {
            // Unlike Unity, which accepts only root objects here, this stub climbs to the root and
            // marks that root as permanent.
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            while (go.transform.parent != null) go = go.transform.parent.gameObject;
            go.permanente = true;
        }

        public static T FindObjectOfType<T>() where T : Object
        {
            foreach (GameObject o in Motor.Objetos.Where(x => x.activeInHierarchy).ToList())
                foreach (Component c in o.componentes)
                    if (c is T t && !c.destruido) return t;
            return null;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> componentes = new List<Component>();
        internal bool activo = true, permanente;
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            componentes.Add(new Transform { go = this });
            Motor.objetos.Add(this);
        }

        public Transform transform { get { return (Transform)componentes[0]; } }
        public bool activeSelf { get { return activo; } }
        public bool activeInHierarchy { get { return activo && !destruido && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public void SetActive(bool valor)
        {
            if (activo == valor) return;
            bool antes = activeInHierarchy;
            activo = valor;
            if (antes != activeInHierarchy) Motor.CambioActivo(this);
        }

        internal IEnumerable<GameObject> ConHijos()
        {
            yield return this;
            foreach (Transform h in transform.hijos.ToArray())
                foreach (GameObject o in h.gameObject.ConHijos()) yield return o;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.go = this;
            componentes.Add(c);
            Motor.Serializar(c);
            Motor.Agregado(c);
            return c;
        }

        public T[] GetComponents<T>() where T : class { return componentes.OfType<T>().ToArray(); }

        public T GetComponent<T>() where T : class
        {
            return componentes.FirstOrDefault(c => c is T) as T;
        }

        public Component GetComponent(Type tipo) { return componentes.FirstOrDefault(c => tipo.IsInstanceOfType(c)); }

        public T GetComponentInChildren<T>() where T : class { return GetComponentInChildren<T>(false); }

        public T GetComponentInChildren<T>(bool includeInactive) where T : class
        {
            foreach (GameObject o in ConHijos())
                if (includeInactive || o.activeInHierarchy)
                {
                    T c = o.GetComponent<T>();
                    if (c != null) return c;
                }
            return null;
        }

        public bool CompareTag(string etiqueta) { return tag == etiqueta; }

        public void SendMessage(string metodo) { SendMessage(metodo, null, SendMessageOptions.RequireReceiver); }
        public void SendMessage(string metodo, object valor) { SendMessage(metodo, valor, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string metodo, object valor, SendMessageOptions opciones)
        {
            bool recibido = false;
            foreach (Component c in componentes.ToArray())
            {
                if (!(c is MonoBehaviour)) continue;
                MethodInfo m = Motor.BuscarMetodo(c.GetType(), metodo, 1);
                object[] args = new[] { valor };
                if (m == null) { m = Motor.BuscarMetodo(c.GetType(), metodo, 0); args = null; }
                if (m == null) continue;
                recibido = true;
                Motor.Proteger(() => m.Invoke(c, args), c);
            }
            if (!recibido && opciones == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + metodo + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal GameObject go;
        internal bool despierto, habilitado, iniciado;

        public GameObject gameObject { get { return go; } }
        public Transform transform { get { return go.transform; } }
        public override string name { get { return go != null ? go.name : ""; } set { go.name = value; } }
        public string tag { get { return go.tag; } set { go.tag = value; } }
        public bool CompareTag(string etiqueta) { return go.CompareTag(etiqueta); }
        public T GetComponent<T>() where T : class { return go.GetComponent<T>(); }
        public T GetComponentInChildren<T>() where T : class { return go.GetComponentInChildren<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive) where T : class { return go.GetComponentInChildren<T>(includeInactive); }
        public void SendMessage(string metodo) { go.SendMessage(metodo); }
        public void SendMessage(string metodo, object valor) { go.SendMessage(metodo, valor); }
    }

    /// <summary>
    /// This stub keeps only a world position, with no rotation, scale or local position, unlike
    /// Unity's Transform.
    /// </summary>
    public class Transform : Component
    {
        Transform padre;
        internal readonly List<Transform> hijos = new List<Transform>();
        public Vector3 position;

        public Transform parent
        {
            get { return padre; }
            set { SetParent(value); }
        }

        public void SetParent(Transform nuevo)
        {
            bool antes = gameObject.activeInHierarchy;
            if (padre != null) padre.hijos.Remove(this);
            padre = nuevo;
            if (padre != null) padre.hijos.Add(this);
            if (antes != gameObject.activeInHierarchy) Motor.CambioActivo(gameObject);
        }

        public int childCount { get { return hijos.Count; } }
        public Transform GetChild(int indice) { return hijos[indice]; }

        public void Translate(Vector3 desplazamiento) { position = position + desplazamiento; }
    }

    public class Behaviour : Component
    {
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// Unity refuses to start a coroutine on an inactive GameObject; this stub has no such
        /// check, and it runs the routine to its first yield at once.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator rutina)
        {
            Corrutina r = new Corrutina(this, rutina);
            Coroutine c = new Coroutine { corrutina = r };
            Motor.corrutinas.Add(r);
            r.Avanzar();
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Corrutina r in Motor.corrutinas.ToArray())
                if (r.dueño == this) { r.terminada = true; Motor.corrutinas.Remove(r); }
        }

        public static void print(object mensaje) { Debug.Log(mensaje); }
    }

    public class YieldInstruction { }

    public sealed class Coroutine : YieldInstruction { internal Corrutina corrutina; }

    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float segundos, hasta;
        public WaitForSeconds(float seconds) { segundos = seconds; }
    }

    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }
}
