using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

namespace Delegate_Handler
{
    /// <summary>
    /// AQUI SE ORGANIZA TODO EL DELEGADO
    /// </summary>
    public class CloudClass
    {
        public bool error;
        public string getError, getResult, getRawHeaders;
        public Dictionary<string, string> headerResult;

        public CloudClass(bool error, string errorResult, Dictionary<string, string> headerResult, string textResult)
        {
            this.error = error;
            this.getError = errorResult;
            this.headerResult = headerResult;
            getResult = textResult;
            // headerResult must not be null, because Select throws on null. For example,
            // {"A":"1","B":"2"} gives "A:1, B:2".
            getRawHeaders = string.Join(", ", headerResult.Select(m => m.Key + ":" + m.Value).ToArray());
        }
    }

    public class DHandler
    {
        #region CloudRequest
        /// <summary>
        /// Sends every entry as a POST form field and calls callback once the request finishes.
        /// Each value must be non-null, since ToString is called on it.
        /// </summary>
        public IEnumerator IECloudRequest(IDictionary<string, object> logForms, string url, Callback callback)
        {
            //Generamos un nuevo Form Server.HTTP
            WWWForm wwwForm = new WWWForm();

            //Agregamos los datos a nuestro formulario
            foreach (KeyValuePair<string, object> keyForm in logForms)
            {
                //AddField solo acepta tipo string, convertimos nuestro Value a string con ToString();
                wwwForm.AddField(keyForm.Key, keyForm.Value.ToString());
            }

            //Lo enviamos
            WWW www = new WWW(url, wwwForm);

            //Y recibimos su respuesta
            yield return www;

            callback(new CloudClass(!string.IsNullOrEmpty(www.error), www.error, www.responseHeaders, www.text));
        }

        public IEnumerator IEHeaderCloudRequest(IDictionary<string, object> logForms, string url, Callback callback, bool encryptHeaders = false)
        {
            //Generamos un nuevo Form Server.HTTP
            WWWForm wwwForm = new WWWForm();
            string secret = string.Empty;
            //Agregamos los datos a nuestro formulario
            foreach (KeyValuePair<string, object> keyForm in logForms)
            {
                //Encriptamos el valor de nuestro formulario que lo convierte de string a byte;
                wwwForm.AddField(keyForm.Key, encryptHeaders ? Encrypt.Base64(keyForm.Value.ToString()) : keyForm.Value.ToString());
                if (encryptHeaders)
                {
                    // Plain values are joined with a trailing dash, e.g. "a-b-". The hash
                    // therefore depends on the enumeration order of logForms.
                    secret += keyForm.Value.ToString() + "-";
                }

            }

            // secret stays empty when encryptHeaders is false or logForms is empty, and then no
            // secret field is sent.
            if (!string.IsNullOrEmpty(secret)) {
                wwwForm.AddField("secret", Encrypt.SHA512(secret + "YOUR_SECRET_SALT"));
            }

            // The headers and raw body are taken from the form so that User-Agent can be
            // overwritten before sending.
            Dictionary<string, string> headers = wwwForm.headers;
            byte[] rawData = wwwForm.data;

            headers["User-Agent"] = "com.vallevex:authorized:YOUR_APP_KEY:1.0";

            //Lo enviamos, y eviamos sus headers
            WWW www = new WWW(url, rawData, headers);

            //Y recibimos su respuesta
            yield return www;

            callback(new CloudClass(!string.IsNullOrEmpty(www.error), www.error, www.responseHeaders, www.text));
        }


        #endregion
    }
}
