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

	/// <summary>
	/// Every value is stored as an encrypted string, so keys written here must be read back through
	/// this class, not through PlayerPrefs.GetInt or GetFloat.
	/// </summary>
	public static void SetString(string key, string _value)
	{
		string a = Crypto.Encrypt (_value);
		PlayerPrefs.SetString (key, a);
	}

	public static string GetString(string key)
	{
		string a = PlayerPrefs.GetString (key);
		string b = Crypto.Decrypt (a);
		return b;

	}

	/// <summary>
	/// The default is encrypted first so a missing key and a stored key both pass through the same
	/// Decrypt call.
	/// </summary>
	public static string GetString(string key, string default_value) {
		string d = Crypto.Encrypt(default_value.ToString());
		string a = Crypto.Decrypt(PlayerPrefs.GetString(key, d));
		return a;
	}

	public static void SetFloat(string key, float _value)
	{
		string a = Crypto.Encrypt (_value.ToString ());
		PlayerPrefs.SetString (key, a);
	}

	public static float GetFloat(string key)
	{
		string a = PlayerPrefs.GetString (key);
		// As in GetInt, a missing key gives an empty string, which returns 0.
		if (a == null || a.Length <= 0)
			return 0;
		float b = float.Parse(Crypto.Decrypt (a));
		return b;
	}

	public static float GetFloat(string key, float default_value) {
		string d = Crypto.Encrypt(default_value.ToString());
		string a = Crypto.Decrypt(PlayerPrefs.GetString(key, d));
		return float.Parse(a);
	}

	public static void SetInt(string key, int _value)
	{
		string a = Crypto.Encrypt (_value.ToString ());
		PlayerPrefs.SetString (key, a);
	}

	public static int GetInt(string key)
	{
		string a = PlayerPrefs.GetString (key);
		// A missing key gives an empty string, which returns 0 without decrypting or parsing.
		if (a == null || a.Length <= 0)
			return 0;
		int b = int.Parse(Crypto.Decrypt (a));
		return b;
	}

	public static int GetInt(string key, int default_value){
		string d = Crypto.Encrypt (default_value.ToString ());
		string a = Crypto.Decrypt (PlayerPrefs.GetString (key, d));
		return int.Parse (a);
	}

	/// <summary>
	/// This also clears the start date keys, and the next RanManager construction writes the fixed
	/// date again.
	/// </summary>
	public static void deleteAllData() {
		PlayerPrefs.DeleteAll ();
	}
}
