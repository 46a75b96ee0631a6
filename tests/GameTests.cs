/*
 * Plays the game scene through the Play helpers and checks its rules: joining tiles, the timer and
 * lives, stars and unlocking, the hint, change and add-time items, the pause, quit and shop
 * windows, and saving. Each test calls Begin, most then set a board with Resume, and Run takes a
 * list of commands: button names, "ChooseThing row column", "key Escape" and "wait seconds". The
 * asserts then read the GUIManager, the Map and PlayerPrefs. A board is four rows of four cells
 * split by slashes, a letter for a tile and a dot for an empty cell.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using static Play;

public class GameTests
{
	/// <summary>
	/// The only tiles are one A pair side by side, so matching it clears the board and reaches a
	/// win at once.
	/// </summary>
	const string OnePair = "AA../..../..../....";

	[Fact]
	public void HudStartsWithTheItemCountsLevelAndStars()
	{
		Begin();
		// Star keys join difficulty and level index, so StarLV10 is difficulty 1, level index 0;
		// two stars should show the second star but not the third.
		PlayerPrefs.SetInt("StarLV10", 2);
		PlayerPrefs.SetInt("Language", 0);
		// The 2.1 seconds cover the menu's loading before scene 1 is running.
		Run("NewGameButton", "DW_EasyButton", "Level1Button", "wait 2.1");
		GUIManager gm = Get<GUIManager>();
		Assert.Equal("level 1", gm.LevelLabel.text);
		Assert.Equal(new[] { "1", "3", "3", "3" }, new[] { gm.LifeLabel.text, gm.HintLabel.text, gm.ChangeLabel.text, gm.AddTimeLabel.text });
		Assert.True(gm.starTb2.activeSelf && !gm.starTb3.activeSelf);
		Assert.Equal("Tạm dừng", gm.TextGamePlay.titlePause.text);
		Assert.Equal(16, Map.GamePlay.Things.Cast<UISprite>().Count(t => t != null));
		Assert.Equal(300, Map.GamePlay.TimeMapGame);
		Assert.Contains("LogScreen game", Output.ToString());
	}

	[Fact]
	public void TwoIdenticalTilesThatCanBeJoinedAreRemoved()
	{
		Begin();
		Map map = Resume("AAB./B.../..../....");
		Run("ChooseThing 0 0");
		Assert.True(map.Things[0, 0].GetComponent<Animator>().GetBool("Choose"));
		// The B at (0,2) does not match the chosen A, so the selection moves to it; the B at (1,0)
		// then joins it down and left through (1,2) and (1,1), two segments, and the pair scores
		// 10.
		Run("ChooseThing 0 2");
		Assert.Equal(2, map.ChosenColumn);
		Run("ChooseThing 1 0");
		Assert.Null(map.Things[0, 2]);
		Assert.Null(map.Things[1, 0]);
		Assert.Equal(10, map.Score);
		Assert.False(map.GameWin);
	}

	[Theory]
	[InlineData("A..A/..../..../....", true)]
	[InlineData("..../.A../..A./....", true)]
	[InlineData("BBBB/A.BB/B..A/BBBB", true)]
	[InlineData("ABBA/BBBB/BBBB/BBBB", true)]
	[InlineData("BBBB/A.BB/B.BB/B.BA", false)]
	[InlineData("BBBB/ABAB/BBBB/BBBB", false)]
	public void TilesJoinByAtMostThreeSegmentsThroughEmptyCells(string rows, bool joined)
	{
		Begin();
		Map map = Resume(rows);
		// Cells are counted row by row with the slashes removed, so index 11 in
		// BBBB/A.BB/B..A/BBBB is row 11 / 4 = 2, column 11 % 4 = 3.
		int first = rows.Replace("/", "").IndexOf('A'), second = rows.Replace("/", "").LastIndexOf('A');
		Run("ChooseThing " + first / 4 + " " + first % 4, "ChooseThing " + second / 4 + " " + second % 4);
		// In the third case (1,0) reaches (2,3) right, down, right through (1,1), (2,1), (2,2); in
		// the fourth the route runs above the top edge; in the fifth every route needs four
		// segments, and in the sixth the second A is walled in by B.
		Assert.Equal(joined, map.Things[second / 4, second % 4] == null);
	}

	[Fact]
	public void TheTimerSpendsALifeThenEndsTheGame()
	{
		Begin();
		PlayerPrefs.SetInt("Life", 2);
		// 299.9 of the 300 seconds are spent, so the first wait runs the clock out: one of the two
		// lives goes and the clock restarts near zero.
		Map map = Resume(OnePair, 1, 0, 299.9f);
		GUIManager gm = Get<GUIManager>();
		Run("wait 0.2");
		Assert.Equal("1", gm.LifeLabel.text);
		Assert.InRange(map.TimeGame, 0f, 0.2f);
		// With one life left, the second timeout ends the game, hides the button group and shows
		// exactly one interstitial ad.
		map.TimeGame = 299.9f;
		Run("wait 0.5");
		Assert.True(gm.GameOverWindow.activeSelf);
		Assert.False(gm.GroupButton.activeSelf);
		Assert.Single(Regex.Matches(Output.ToString(), "Interstitial ad"));
		Run("GO_CloseButton", "wait 0.75");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void AWinStoresStarsOpensTheNextLevelAndOffersIt()
	{
		Begin();
		// Difficulty 2, level index 3, 10 seconds spent: the win stores three stars under StarLV23
		// and opens StarLV24 at zero.
		Map map = Resume(OnePair, 2, 3, 10);
		GUIManager gm = Get<GUIManager>();
		Run("ChooseThing 0 0", "ChooseThing 0 1", "wait 0.1");
		Assert.True(map.GameWin);
		Assert.Equal(4, map.Level);
		Assert.Equal(3, PlayerPrefs.GetInt("StarLV23"));
		Assert.Equal(0, PlayerPrefs.GetInt("StarLV24", -1));
		Assert.True(gm.WinWindow.activeSelf);
		Run("wait 3.5");
		Assert.Contains(Player.Objects(), o => o.name.StartsWith("FW_"));
		Assert.True(gm.Star3.activeSelf && gm.NextButton.activeSelf);
		Assert.Equal(10, PlayerPrefs.GetInt("HightScoreLV23"));
		// Next builds level index 4, shown as level 5, with all 16 cells full; the FW_ objects are
		// gone 1.5 seconds later.
		Run("WW_Next", "wait 1");
		Assert.Equal("level 5", gm.LevelLabel.text);
		Assert.False(map.GameWin);
		Assert.Equal(16, map.Things.Cast<UISprite>().Count(t => t != null));
		Run("wait 1.5");
		Assert.DoesNotContain(Player.Objects(), o => o.name.StartsWith("FW_"));
		Run("WW_Back", "wait 0.02");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Theory]
	[InlineData(200f, 0, 2)]
	[InlineData(280f, 0, 1)]
	[InlineData(280f, 3, 3)]
	public void StarsFollowTheTimeTakenAndOnlyGrow(float time, int before, int stars)
	{
		Begin();
		PlayerPrefs.SetInt("StarLV10", before);
		// With 300 seconds for difficulty 1 level 0, a win after 200 seconds earns 2 stars and
		// after 280 seconds 1, while a stored 3 is kept over a 1-star win.
		Resume(OnePair, 1, 0, time);
		Run("ChooseThing 0 0", "ChooseThing 0 1");
		Assert.Equal(stars, PlayerPrefs.GetInt("StarLV10"));
	}

	[Theory]
	[InlineData(1, 0, 300)]
	[InlineData(2, 0, 420)]
	[InlineData(3, 3, 600)]
	[InlineData(3, 4, 720)]
	public void LevelTimeFollowsDifficultyAndLevel(int difficulty, int level, int time)
	{
		Begin();
		// The cases give 300 seconds for difficulty 1 level 0, 420 for difficulty 2 level 0, and
		// 600 and 720 for difficulty 3 levels 3 and 4.
		Assert.Equal(time, Resume(OnePair, difficulty, level).TimeMapGame);
	}

	[Fact]
	public void TheLastLevelWonGoesBackToTheMenu()
	{
		Begin();
		// Level index 7 of difficulty 1 is the last: winning it opens no StarLV18, shows Level
		// Complete! and returns to the menu within 8 seconds.
		Map map = Resume(OnePair, 1, 7);
		Run("ChooseThing 0 0", "ChooseThing 0 1", "wait 0.1");
		Assert.Equal(8, map.Level);
		Assert.False(PlayerPrefs.HasKey("StarLV18"));
		Assert.Equal("Level Complete!", Get<GUIManager>().Label_NextGame.text);
		Run("wait 8");
		Assert.Equal(0, Application.loadedLevel);
	}

	[Fact]
	public void HintShowsAJoinablePairOnce()
	{
		Begin();
		// Both pairs could join, the A pair only around the top edge; the hint is expected to mark
		// the A pair and spend one of the 3 hints.
		Map map = Resume("A.B./B..A/..../....");
		Run("HintButton");
		Assert.True(map.Things[0, 0].GetComponent<Animator>().GetBool("Choose"));
		Assert.True(map.Things[1, 3].GetComponent<Animator>().GetBool("Choose"));
		Assert.False(map.cantHint);
		Assert.Equal(2, PlayerPrefs.GetInt("Hint"));
		// A second press while the pair is marked spends nothing and opens the video offer
		// instead.
		Run("HintButton");
		Assert.Equal(2, PlayerPrefs.GetInt("Hint"));
		Assert.True(Get<GUIManager>().unityAdsWindow.activeSelf);
	}

	[Fact]
	public void ChangeReshufflesTheBoardWithItsEffect()
	{
		Begin();
		Map map = Resume("ABCD/DCBA/ABCD/DCBA");
		GUIManager gm = Get<GUIManager>();
		Run("ChangeButton");
		Assert.Equal(2, PlayerPrefs.GetInt("Change"));
		Assert.True(gm.effNew.activeSelf);
		// Change only moves the tiles: sorted sprite names still give four of each letter, and one
		// of 3 changes is spent.
		Assert.Equal("AAAABBBBCCCCDDDD", string.Concat(map.Things.Cast<UISprite>().Select(t => t.spriteName).OrderBy(k => k)));
		Run("wait 1.5");
		Assert.False(gm.effNew.activeSelf);
	}

	[Fact]
	public void AddTimeGivesBackTwoMinutesDownToZero()
	{
		Begin();
		// 200 seconds spent: each AddTime takes 120 off, first 200 to 80, then 80 to 0 rather than
		// below, and each uses one of 3.
		Map map = Resume(OnePair, 1, 0, 200);
		Run("AddTime");
		Assert.InRange(map.TimeGame, 80f, 80.1f);
		Run("AddTime");
		Assert.InRange(map.TimeGame, 0f, 0.1f);
		Assert.Equal("1", Get<GUIManager>().AddTimeLabel.text);
	}

	[Fact]
	public void AnItemOutOffersAVideoWhoseLabelWritesItselfOut()
	{
		Begin();
		PlayerPrefs.SetInt("Hint", 0);
		Resume(OnePair);
		GUIManager gm = Get<GUIManager>();
		UILabel give = gm.GiveLabel.GetComponent<UILabel>();
		string whole = give.text;
		// With no hints left, Hint opens the video offer and stops time; the offer's label shows
		// one character at once, 11 after 0.2 seconds and all after 1.2.
		Run("HintButton");
		Assert.Equal(0, Time.timeScale);
		Assert.True(gm.unityAdsWindow.activeSelf);
		Assert.Equal(whole.Substring(0, 1), give.text);
		Run("wait 0.2");
		Assert.Equal(whole.Substring(0, 11), give.text);
		Run("wait 1");
		Assert.Equal(whole, give.text);
		Run("watchVideoCompleted");
		Assert.Equal(1, PlayerPrefs.GetInt("Hint"));
		Assert.Equal(1, Time.timeScale);
		Assert.False(gm.unityAdsWindow.activeSelf);
		// Finishing the video granted one hint; here three changes spend the 3 held, the fourth
		// opens the offer and cancelling closes it.
		Run("ChangeButton", "ChangeButton", "ChangeButton", "ChangeButton", "cancelWatchVideo");
		Assert.Equal(0, PlayerPrefs.GetInt("Change"));
		Assert.False(gm.unityAdsWindow.activeSelf);
	}

	[Fact]
	public void PauseResumesOrReplays()
	{
		Begin();
		Map map = Resume(OnePair);
		GUIManager gm = Get<GUIManager>();
		Run("PauseButton");
		Assert.Equal(0, Time.timeScale);
		Assert.True(gm.optionWindow.activeSelf);
		// 256 is the bit of layer 8 alone, so the pause window alone is drawn; -1 draws every
		// layer again.
		Assert.Equal(256, gm.MainCamera.cullingMask);
		Run("ResumeButton");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal(-1, gm.MainCamera.cullingMask);
		// Replay reloads scene 1 with a new Map whose clock runs again.
		Run("PauseButton", "ReplayButton", "wait 1.1");
		Assert.NotSame(map, Map.GamePlay);
		Assert.Equal(1, Application.loadedLevel);
		float time = Map.GamePlay.TimeGame;
		Run("wait 0.5");
		Assert.True(Map.GamePlay.TimeGame > time);
	}

	[Fact]
	public void EscapeAsksToQuitAndQuittingSaves()
	{
		Begin();
		Resume(OnePair);
		GUIManager gm = Get<GUIManager>();
		Run("key Escape");
		Assert.True(gm.QuitWindow.activeSelf);
		Assert.Equal(0, Time.timeScale);
		Run("CloseButton", "wait 1");
		Assert.False(gm.QuitWindow.activeSelf);
		Assert.Equal(1, Time.timeScale);
		// SAVE is cleared first so the test sees QuitButton set it to 1.
		PlayerPrefs.SetInt("SAVE", 0);
		Run("key Escape", "QuitButton");
		Assert.Equal(1, PlayerPrefs.GetInt("SAVE"));
		Assert.True(Player.quit);
	}

	[Fact]
	public void HomeSavesTheGameForTheMenu()
	{
		Begin();
		Resume("AAB./B.../..../....", 2, 1, 50);
		Run("ChooseThing 0 0", "ChooseThing 0 1", "HomeButton", "wait 0.75");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Get<GUIMenu>().ResumeButton.activeSelf);
		// The board is saved as 16 cells joined by 15 commas, empty for a removed tile: after the
		// A pair at (0,0) and (0,1) goes, only cells 2 and 4 hold B.
		Assert.Equal(",,B,,B" + new string(',', 11), PlayerPrefs.GetString("SaveBoard"));
		Assert.Equal(new[] { 2, 1, 10 }, new[] { PlayerPrefs.GetInt("SaveDifficulty"), PlayerPrefs.GetInt("SaveLevel"), PlayerPrefs.GetInt("SaveScore") });
	}

	[Fact]
	public void InGameShopPausesGrantsItemsAndCloses()
	{
		Begin();
		GameConfig.SMS_VERSION = true;
		Resume(OnePair);
		GUIManager gm = Get<GUIManager>();
		Run("LifeButton");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("1", gm.Shop.Life.text);
		Run("AddItem_Life", "AddItem_Change");
		Assert.Equal("4", gm.LifeLabel.text);
		Assert.Equal("4", gm.Shop.Change.text);
		// Buying add time swaps the shop table for the buy window; closing both brings back time
		// and the full culling mask.
		Run("Shop_AddTime", "wait 0.1");
		Assert.True(gm.BuyItemWindow.activeSelf && !gm.Shop.ShopTable.activeSelf);
		Run("QuitBuyItemWindow", "Shop_Close", "wait 1");
		Assert.Equal(1, Time.timeScale);
		Assert.False(gm.Shop.ShopTable.activeSelf);
		Assert.Equal(-1, gm.MainCamera.cullingMask);
	}

	[Fact]
	public void ThemesSwitchTheModeAndTheBackground()
	{
		Begin();
		Resume(OnePair);
		GUIManager gm = Get<GUIManager>();
		// Each mode stores modeGame and switches both the mode button sprite and the Map
		// background.
		Run("applyMode1");
		Assert.Equal(0, PlayerPrefs.GetInt("modeGame"));
		Assert.Equal("mode1a", gm.mode1.spriteName);
		Assert.Equal("bg-mode1", Map.ins.Background.spriteName);
		Run("applyMode2");
		Assert.Equal("mode2a", gm.mode2.spriteName);
		Assert.Equal("bg-mode2", Map.ins.Background.spriteName);
	}

	[Fact]
	public void DebugTestLogs()
	{
		Begin();
		Resume(OnePair);
		Run("DebugTest");
		Assert.Contains("aaaaaaaaaaaaaaaa", Output.ToString());
	}
}
