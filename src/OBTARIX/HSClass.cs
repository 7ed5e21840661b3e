/*
 * Static helpers on a MonoBehaviour: a half-open range test, whole Unix seconds, regex checks of a
 * password-like text and an email, a parent lookup, and picking one of three localized strings by
 * language index. Nested classes layer encodings: EncryptClass does Base64 of UTF-16 bytes,
 * EncryptarScript does AES with PKCS7 padding and Base64 output, and EncryptPP alternates the two
 * over several rounds, undoing them in reverse.
 */
using UnityEngine;
using System.Text;
using System.Text.RegularExpressions;
using System;
using UnityEngine.SceneManagement;
using System.Security.Cryptography;

namespace OBTARIX
{
    public class HSClass : MonoBehaviour
    {
        /// <summary>
        /// Half-open: Between(1, 1, 5) is true, Between(5, 1, 5) is false.
        /// </summary>
        public static Boolean Between(int valor, int menor, int mayor)
        {
            if (valor >= menor && valor < mayor)
                return true;
            else
                return false;
        }

        //para utilizar el comparador de   segundos
        public static Double comparaSegundos()
        {
            // Seconds since the Unix epoch in UTC, rounded to a whole number by formatting with
            // "0" and parsing back.
            System.DateTime  horaCentral = new System.DateTime (1970, 1, 1,  0,  0,  0, System.DateTimeKind.Utc);
            Double  retorno = (System.DateTime.UtcNow - horaCentral).TotalSeconds;
            string  quitarLosFloat  = retorno.ToString("0");
            retorno  = double.Parse(quitarLosFloat);
            return retorno;
        }

        public static Boolean EsTextoValido(string texto)
        {
            // Requires an uppercase letter somewhere, a first character among letters, digits, _,
            // @, . or -, a total of 6 to 20 characters, and a dot, because [a-z]* may match
            // nothing before \.; so "Abc.de" matches and "Abcdef" does not.
            Regex v = new Regex(@"^(?=.*?[A-Z])(?=.*?[a-z]*\.)(?=.*?[0-9]*\.)(?=.*?^[a-zA-Z0-9_@.-]).{6,20}$");
            Match m = v.Match(texto);

            return m.Success;
        }

        public static Boolean EsEmailValido(string email)
        {
            Regex v = new Regex(@"^(?("")("".+?(?<!\\)""@)|(([0-9a-z]((\.(?!\.))|[-!#\$%&'\*\+/=\?\^`\{\}\|~\w])*)(?<=[0-9a-z])@))(?(\[)(\[(\d{1,3}\.){3}\d{1,3}\])|(([0-9a-z][-\w]*[0-9a-z]*\.)+[a-z0-9][\-a-z0-9]{0,22}[a-z0-9]))$");
            Match m = v.Match(email);

            return m.Success;
        }

        //obtenemos el padre del objeto
        public static GameObject GetParent(GameObject objeto)
        {
            // A root object has no parent, so transform.parent is null and reading gameObject from
            // it fails.
            return objeto.transform.parent.gameObject;

        }

        public enum Idioma { Español = 0, Ingles = 1, Portugues = 2 }

        // Los textos llegan en el orden español, portugués, inglés.
        static readonly int[] OrdenTextos = { 0, 2, 1 };

        /// <summary>
        /// The saved "idioma" value, 0 when unset, goes through OrdenTextos: 1 (Ingles) takes
        /// idiomas[2] and 2 (Portugues) takes idiomas[1]. Any other index throws. variableTexto is
        /// not read.
        /// </summary>
        public static string cambiarIdioma(string variableTexto, params string[] idiomas)
        {
            return idiomas[OrdenTextos[PlayerPrefs.GetInt("idioma")]];
        }

        public static string cambiarIdiomaViaVariable(int intIndiceIdioma, string variableTexto, params string[] idiomas)
        {
            return idiomas[OrdenTextos[intIndiceIdioma]];
        }

        public class EncryptClass
        {
            /// <summary>
            /// The key is the 16-byte MD5 of the UTF-16 bytes of clave; the IV is a fresh array of
            /// one block, 8 bytes.
            /// </summary>
            public static TripleDES CrearDES(string clave)
            {
                MD5 md5 = new MD5CryptoServiceProvider();
                TripleDES des = new TripleDESCryptoServiceProvider();
                des.Key = md5.ComputeHash(Encoding.Unicode.GetBytes(clave));
                des.IV = new byte[des.BlockSize / 8];

                return des;
            }

