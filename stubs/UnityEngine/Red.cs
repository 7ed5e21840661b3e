// Sustituto del motor Unity (no es Unity): WWW y WWWForm con HTTP real (HttpClient) y JsonUtility
// sobre Newtonsoft.Json. La variable de entorno PIZZERIA_SERVIDOR (p. ej. http://127.0.0.1:5080)
// envía toda petición a ese servidor, conservando la ruta y la consulta.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;

namespace UnityEngine
{
    public class WWWForm
    {
        readonly List<KeyValuePair<string, string>> campos = new List<KeyValuePair<string, string>>();

        public void AddField(string campo, string valor) { campos.Add(new KeyValuePair<string, string>(campo, valor ?? "")); }
        public void AddField(string campo, int valor) { AddField(campo, valor.ToString()); }

        public Dictionary<string, string> headers
        {
            get { return new Dictionary<string, string> { { "Content-Type", "application/x-www-form-urlencoded" } }; }
        }

        public byte[] data
        {
            get
            {
                return Encoding.UTF8.GetBytes(string.Join("&", campos.Select(c => Uri.EscapeDataString(c.Key) + "=" + Uri.EscapeDataString(c.Value))));
            }
        }
    }

    public class WWW : CustomYieldInstruction, IDisposable
    {
        static readonly HttpClient cliente = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        readonly Task<HttpResponseMessage> tarea;
        readonly string direccion;
        internal int fotograma;

        public bool isDone { get; private set; }
        public string error { get; private set; }
        public byte[] bytes { get; private set; }
        public Dictionary<string, string> responseHeaders { get; private set; }
        public string text { get { return bytes == null ? "" : Encoding.UTF8.GetString(bytes); } }
        public override bool keepWaiting { get { return !isDone; } }

        public WWW(string url) : this(url, null, null) { }
        public WWW(string url, WWWForm form) : this(url, form.data, form.headers) { }

        public WWW(string url, byte[] postData, Dictionary<string, string> headers)
        {
            direccion = url;
            HttpRequestMessage peticion = new HttpRequestMessage(postData == null ? HttpMethod.Get : HttpMethod.Post, Destino(url));
            if (postData != null) peticion.Content = new ByteArrayContent(postData);
            if (headers != null)
                foreach (KeyValuePair<string, string> h in headers)
                {
                    if (h.Key == "Content-Type") { if (peticion.Content != null) peticion.Content.Headers.TryAddWithoutValidation(h.Key, h.Value); }
                    else peticion.Headers.TryAddWithoutValidation(h.Key, h.Value);
                }
            responseHeaders = new Dictionary<string, string>();
            fotograma = Motor.Fotograma;
            tarea = cliente.SendAsync(peticion);
            Motor.peticiones.Add(this);
        }

        static string Destino(string url)
        {
            string servidor = Environment.GetEnvironmentVariable("PIZZERIA_SERVIDOR");
            if (string.IsNullOrEmpty(servidor)) return url;
            return servidor.TrimEnd('/') + new Uri(url).PathAndQuery;
        }

        // La respuesta queda lista dos fotogramas después de la petición, como si tardara en llegar.
        internal void Terminar()
        {
            try
            {
                HttpResponseMessage r = tarea.GetAwaiter().GetResult();
                bytes = r.Content.ReadAsByteArrayAsync().GetAwaiter().GetResult();
                foreach (var h in r.Headers.Concat(r.Content.Headers)) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
                if (!r.IsSuccessStatusCode) error = (int)r.StatusCode + " " + r.ReasonPhrase;
            }
            catch (Exception e)
            {
                bytes = new byte[0];
                error = e.GetBaseException().Message;
            }
            isDone = true;
        }

        public Texture2D texture
        {
            get
            {
                // Unlike Unity, which decodes the image into pixels, this stub only reads the PNG
                // width and height from the IHDR header (big-endian, at offsets 16 and 20) and
                // gives an 8×8 texture for anything else.
                bool png = bytes != null && bytes.Length > 24 && bytes[1] == 'P' && bytes[2] == 'N' && bytes[3] == 'G';
                Texture2D textura = png ? new Texture2D(Entero(bytes, 16), Entero(bytes, 20)) : new Texture2D(8, 8);
                textura.name = direccion.Substring(direccion.LastIndexOf('/') + 1);
                return textura;
            }
        }

        /// <summary>
        /// Unity's Dispose aborts a pending request; this stub only disposes a response that has
        /// already arrived.
        /// </summary>
        public void Dispose() { if (tarea.IsCompletedSuccessfully) tarea.Result.Dispose(); }

        static int Entero(byte[] b, int i) { return (b[i] << 24) | (b[i + 1] << 16) | (b[i + 2] << 8) | b[i + 3]; }
    }

    public abstract class CustomYieldInstruction
    {
        public abstract bool keepWaiting { get; }
    }

    public static class JsonUtility
    {
        class SinConstructor : DefaultContractResolver
        {
            protected override JsonObjectContract CreateObjectContract(Type tipo)
            {
                JsonObjectContract contrato = base.CreateObjectContract(tipo);
                contrato.DefaultCreator = () => RuntimeHelpers.GetUninitializedObject(tipo);
                return contrato;
            }
        }

        /// <summary>
        /// Newtonsoft also fills public properties, which Unity's JsonUtility ignores, since
        /// JsonUtility reads only serializable fields.
        /// </summary>
        static readonly JsonSerializerSettings ajustes = new JsonSerializerSettings { ContractResolver = new SinConstructor() };

        public static T FromJson<T>(string json) { return JsonConvert.DeserializeObject<T>(json, ajustes); }
    }
}
