/*
 * Static helpers over UTF-8 bytes: a SHA-512 digest written as lowercase hex, and a Base64 encode
 * and decode pair in which DecodeBase64 reverses Base64.
 */
using System.Security.Cryptography;
using System.Text;
using System;
using UnityEngine;
using UnityEngine.UI;

namespace Delegate_Handler
{
    public class Encrypt
    {
        //De cadena de texto a bytes
        public static string SHA512(string strData)
        {
            byte[] message = Encoding.UTF8.GetBytes(strData);

            SHA512Managed hashString = new SHA512Managed();

            var hashed = hashString.ComputeHash(message);
            // BitConverter writes pairs like "AB-0F"; removing the dashes and lowercasing leaves
            // 128 hex characters for the 64-byte hash.
            return BitConverter.ToString(hashed).Replace("-", string.Empty).ToLower();

        }

        public static string Base64(string strData)
        {
            byte[] encbuff = Encoding.UTF8.GetBytes(strData);
            return Convert.ToBase64String(encbuff);
        }

        public static string DecodeBase64(string byteData)
        {
            byte[] decbuff = Convert.FromBase64String(byteData);
            return Encoding.UTF8.GetString(decbuff);
        }
    }
}