            /// <summary>
            /// Recibe una cadena de Caracteres Normal
            /// y la convierte en texto Encriptado, usando Encriptacion Base64
            /// </summary>
            /// <param name="textoPlano"> Cadena de texto </param>
            /// <returns></returns>
            public string EncriptarCadenaDeCaracteres(string textoPlano)
            {
                // Unicode is UTF-16LE, so "ab" becomes 4 bytes and 8 Base64 characters.
                byte[] encbuff = System.Text.Encoding.Unicode.GetBytes(textoPlano);
                return Convert.ToBase64String(encbuff);
            }

            /// <summary>
            /// Recibe texto Encriptado
            /// y lo convierte en una cadena de Caracteres Normal
            /// usando DEsencriptacion Base64
            /// </summary>
            /// <param name="textoEncriptado"> Cadena encriptada </param>
            /// <returns></returns>
            public string DesencriptarCadenaDeCaracteres(string textoEncriptado)
            {
                byte[] decbuff = Convert.FromBase64String(textoEncriptado);
                return System.Text.Encoding.Unicode.GetString(decbuff);
            }


        }

        public class EncryptarScript
        {
            public string encryptData(string toEncrypt)
            {
                // The byte length of this string sets the AES key size; 32 bytes select AES-256.
                byte[] keyArray = System.Text.UTF8Encoding.UTF8.GetBytes("REPLACE_WITH_YOUR_32_BYTE_KEY___");
                // 256-AES key
                byte[] toEncryptArray = System.Text.UTF8Encoding.UTF8.GetBytes(toEncrypt);

                RijndaelManaged rDel = new RijndaelManaged();
                rDel.Key = keyArray;
                // ECB encrypts each 16-byte block alone with no IV. PKCS7 turns 5 input bytes into
                // one block and exactly 16 into two.
                rDel.Mode = CipherMode.ECB;
                // http://msdn.microsoft.com/en-us/library/system.security.cryptography.ciphermode.aspx
                rDel.Padding = PaddingMode.PKCS7;
                ICryptoTransform cTransform = rDel.CreateEncryptor();
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0,
                    toEncryptArray.Length);
                return Convert.ToBase64String(resultArray, 0, resultArray.Length);
            }

            public string decryptData(string toDecrypt)
            {


                byte[] keyArray = System.Text.UTF8Encoding.UTF8.GetBytes("REPLACE_WITH_YOUR_32_BYTE_KEY___");
                // AES-256 key

                byte[] toEncryptArray = Convert.FromBase64String(toDecrypt);

                RijndaelManaged rDel = new RijndaelManaged();
                rDel.Key = keyArray;
                rDel.Mode = CipherMode.ECB;
                // http://msdn.microsoft.com/en-us/library/system.security.cryptography.ciphermode.aspx
                rDel.Padding = PaddingMode.PKCS7;
                ICryptoTransform cTransform = rDel.CreateDecryptor();
                // Throws CryptographicException when the padding does not check out, as with a
                // different key.
                byte[] resultArray = cTransform.TransformFinalBlock(toEncryptArray, 0,
                                                                    toEncryptArray.Length);
                return System.Text.UTF8Encoding.UTF8.GetString(resultArray);
            }
        }

        public class EncryptPP
        {
            EncryptClass enClas = new EncryptClass();
            EncryptarScript enScript = new EncryptarScript();

            /// <summary>
            /// The bound is inclusive, so nEncrypt + 1 rounds run, each growing the text: 0 gives
            /// one round, 2 gives three.
            /// </summary>
            public string encryptPP(string datos,int nEncrypt)
            {
                for(int i=0;i <= nEncrypt; i++)
                {
                    datos = enClas.EncriptarCadenaDeCaracteres(datos);
                    datos = enScript.encryptData(datos);
                }

                return datos;
            }

            public string decryptPP(string datos,int nDecrypt)
            {
                // Needs the same count given to encryptPP. Fewer rounds leave text still encoded,
                // and more try to decrypt plain Base64, which throws.
                for(int i = 0; i <= nDecrypt; i++)
                {
                    datos = enScript.decryptData(datos);
                    datos = enClas.DesencriptarCadenaDeCaracteres(datos);
                }

                return datos;
            }
        }
    }
}
