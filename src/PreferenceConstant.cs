/*
 * Holds the PlayerPrefs key strings passed to PlayerPrefEncryption; each is an opaque, distinct
 * key, so changing one leaves data saved under the old string unreachable.
 */
using UnityEngine;

public class PreferenceConstant  {

	public const string CURRENT_WAVE = "0000000x1";
	public const string MONEY = "0000000x2";
	public const string MAP_LEVEL = "0000000x3";
	public const string SOUND = "0000000x4";

	public const string SOUND_BG = "0000000x5";


	public const string WEAPON_DATA = "0000000x6";
	public const string ARMOR_DATA = "0000000x7";
	public const string USED_ARMOR_INDEX = "0000000x8";

	public const string PLAYER_LEVEL = "0000000x9";
	public const string PLAYER_MONEY = "0000000x10";
	public const string PLAYER_GOLD = "0000000x11";

	public const string PLAYER_AID_KIT = "0000000x12";
	public const string PLAYER_BULLETS = "0000000x13";

	public const string TIME_OF_GIFT = "0000000x14";
	/// <summary>
	/// These three date keys carry a prefix the others lack; RanManager seeds and reads them.
	/// </summary>
	public const string YEARS = "pk0000000x15";
	public const string MONTH = "pk0000000x16";
	public const string DAY = "pk0000000x17";
}
