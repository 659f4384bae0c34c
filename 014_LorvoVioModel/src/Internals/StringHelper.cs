using System;
using System.Text;

namespace LorvoVio.Model.Internals
{
    /// <summary>
    ///      This is a helper class whick has all the methods required to process string data assosiaced
    ///      with all pdf processing features.   
    /// </summary>
    internal class StringHelper
    {
        /// <summary>
        /// Uses UTF-8 without a byte-order mark.
        /// </summary>
        public static byte[] GetBytes(String text)
        {
            return Encoding.UTF8.GetBytes(text);
        }

        /// <summary>
        /// Get string from byte array
        /// </summary>
        /// <param name="bytes"></param>
        /// <returns></returns>
        public static string GetString(byte[] bytes)
        {
            return Encoding.UTF8.GetString(bytes, 0, bytes.Length);
        }

        /// <summary>
        /// Percent-encodes only the three Base64 characters that are unsafe in a URL or query
        /// string.
        /// </summary>
        public static string GetEscapedString(string base64String)
        {
            return base64String.Replace("=", "%3D").Replace("+", "%2B").Replace("/", "%2F");
        }
    }
}
