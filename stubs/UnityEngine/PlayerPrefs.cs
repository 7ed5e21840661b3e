// Sustituto del motor Unity (no es Unity): PlayerPrefs guardadas en un archivo JSON. La variable de
// entorno PIZZERIA_PREFS elige el archivo; sin ella, pizzeria/PlayerPrefs.json en la carpeta del usuario.
using System;
using System.Collections.Generic;
using System.IO;
using Newtonsoft.Json;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        class Datos
        {
            public Dictionary<string, int> enteros = new Dictionary<string, int>();
            public Dictionary<string, float> decimales = new Dictionary<string, float>();
            public Dictionary<string, string> textos = new Dictionary<string, string>();
        }

        static Datos datos;

        public static string Archivo
        {
            get
            {
                string ruta = Environment.GetEnvironmentVariable("PIZZERIA_PREFS");
                return string.IsNullOrEmpty(ruta)
                    ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.UserProfile), ".pizzeria", "PlayerPrefs.json")
                    : ruta;
            }
        }

        static Datos Cargados
        {
            get
            {
                if (datos == null)
                    datos = File.Exists(Archivo) ? JsonConvert.DeserializeObject<Datos>(File.ReadAllText(Archivo)) : new Datos();
                return datos;
            }
        }

        static void Guardar()
        {
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(Archivo)));
            File.WriteAllText(Archivo, JsonConvert.SerializeObject(datos));
        }

        static T Leer<T>(Dictionary<string, T> tabla, string clave, T defecto)
        {
            T valor;
            return tabla.TryGetValue(clave, out valor) ? valor : defecto;
        }

        public static int GetInt(string clave) { return Leer(Cargados.enteros, clave, 0); }
        public static float GetFloat(string clave) { return Leer(Cargados.decimales, clave, 0f); }
        public static string GetString(string clave) { return Leer(Cargados.textos, clave, ""); }
        static void Escribir<T>(Dictionary<string, T> tabla, string clave, T valor)
        {
            T antes;
            if (tabla.TryGetValue(clave, out antes) && Equals(antes, valor)) return;
            tabla[clave] = valor;
            // Every changed value is written to the file at once, where Unity keeps changes in
            // memory until PlayerPrefs.Save or quit; this stub has no Save.
            Guardar();
        }

        public static void SetInt(string clave, int valor) { Escribir(Cargados.enteros, clave, valor); }
        public static void SetFloat(string clave, float valor) { Escribir(Cargados.decimales, clave, valor); }
        public static void SetString(string clave, string valor) { Escribir(Cargados.textos, clave, valor); }
    }
}
