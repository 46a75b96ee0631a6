/*
 * Drives the menu scene, scene 0, through the Play helpers and checks first-start defaults, the
 * difficulty and level-map windows, loading a level, resuming a save, the shop, options, help, the
 * exit window, Escape and the bird animation. Every test calls Begin, the first passing it a
 * system locale. Run then sends button names, key presses and waits, and the asserts read GUIMenu,
 * its windows, static flags and PlayerPrefs.
 */
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void FirstStartSetsDefaultsAndLabelsInTheSystemLanguage()
	{
		// A vi_VN locale on first start gives Language 0 and starting counts of 1 life and 3 of
		// each item.
		Begin("vi_VN.UTF-8");
		GUIMenu menu = Get<GUIMenu>();
		Assert.Equal(0, PlayerPrefs.GetInt("Language"));
		Assert.Equal(new[] { 1, 3, 3, 3 }, new[] { PlayerPrefs.GetInt("Life"), PlayerPrefs.GetInt("Hint"), PlayerPrefs.GetInt("Change"), PlayerPrefs.GetInt("AddTime") });
		// A star key for each difficulty's first level is what the tests expect to show Level[0]
		// open and Level[1] locked.
		Assert.True(PlayerPrefs.HasKey("StarLV10") && PlayerPrefs.HasKey("StarLV20") && PlayerPrefs.HasKey("StarLV30"));
		Assert.Equal(1f, menu.VolumeSlider.value);
		Assert.True(menu.SoundCheck.value && menu.VibratorCheck.value);
		Assert.Equal("Chơi mới", menu.TextGAME.NewGame.text);
		Assert.True(menu.Level[0].activeSelf);
		Assert.False(menu.Level[1].activeSelf);
		Assert.False(menu.ResumeButton.activeSelf);
		Assert.Contains("LogScreen menu", Output.ToString());
	}

	[Fact]
	public void NewGameShowsTheDifficultiesAndClearsTheSave()
	{
		Begin();
		// SAVE is set first so the test sees New Game clear it.
		PlayerPrefs.SetInt("SAVE", 1);
		Run("NewGameButton");
		GUIMenu menu = Get<GUIMenu>();
		Assert.True(menu.DifficultyWindow.activeInHierarchy);
		Assert.False(menu.ButtonGroup.activeSelf);
		Assert.Equal(0, PlayerPrefs.GetInt("SAVE"));
	}

	[Fact]
	public void DifficultyShowsTheOpenLevelsWithTheirStars()
	{
		Begin();
		// StarLV21 opens level index 1 of difficulty 2 with two stars, so the normal map shows
		// Level[1] with Star2 but not Star3, and Level[2] stays hidden.
		PlayerPrefs.SetInt("StarLV21", 2);
		Run("NewGameButton", "DW_NormalButton");
		GUIMenu menu = Get<GUIMenu>();
		Assert.Equal(2, GUIMenu.Difficulty);
		Assert.True(menu.Level[1].activeInHierarchy);
		Assert.True(menu.Level[1].transform.FindChild("Star2").gameObject.activeSelf);
		Assert.False(menu.Level[1].transform.FindChild("Star3").gameObject.activeSelf);
		Assert.False(menu.Level[2].activeSelf);
		Assert.False(menu.MainMenu.activeSelf);
	}

	[Fact]
	public void ALevelButtonShowsAnAdAndLoadsThatLevelWhileALockedOneDoesNothing()
	{
		Begin();
		// Level2Button is locked on a first start, so 3 seconds later scene 0 is still loaded;
		// Level1Button shows the fake loading and after 2.1 seconds scene 1 runs at level index 0.
		Run("NewGameButton", "DW_EasyButton", "Level2Button", "wait 3");
		Assert.Equal(0, Application.loadedLevel);
		Run("Level1Button");
		Assert.True(Get<GUIMenu>().loadingFake.activeSelf);
		Run("wait 2.1");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal(0, Map.GamePlay.Level);
		Assert.Matches("Interstitial ad ca-app-pub-(PRIMARY|SECONDARY)_PUBLISHER_ID/ANDROID_AD_UNIT_ID", Output.ToString());
		// The value read back through PlayerPrefEncryption differs from the raw string stored
		// under the same key.
		Assert.Equal(2017, PlayerPrefEncryption.GetInt(PreferenceConstant.YEARS));
		Assert.NotEqual("2017", PlayerPrefs.GetString(PreferenceConstant.YEARS));
	}

	[Fact]
	public void TheSmsBuildOffersALockedLevelWithoutOpeningIt()
	{
		Begin();
		GameConfig.SMS_VERSION = true;
		// In the SMS build a locked level opens the buy window instead of the level map; buying
		// closes it and brings back the pop-up map without opening StarLV12.
		Run("NewGameButton", "DW_EasyButton", "Level3Button", "wait 0.5");
		GUIMenu menu = Get<GUIMenu>();
		Assert.True(menu.BuyLevelWindow.activeSelf);
		Assert.False(menu.LevelMap.activeSelf);
		Run("BLW_BuyBtn", "wait 0.5");
		Assert.False(menu.BuyLevelWindow.activeSelf);
		Assert.True(menu.LevelMap_pop.activeInHierarchy);
		Assert.False(PlayerPrefs.HasKey("StarLV12"));
	}

	[Fact]
	public void ASavedGameShowsResumeAndResumesIt()
	{
		Begin();
		PlayerPrefs.SetInt("SAVE", 1);
		Program.Start();
		Assert.True(Get<GUIMenu>().ResumeButton.activeInHierarchy);
		// With SAVE set the menu shows Resume; after resuming, difficulty 3 and level index 5 show
		// as level 6, the board and 42 seconds come back, and LoadSave is cleared.
		Map map = Resume("AB../BA../..../....", 3, 5, 42);
		Assert.Equal(3, GUIMenu.Difficulty);
		Assert.Equal("level 6", Get<GUIManager>().LevelLabel.text);
		Assert.Equal("B", map.Things[0, 1].spriteName);
		Assert.Null(map.Things[0, 2]);
		Assert.InRange(map.TimeGame, 42f, 42.1f);
		Assert.False(GUIMenu.LoadSave);
	}

	[Fact]
	public void MenuShopGrantsItemsAndSwitchesTabs()
	{
		Begin();
		GameConfig.SMS_VERSION = true;
		Run("ShopButton");
		GUIMenu menu = Get<GUIMenu>();
		Assert.Equal("3", menu.Shop.Hint.text);
		Run("btnTimeFuntion");
		Assert.True(menu.tabTime.activeSelf && !menu.tabReload.activeSelf);
		Assert.Equal("select", menu.sprButtonTime.spriteName);
		Run("Shop_Hint", "wait 0.1");
		Assert.True(menu.BuyItemWindow.activeSelf && !menu.Shop.ShopTable.activeSelf);
		// BuyItemOK closes the buy window; AddItem_Life then raises life from 1 to 4 and
		// AddItem_Hint hints from 3 to 4.
		Run("BuyItemOK", "AddItem_Life", "AddItem_Hint");
		Assert.Equal("4", menu.Shop.Life.text);
		Assert.Equal(4, PlayerPrefs.GetInt("Hint"));
		Run("Shop_Close", "wait 1");
		Assert.False(menu.Shop.ShopTable.activeSelf);
		Assert.True(menu.ButtonWindow.activeSelf);
	}

	[Fact]
	public void OptionsStoreVolumeSwitchesAndLanguage()
	{
		Begin();
		Run("OptionButton");
		GUIMenu menu = Get<GUIMenu>();
		// The slider is set directly before OP_Volume stores it: 0.5 picks media-volume-2 and 0
		// picks media-volume-0, while the sound and vibrator checks both turn off.
		menu.VolumeSlider.value = 0.5f;
		Run("OP_Volume", "OP_ChekSound", "OP_CheckVibrator", "OP_CheckLanguage");
		Assert.Equal("media-volume-2", menu.VolumeSprite.spriteName);
		Assert.Equal(0.5f, PlayerPrefs.GetFloat("VolumeGame"));
		Assert.Equal(0, PlayerPrefs.GetInt("SoundLoop"));
		Assert.Equal(0, PlayerPrefs.GetInt("Vibrator"));
		Assert.Equal("Cài đặt", menu.TextGAME.Setting.text);
		menu.VolumeSlider.value = 0;
		Run("OP_Volume", "OP_BackButton", "wait 1");
		Assert.Equal("media-volume-0", menu.VolumeSprite.spriteName);
		Assert.False(menu.OptionWindow.activeSelf);
		Assert.True(menu.ButtonWindow.activeSelf);
	}

	[Fact]
	public void HelpOpensWithItsViewportAndCloses()
	{
		Begin();
		GUIMenu menu = Get<GUIMenu>();
		// The help camera stays off until HelpButton turns it on with its viewport rect and
		// orthographic size 0.5.
		Camera helpCamera = Get<UIViewport>().GetComponent<Camera>();
		Assert.False(helpCamera.enabled);
		Run("HelpButton");
		Assert.True(menu.HelpWindow.activeSelf);
		Assert.True(helpCamera.enabled);
		Assert.Equal("(0.359, 0.25, 0.281, 0.5)", helpCamera.rect.ToString());
		Assert.Equal(0.5f, helpCamera.orthographicSize);
		Run("closeHelpWindow", "wait 1");
		Assert.False(menu.HelpWindow.activeSelf);
		Assert.True(menu.ButtonWindow.activeSelf);
	}

	[Fact]
	public void EscapeOnTheBareMenuAsksToExit()
	{
		Begin();
		GUIMenu menu = Get<GUIMenu>();
		Run("key Escape");
		Assert.True(menu.ExitWindow.activeSelf && !menu.ButtonWindow.activeSelf);
		// The bird's animator is stopped while the exit window shows; EW_ExitButton then sets
		// Player.quit and logs Application.Quit.
		Assert.False(menu.Bird.GetComponent<Animator>().enabled);
		Run("EW_BackButtton", "wait 1");
		Assert.True(menu.ButtonWindow.activeSelf && !menu.ExitWindow.activeSelf);
		Run("key Escape", "EW_ExitButton");
		Assert.True(Player.quit);
		Assert.Contains("Application.Quit", Output.ToString());
	}

	[Fact]
	public void EscapeGoesBackFromTheDifficultiesTheLevelMapAndHelp()
	{
		Begin();
		GUIMenu menu = Get<GUIMenu>();
		// Escape steps back one window at a time: from the difficulties to the button group, from
		// the level map to the main menu, and out of help through a reversed alpha tween.
		Run("NewGameButton", "key Escape");
		Assert.True(menu.ButtonGroup.activeSelf && !menu.DifficultyWindow.activeSelf);
		Assert.False(menu.ExitWindow.activeSelf);
		Run("NewGameButton", "DW_HardButton", "key Escape");
		Assert.True(menu.MainMenu.activeSelf && !menu.LevelMap.activeSelf);
		Run("DW_HardButton", "CloseLvMAP");
		Assert.True(menu.MainMenu.activeSelf && !menu.LevelMap_pop.activeSelf);
		Run("HelpButton", "key Escape", "wait 1");
		Assert.False(menu.HelpWindow.activeSelf);
		Assert.Equal("reverse", menu.HelpWindow.GetComponent<TweenAlpha>().direction);
	}

	[Fact]
	public void VoteOpensTheLink()
	{
		Begin();
		Run("VoteButton");
		Assert.Contains("OpenURL " + GameConfig.VOTE_GAME_LINK, Output.ToString());
	}

	[Fact]
	public void TheBirdMovesOnFromItsFirstIdleState()
	{
		Begin();
		BirdController1 bird = Get<BirdController1>();
		// The bird stays in BirdAni0 for 1.4 seconds and has moved to BirdAni1 by 1.6, keeping
		// BirdAni0 as its last state.
		Run("wait 1.4");
		Assert.Equal(BirdController1.BirdStatic.BirdAni0, bird.BIRD);
		Run("wait 0.2");
		Assert.Equal(BirdController1.BirdStatic.BirdAni1, bird.BIRD);
		Assert.Equal(BirdController1.BirdStatic.BirdAni0, bird.LAST_STATIC);
	}
}
