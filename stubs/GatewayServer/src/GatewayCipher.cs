// Stand-in for the bank's gateway: the cipher of the wire protocol, as the app's RequestManager
// uses it (AES-128-CBC, PKCS7, random IV before the cipher text, URL-safe base64 with padding).
using System;
using System.Security.Cryptography;
using System.Text;

namespace GatewayServer
{
	public static class GatewayCipher
	{
		/// <summary>
		/// The key the app derives from its device id at the handshake: each ASCII byte minus 3,
		/// characters 2 to 17. Null when the id is too short.
		/// </summary>
		public static string DeriveKey(string deviceId)
		{
			if (deviceId == null || deviceId.Length < 18)
				return null;

			var shifted = new StringBuilder();
			foreach (var b in Encoding.ASCII.GetBytes(deviceId))
			{
				shifted.Append((char)(b - 3));
			}

			return shifted.ToString().Substring(2, 16);
		}

		public static string Encrypt(string key, byte[] plain)
		{
			using (var aes = CreateAes(key))
			{
				aes.GenerateIV();
				var cipher = aes.EncryptCbc(plain, aes.IV);
				var whole = new byte[aes.IV.Length + cipher.Length];
				aes.IV.CopyTo(whole, 0);
				cipher.CopyTo(whole, aes.IV.Length);
				return Convert.ToBase64String(whole).Replace("+", "-").Replace("/", "_");
			}
		}

		/// <summary>
		/// Throws a CryptographicException or FormatException when the text is no cipher text of
		/// this key.
		/// </summary>
		public static byte[] Decrypt(string key, string text)
		{
			var base64 = text.Trim().Replace("-", "+").Replace("_", "/");
			base64 = base64.PadRight(base64.Length + (4 - base64.Length % 4) % 4, '=');
			var whole = Convert.FromBase64String(base64);

			using (var aes = CreateAes(key))
			{
				var iv = new byte[16];
				Array.Copy(whole, iv, 16);
				return aes.DecryptCbc(new ReadOnlySpan<byte>(whole, 16, whole.Length - 16), iv);
			}
		}

		private static Aes CreateAes(string key)
		{
			var aes = Aes.Create();
			aes.Key = Encoding.ASCII.GetBytes(key);
			return aes;
		}
	}
}
