using System;
using System.Security.Cryptography;
using System.Text;

/// <summary>
/// Encrypts the values that PlayerPrefEncryption saves: AES with the key below and a new IV for
/// each value, the IV before the cipher text, all in Base64.
/// </summary>
public class Crypto {

	static readonly byte[] key = Encoding.UTF8.GetBytes ("PlayerPrefEncryption-AES-key-256");

	public static string Encrypt(string plainText)
	{
		using (Aes aes = Aes.Create ()) {
			aes.Key = key;
			byte[] data = Encoding.UTF8.GetBytes (plainText);
			byte[] cipher = aes.CreateEncryptor ().TransformFinalBlock (data, 0, data.Length);
			byte[] all = new byte[aes.IV.Length + cipher.Length];
			aes.IV.CopyTo (all, 0);
			cipher.CopyTo (all, aes.IV.Length);
			return Convert.ToBase64String (all);
		}
	}

	public static string Decrypt(string cipherText)
	{
		// PlayerPrefs gives an empty string for a missing key; it stays empty.
		if (string.IsNullOrEmpty (cipherText))
			return "";
		byte[] all = Convert.FromBase64String (cipherText);
		using (Aes aes = Aes.Create ()) {
			aes.Key = key;
			byte[] iv = new byte[aes.BlockSize / 8];
			Array.Copy (all, iv, iv.Length);
			byte[] data = aes.CreateDecryptor (key, iv).TransformFinalBlock (all, iv.Length, all.Length - iv.Length);
			return Encoding.UTF8.GetString (data);
		}
	}
}
