/// <summary>
/// Holds settings shared across the game. These are the static SMS_VERSION switch, which GUIMenu
/// checks before opening its purchase windows, time constants named per difficulty, five buy
/// constants all set to 15000, and the store address that VoteButton opens.
/// </summary>
public sealed class GameConfig {
	
	public static bool SMS_VERSION = false;
	//TIME GAME
	public const int TIME_GAME_EASY = 300;
	public const int TIME_GAME_NORMAL = 420;
	public const int TIME_GAME_HARD_1 = 600;
	public const int TIME_GAME_HARD_2 = 720;

	public const int TEXT_BUY_ITEM_GOI_Y = 15000;
	public const int TEXT_BUY_ITEM_THOI_GIAN = 15000;
	public const int TEXT_BUY_ITEM_DAO = 15000;
	public const int TEXT_BUY_ITEM_MANG = 15000;
	public const int TEXT_BUY_LEVEL = 15000;

	
	public static string VOTE_GAME_LINK = "https://play.google.com/store/apps/developer?id=Sample+Studio";
    

    

}
