using System;
using System.Text;
using System.Security.Cryptography;

namespace valdelin.ds
{
	/// <summary>
	/// Encrypts and decrypts the password of a connection string with a key (Triple DES keyed by
	/// the MD5 hash of the key, text as base64), so that Decrypt(Encrypt(x, k), k) gives x.
	/// </summary>
	public class EncDec
	{
		public static string Encrypt(string i_text, string i_key)
		{
			using(ICryptoTransform encryptor = CreateCipher(i_key).CreateEncryptor())
			{
				byte[] plain = Encoding.UTF8.GetBytes(i_text);
				return Convert.ToBase64String(encryptor.TransformFinalBlock(plain, 0, plain.Length));
			}
		}

		public static string Decrypt(string i_text, string i_key)
		{
			using(ICryptoTransform decryptor = CreateCipher(i_key).CreateDecryptor())
			{
				byte[] cipher = Convert.FromBase64String(i_text);
				return Encoding.UTF8.GetString(decryptor.TransformFinalBlock(cipher, 0, cipher.Length));
			}
		}

		private static TripleDES CreateCipher(string i_key)
		{
			TripleDES cipher = TripleDES.Create();
			using(MD5 md5 = MD5.Create())
			{
				cipher.Key = md5.ComputeHash(Encoding.UTF8.GetBytes(i_key));
			}
			cipher.Mode = CipherMode.ECB;
			cipher.Padding = PaddingMode.PKCS7;
			return cipher;
		}
	}
}
