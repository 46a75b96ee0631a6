/*
 * Wraps Unity's PlayerPrefs so that strings, floats and ints are all stored as strings passed
 * through Crypto.Encrypt and read back through Crypto.Decrypt. Numbers are written with ToString
 * and parsed on read, so a key must be read with the getter matching the setter that wrote it.
 * Getters with a default encrypt that default first, so stored and default values go through the
 * same decrypt and parse path.
 */
using UnityEngine;

/// <summary>
/// Stores PlayerPrefs values encrypted on the device.
/// </summary>
public class PlayerPrefEncryption : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public static void SetString(string key, string _value)
	{
		PlayerPrefs.SetString (key, Crypto.Encrypt (_value));
	}

	public static string GetString(string key)
	{
		return Crypto.Decrypt (PlayerPrefs.GetString (key));
	}

	/// <summary>
	/// Encrypting the default lets whichever string PlayerPrefs returns, stored or default, pass
	/// through the same Decrypt call.
	/// </summary>
	public static string GetString(string key, string default_value) {
		string encryptedDefault = Crypto.Encrypt(default_value);
		return Crypto.Decrypt(PlayerPrefs.GetString(key, encryptedDefault));
	}

	public static void SetFloat(string key, float _value)
	{
		PlayerPrefs.SetString (key, Crypto.Encrypt (_value.ToString ()));
	}

	public static float GetFloat(string key)
	{
		string encrypted = PlayerPrefs.GetString (key);
		// As in GetInt, a missing key gives an empty string, which returns 0.
		if (encrypted == null || encrypted.Length <= 0)
			return 0;
		// float.Parse throws if the decrypted text is not a number, for example when the key was
		// written with SetString.
		return float.Parse(Crypto.Decrypt (encrypted));
	}

	public static float GetFloat(string key, float default_value) {
		string encryptedDefault = Crypto.Encrypt(default_value.ToString());
		return float.Parse(Crypto.Decrypt(PlayerPrefs.GetString(key, encryptedDefault)));
	}

	public static void SetInt(string key, int _value)
	{
		PlayerPrefs.SetString (key, Crypto.Encrypt (_value.ToString ()));
	}

	public static int GetInt(string key)
	{
		string encrypted = PlayerPrefs.GetString (key);
		// A missing key reads as empty, so 0 is returned without calling Decrypt.
		if (encrypted == null || encrypted.Length <= 0)
			return 0;
		return int.Parse(Crypto.Decrypt (encrypted));
	}

	/// <summary>
	/// Unlike GetInt(key), a missing key here yields default_value by way of the encrypted default.
	/// </summary>
	public static int GetInt(string key, int default_value){
		string encryptedDefault = Crypto.Encrypt (default_value.ToString ());
		return int.Parse (Crypto.Decrypt (PlayerPrefs.GetString (key, encryptedDefault)));
	}

	/// <summary>
	/// Clears every PlayerPrefs key, including any not written through this class.
	/// </summary>
	public static void deleteAllData() {
		PlayerPrefs.DeleteAll ();
	}
}
