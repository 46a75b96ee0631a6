/*
 * Runs the main menu scene. On start it writes first-run PlayerPrefs defaults, then fills the
 * toggles, slider, star icons and label texts from those saved values. Buttons in the scene call
 * the public methods, which turn panels on and off and pause the bird's Animator while a popup is
 * open. Matching coroutines wait briefly, then restore the menu. PlayerPrefs is the shared state:
 * the language, sound, vibration and item-count keys, plus the "StarLV" + difficulty + level-index
 * keys, decide the labels, the shop counts and which levels are open. Picking a level sets the
 * static LevelChoose and Difficulty, then loads scene 1.
 */
using System.Collections;
using UnityEngine;

public class GUIMenu : MonoBehaviour
{
	/// <summary>
	/// Inspector references for the shop panel and its four item-count labels, which ShopButton and
	/// the AddItem methods write.
	/// </summary>
	[System.Serializable]
	public class ShopWindown
	{
		public GameObject ShopTable;
		public UILabel Life;
		public UILabel AddTime;
		public UILabel Change;
		public UILabel Hint;
	}

	/// <summary>
	/// CheckLanguage writes text to every label here except BuyItemText, so all the others must be
	/// assigned in the Inspector.
	/// </summary>
	[System.Serializable]
	public class TextInGame
	{
		public UILabel NewGame;
		public UILabel Resume;
		public UILabel Help;
		public UILabel Shop;
		public UILabel Setting;
		public UILabel Easy;
		public UILabel Normal;
		public UILabel Hard;
		public UILabel Op_SoundTrack1;
		public UILabel Op_SoundTrack2;
		public UILabel Op_Vibrator1;
		public UILabel Op_Vibrator2;
		public UILabel Op_Language1;
		public UILabel Op_Language2;
		public UILabel Shop_life;
		public UILabel Shop_addtime;
		public UILabel Shop_change;
		public UILabel Shop_hint;
		public UILabel LevelMap;
		public UILabel HelpTable;
		public UILabel HelpText;
		public UILabel QuitText;
		public UILabel BuyLevelText;
		public UILabel BuyItemText;

		public UILabel btnResumeFake;
		public UILabel btnReload;
		public UILabel btnTime;
		public UILabel btnHint;
		public UILabel titleShop;
		public UILabel btnExitShop;
		public UILabel btnExitGame;
		public UILabel selectLevel;

	}
	public ShopWindown Shop;
	public TextInGame TextGAME;
	/// <summary>
	/// Eight level buttons, indexes 0 to 7. SetStarInMenu touches all eight and expects each to
	/// have children named Star1, Star2 and Star3.
	/// </summary>
	public GameObject[] Level = new GameObject[8];

	/// <summary>
	/// Zero-based index of the chosen level, set by the LevelNButton methods. It is static, so it
	/// can still be read after Application.LoadLevel replaces the scene.
	/// </summary>
	public static int LevelChoose;
	/// <summary>
	/// Set to true only by LoadSaveGameButton; NewGameButton sets it back to false.
	/// </summary>
	public static bool LoadSave;
	/// <summary>
	/// 1 for easy, 2 for normal, 3 for hard, as set by the DW buttons. It stays 0 until one of them
	/// is pressed, and the level buttons build their unlock keys from it.
	/// </summary>
	public static int Difficulty;
	/// <summary>
	/// Only gates the debug print at the end of Start.
	/// </summary>
	public static bool CheckADMOB = true;

	public GameObject ButtonWindow;
	public GameObject OptionWindow;
	public GameObject HelpWindow;
	public GameObject LevelMap;
	public GameObject MainMenu;
	public GameObject DifficultyWindow;
	public GameObject HelpTable;
	public GameObject BuyLevelWindow;
	public GameObject BuyItemWindow;
	public AudioClip Sound_GameMenu;
	public UIToggle VibratorCheck;
	public UIToggle SoundCheck;
	public UIToggle LanguageCheck;
	public UISlider VolumeSlider;
	public UISprite VolumeSprite;
	public GameObject ExitWindow;
	public GameObject ResumeButton;
	public GameObject resumeButtonFake;
	public GameObject ButtonGroup;
	public GameObject LevelMap_pop;
	public GameObject BlurBG;
	public GameObject Bird;
	/// <summary>
	/// The item chosen in the shop: 1 life, 2 add time, 3 change, 4 hint. BLW_BuyBtn sets it to 0.
	/// </summary>
	public int KeyItem;

	public GameObject tabReload;
	public GameObject tabTime;
	public GameObject tabHint;

	public UISprite sprButtonReload;
	public UISprite sprButtonTime;
	public UISprite sprButtonHint;

	public GameObject loadingFake;

	void Start()
	{
		// "StartSetting" is written last, so these defaults are seeded once and later launches
		// keep the player's values. Language 0 means Vietnamese and 1 means English.
		if (!PlayerPrefs.HasKey("StartSetting")) {
			if (Application.systemLanguage == SystemLanguage.Vietnamese) {
				PlayerPrefs.SetInt ("Language", 0);
			} else {
				PlayerPrefs.SetInt ("Language", 1);
			}
			PlayerPrefs.SetInt ("modeGame", 1);
			PlayerPrefs.SetFloat ("VolumeGame", 1);
			PlayerPrefs.SetInt ("Life", 1);
			PlayerPrefs.SetInt ("Hint", 3);
			PlayerPrefs.SetInt ("Change", 3);
			PlayerPrefs.SetInt ("AddTime", 3);
			PlayerPrefs.SetInt ("Vibrator", 1); //Rung
			PlayerPrefs.SetInt ("SoundLoop", 1); //Nhac
			// These keys open level index 0 of each difficulty with zero stars; for example
			// "StarLV20" is difficulty 2, level index 0.
			PlayerPrefs.SetInt ("StarLV10", 0);
			PlayerPrefs.SetInt ("StarLV20", 0);
			PlayerPrefs.SetInt ("StarLV30", 0);
			PlayerPrefs.SetInt ("StartSetting", 1);
			PlayerPrefs.Save ();
		}

		// Copies the saved settings into the option controls; any nonzero value counts as on.
		VolumeSlider.value = PlayerPrefs.GetFloat ("VolumeGame");
		if (PlayerPrefs.GetInt ("Vibrator") == 0) {
			VibratorCheck.value = false;
		} else {
			VibratorCheck.value = true;
		}
		if (PlayerPrefs.GetInt ("SoundLoop") == 0) {
			SoundCheck.value = false;
		} else {
			SoundCheck.value = true;
		}

		

		// Shows the easy stars at start; the DW buttons redraw the stars for whichever difficulty
		// is chosen.
		SetStarInMenu (1);
		CheckLanguage();

		// The real resume button is shown only when the save flag equals 1; otherwise the fake
		// resume button stays visible.
		if (PlayerPrefs.HasKey("SAVE") && PlayerPrefs.GetInt("SAVE") == 1) {
			ResumeButton.SetActive(true);
			resumeButtonFake.SetActive(false);
		}

		if (CheckADMOB) {
			print ("LOAD AD");
		}

	}
	void Update()
	{
		// Escape backs out one layer. The first if/else chain opens the exit prompt only from the
		// bare main menu, or closes the difficulty picker. The level map and help checks below are
		// independent of that chain.
		if (Input.GetKeyDown(KeyCode.Escape)) {
			if (MainMenu.activeInHierarchy && !DifficultyWindow.activeInHierarchy && !HelpWindow.activeInHierarchy  && ButtonGroup.activeInHierarchy) {
				ButtonWindow.SetActive (false);
				// The bird's Animator stays off while a popup is open and is turned back on by the
				// matching back coroutine.
				Bird.GetComponent<Animator> ().enabled = false;
				Bird.GetComponent<BirdController1> ().BIRD = BirdController1.BirdStatic.BirdAni0;
				ExitWindow.SetActive (true);
				ExitWindow.GetComponent<TweenPosition> ().PlayForward ();
				BlurBG.SetActive (true);
				BlurBG.GetComponent<TweenAlpha> ().PlayForward ();
			} else if (DifficultyWindow.activeInHierarchy) {
				Bird.GetComponent<BirdController1> ().BIRD = BirdController1.BirdStatic.BirdAni0;
				ButtonGroup.SetActive (true);
				DifficultyWindow.SetActive (false);
			}
			if (LevelMap.activeInHierarchy) {
				StartCoroutine ("CloseLvlMap");
			}
			if (HelpWindow.activeInHierarchy) {
				BlurBG.GetComponent<TweenAlpha> ().PlayReverse ();
				HelpWindow.GetComponent<TweenAlpha> ().PlayReverse ();
				HW_BackButton ();
			}
		}

	}
	public void closeHelpWindow()
	{
		BlurBG.GetComponent<TweenAlpha> ().PlayReverse ();
		HelpWindow.GetComponent<TweenAlpha> ().PlayReverse ();
		HW_BackButton ();
	}
	public void CloseLvMAP()
	{
		StartCoroutine ("CloseLvlMap");
	}
	IEnumerator CloseLvlMap()
	{
		// Rewinding the slide tween lets the next PlayForward from a DW button replay it from the
		// start.
		LevelMap_pop.GetComponent<TweenPosition> ().ResetToBeginning ();
		MainMenu.SetActive (true);
		LevelMap.SetActive (false);
		LevelMap_pop.SetActive (false);
		yield return null;
	}
	/// <summary>
	/// For each of the 8 slots the key is "StarLV" + difficulty + index; for example difficulty 3,
	/// slot 5 gives "StarLV35". A missing key hides the slot. A stored value of 0 to 3 shows that
	/// many stars, and any other value leaves the stars as they were.
	/// </summary>
	public void SetStarInMenu(int difficulty)
	{
		for (int a = 0; a < 8; a ++) {
			if(PlayerPrefs.HasKey("StarLV" + difficulty + a)){
				Level [a].SetActive (true);
				switch (PlayerPrefs.GetInt ("StarLV" + difficulty + a)) {
				case 0:
					Level [a].transform.FindChild ("Star1").gameObject.SetActive (false);
					Level [a].transform.FindChild ("Star2").gameObject.SetActive (false);
					Level [a].transform.FindChild ("Star3").gameObject.SetActive (false);
					break;
				case 1:
					Level [a].transform.FindChild ("Star1").gameObject.SetActive (true);
					Level [a].transform.FindChild ("Star2").gameObject.SetActive (false);
					Level [a].transform.FindChild ("Star3").gameObject.SetActive (false);
					break;
				case 2:
					Level [a].transform.FindChild ("Star1").gameObject.SetActive (true);
					Level [a].transform.FindChild ("Star2").gameObject.SetActive (true);
					Level [a].transform.FindChild ("Star3").gameObject.SetActive (false);
					break;
				case 3:
					Level [a].transform.FindChild ("Star1").gameObject.SetActive (true);
					Level [a].transform.FindChild ("Star2").gameObject.SetActive (true);
					Level [a].transform.FindChild ("Star3").gameObject.SetActive (true);
					break;
				default:
					break;
				}
			}else{
				Level [a].SetActive (false);
			}
		}
	}
	public void CheckLanguage()
	{
		// A value of 1 selects English and any other value Vietnamese. The language option labels
		// show the name of the other language, the one the toggle switches to.
		if(PlayerPrefs.GetInt("Language") == 1){
			TextGAME.NewGame.text = "NewGame";
			TextGAME.Help.text = "Help";
			TextGAME.Resume.text = "Resume";
            TextGAME.btnResumeFake.text = "Resume";
			TextGAME.Setting.text = "Setting";
			TextGAME.Shop.text = "Shop";
			TextGAME.Easy.text = "Easy";
			TextGAME.Normal.text = "Normal";
			TextGAME.Hard.text = "Hard";
			TextGAME.Op_Language1.text = "Tiếng Việt";
			TextGAME.Op_Language2.text = "Tiếng Việt";
			TextGAME.Op_SoundTrack1.text = "SoundTrack";
			TextGAME.Op_Vibrator1.text = "Vibrator";
			TextGAME.Op_SoundTrack2.text = "SoundTrack";
			TextGAME.Op_Vibrator2.text = "Vibrator";
			TextGAME.Shop_addtime.text = "AddTime";
			TextGAME.Shop_change.text = "Change";
			TextGAME.Shop_hint.text = "Hint";
			TextGAME.Shop_life.text = "Life";
			TextGAME.LevelMap.text = "LevelMap";
			TextGAME.HelpTable.text = "Help";
			TextGAME.HelpText.text = "You choose two identical objects according to the following rules";
			TextGAME.QuitText.text = "Do you readlly want to quit?";
            TextGAME.BuyLevelText.text = "Do you want to buy level?";
            TextGAME.btnReload.text="Reload";
            TextGAME.btnTime.text="Time";
            TextGAME.btnHint.text="Help";
            TextGAME.titleShop.text="Shop";
            TextGAME.btnExitShop.text="Exit";
            TextGAME.btnExitGame.text="OK";
            TextGAME.selectLevel.text="SELECT LEVEL";
		}else{
			TextGAME.NewGame.text = "Chơi mới";
			TextGAME.Help.text = "Trợ giúp";
			TextGAME.Resume.text = "Tiếp tục";
            TextGAME.btnResumeFake.text = "Tiếp tục";
			TextGAME.Setting.text = "Cài đặt";
			TextGAME.Shop.text = "Cửa hàng";
			TextGAME.Easy.text = "Dễ";
			TextGAME.Normal.text = "Trung Bình";
			TextGAME.Hard.text = "Khó";
			TextGAME.Op_Language1.text = "English";
			TextGAME.Op_Language2.text = "English";
			TextGAME.Op_SoundTrack1.text = "Nhạc nền";
			TextGAME.Op_Vibrator1.text = "Rung";
			TextGAME.Op_SoundTrack2.text = "Nhạc nền";
			TextGAME.Op_Vibrator2.text = "Rung";
			TextGAME.Shop_addtime.text = "Thời Gian";
			TextGAME.Shop_change.text = "Đảo";
			TextGAME.Shop_hint.text = "Gợi ý";
			TextGAME.Shop_life.text = "Mạng";
			TextGAME.LevelMap.text = "Chọn cửa";
			TextGAME.HelpTable.text = "Hướng dẫn";
			TextGAME.HelpText.text = "Bạn phải chọn hai con thú giống nhau theo một trong các quy tắc sau";
			TextGAME.QuitText.text = "Bạn có muốn thoát trò chơi?";
            TextGAME.BuyLevelText.text = "Bạn có muốn mua cửa này?";
            TextGAME.btnReload.text="Đảo";
            TextGAME.btnTime.text="Thời gian";
            TextGAME.btnHint.text="Trợ giúp";
            TextGAME.titleShop.text="Cửa hàng";
            TextGAME.btnExitShop.text="Thoát";
            TextGAME.btnExitGame.text="Đồng ý";
            TextGAME.selectLevel.text="CHỌN CỬA";
		}
	}

	/// <summary>
	/// Swaps the button group for the difficulty picker. It also sets the save flag to 0, so Start
	/// will not show the resume button on a later launch, and marks the run as not loaded from a
	/// save.
	/// </summary>
	public void NewGameButton()
	{
		StartCoroutine ("NewGameBtn");
		LoadSave = false;
		PlayerPrefs.SetInt ("SAVE", 0);
		PlayerPrefs.Save ();
	}
	IEnumerator NewGameBtn()
	{
		ButtonGroup.SetActive (false);
		DifficultyWindow.SetActive (true);
		yield return null;
	}
	public void LoadSaveGameButton()
	{
		// The static flag is set before the scene change so that it is still set afterwards.
		LoadSave = true;
		Application.LoadLevel (1);
	}
	public void EW_BackButtton()
	{
		StartCoroutine ("BackExWindow");
	}
	/// <summary>
	/// Waits one second, then restores the menu buttons and the bird animation and hides the exit
	/// prompt.
	/// </summary>
	IEnumerator BackExWindow()
	{
		yield return new WaitForSeconds (1);
		ButtonWindow.SetActive (true);
		Bird.GetComponent<Animator> ().enabled = true;
		Bird.GetComponent<BirdController1> ().BIRD = BirdController1.BirdStatic.BirdAni0;
		ExitWindow.SetActive (false);
		yield return null;
	}
	public void EW_ExitButton()
	{
		// Application.Quit does nothing in the editor, so there the log line is the only visible
		// result.
		Application.Quit ();
		Debug.Log ("lll");
	}
	/// <summary>
	/// The three DW methods differ only in the difficulty value. Setting Difficulty first matters,
	/// because the level buttons read it to build their keys.
	/// </summary>
	public void DW_EasyButton()
	{
		Difficulty = 1;
		SetStarInMenu (1);
		MainMenu.SetActive (false);
		LevelMap.SetActive (true);
		LevelMap_pop.SetActive (true);
		LevelMap_pop.GetComponent<TweenPosition> ().PlayForward ();
	}
	public void DW_NormalButton()
	{
		Difficulty = 2;
		SetStarInMenu (2);
		MainMenu.SetActive (false);
		LevelMap.SetActive (true);
		LevelMap_pop.SetActive (true);
		LevelMap_pop.GetComponent<TweenPosition> ().PlayForward ();
	}
	public void DW_HardButton()
	{
		Difficulty = 3;
		SetStarInMenu (3);
		MainMenu.SetActive (false);
		LevelMap.SetActive (true);
		LevelMap_pop.SetActive (true);
		LevelMap_pop.GetComponent<TweenPosition> ().PlayForward ();
	}

	/// <summary>
	/// Does nothing unless SMS_VERSION is true, so with the default configuration a locked level
	/// ignores taps. When it is true, after half a second it closes the map and opens the buy-level
	/// prompt.
	/// </summary>
	IEnumerator BuyLevel()
	{
		if (GameConfig.SMS_VERSION) {
			yield return new WaitForSeconds (0.5f);
			LevelMap_pop.GetComponent<TweenPosition> ().ResetToBeginning ();
			LevelMap.SetActive (false);
			LevelMap_pop.SetActive (false);
			BuyLevelWindow.SetActive (true);
			BlurBG.SetActive (true);
		}
	}
	/// <summary>
	/// Level index 0 skips the unlock check and always loads.
	/// </summary>
	public void Level1Button()
	{
		LevelChoose = 0;
		StartCoroutine ("Level1Btn");
	}
	/// <summary>
	/// Used by every level button: shows the loading overlay, waits 2 seconds, asks GoogleAdmob.ins
	/// to show an ad, then loads scene 1.
	/// </summary>
	IEnumerator Level1Btn()
	{
        loadingFake.SetActive(true);
		yield return new WaitForSeconds (2);
        GoogleAdmob.ins.showAdsGG();
		Application.LoadLevel (1);
	}
	/// <summary>
	/// Level buttons 2 to 8 follow the same rule. LevelChoose is set first, then the key "StarLV" +
	/// Difficulty + LevelChoose decides the outcome; for example Difficulty 2 on this button checks
	/// "StarLV21". A missing key goes to BuyLevel and a present key loads the level.
	/// </summary>
	public void Level2Button()
	{
		LevelChoose = 1;
		if (!PlayerPrefs.HasKey ("StarLV" + Difficulty + LevelChoose)) {
			StartCoroutine ("BuyLevel");
		} else {
			StartCoroutine ("Level1Btn");
		}
	}
	public void Level3Button()
	{
		LevelChoose = 2;
		if (!PlayerPrefs.HasKey ("StarLV" + Difficulty + LevelChoose)) {
			StartCoroutine ("BuyLevel");
		} else {
			StartCoroutine ("Level1Btn");
		}
	}
	public void Level4Button()
	{
		LevelChoose = 3;
		if (!PlayerPrefs.HasKey ("StarLV" + Difficulty + LevelChoose)) {
			StartCoroutine ("BuyLevel");
		} else {
			StartCoroutine ("Level1Btn");
		}
	}
	public void Level5Button()
	{
		LevelChoose = 4;
		if (!PlayerPrefs.HasKey ("StarLV" + Difficulty + LevelChoose)) {
			StartCoroutine ("BuyLevel");
		} else {
			StartCoroutine ("Level1Btn");
		}
	}
	public void Level6Button()
	{
		LevelChoose = 5;
		if (!PlayerPrefs.HasKey ("StarLV" + Difficulty + LevelChoose)) {
			StartCoroutine ("BuyLevel");
		} else {
			StartCoroutine ("Level1Btn");
		}
	}
	public void Level7Button()
	{
		LevelChoose = 6;
		if (!PlayerPrefs.HasKey ("StarLV" + Difficulty + LevelChoose)) {
			StartCoroutine ("BuyLevel");
		} else {
			StartCoroutine ("Level1Btn");
		}
	}
	public void Level8Button()
	{
		LevelChoose = 7;
		if (!PlayerPrefs.HasKey ("StarLV" + Difficulty + LevelChoose)) {
			StartCoroutine ("BuyLevel");
		} else {
			StartCoroutine ("Level1Btn");
		}
	}
	/// <summary>
	/// The counts are read again from PlayerPrefs every time the shop opens, so the labels match
	/// the saved values.
	/// </summary>
	public void ShopButton()
	{
		ButtonWindow.SetActive (false);
		Bird.GetComponent<Animator> ().enabled = false;
		Bird.GetComponent<BirdController1> ().BIRD = BirdController1.BirdStatic.BirdAni0;
		Shop.ShopTable.SetActive (true);
		BlurBG.SetActive (true);
		BlurBG.GetComponent<TweenAlpha> ().PlayForward ();
		Shop.AddTime.text = PlayerPrefs.GetInt ("AddTime").ToString ();
		Shop.Hint.text = PlayerPrefs.GetInt ("Hint").ToString ();
		Shop.Life.text = PlayerPrefs.GetInt ("Life").ToString ();
		Shop.Change.text = PlayerPrefs.GetInt ("Change").ToString ();


	}
	public void OptionButton()
	{
		ButtonWindow.SetActive (false);
		Bird.GetComponent<Animator> ().enabled = false;
		Bird.GetComponent<BirdController1> ().BIRD = BirdController1.BirdStatic.BirdAni0;
		OptionWindow.SetActive (true);
		BlurBG.SetActive (true);
		BlurBG.GetComponent<TweenAlpha> ().PlayForward ();
	}
	/// <summary>
	/// Unlike the shop and option buttons, this does not start the BlurBG fade, although closing
	/// help plays that fade in reverse.
	/// </summary>
	public void HelpButton()
	{
		ButtonWindow.SetActive (false);
		Bird.GetComponent<Animator> ().enabled = false;
		Bird.GetComponent<BirdController1> ().BIRD = BirdController1.BirdStatic.BirdAni0;
		HelpWindow.SetActive (true);
		BlurBG.SetActive (true);

	}
	public void VoteButton()
	{
		Application.OpenURL (GameConfig.VOTE_GAME_LINK);
	}
	/// <summary>
	/// Saves the slider value on each change and picks the icon by thirds: above 2/3 gives level 3,
	/// above 1/3 level 2, above 0 level 1, and exactly 0 level 0. For example, 0.5 gives
	/// "media-volume-2".
	/// </summary>
	public void OP_Volume()
	{
		PlayerPrefs.SetFloat("VolumeGame",VolumeSlider.value);
		PlayerPrefs.Save ();
		if (VolumeSlider.value > 2f / 3f) {
			VolumeSprite.spriteName = "media-volume-3";
		} else if (VolumeSlider.value > 1f / 3f) {
			VolumeSprite.spriteName = "media-volume-2";
		
		} else if (VolumeSlider.value > 0f) {
			VolumeSprite.spriteName = "media-volume-1";
		
		} else {
			VolumeSprite.spriteName = "media-volume-0";
		
		}
	}
	public void OP_BackButton()
	{
		StartCoroutine ("OP_BackWindow");
	}
	IEnumerator OP_BackWindow()
	{
		yield return new WaitForSeconds (1);
		ButtonWindow.SetActive (true);
		Bird.GetComponent<Animator> ().enabled = true;
		Bird.GetComponent<BirdController1> ().BIRD = BirdController1.BirdStatic.BirdAni0;
		OptionWindow.SetActive (false);
		yield return null;
	}
	/// <summary>
	/// Flips the stored value without reading the toggle, so the two stay in step only if this runs
	/// once per toggle change. Any value other than 1 becomes 1.
	/// </summary>
	public void OP_ChekSound()
	{
		if (PlayerPrefs.GetInt ("SoundLoop") == 1) {
			PlayerPrefs.SetInt ("SoundLoop", 0);
			PlayerPrefs.Save ();
		} else {
			PlayerPrefs.SetInt ("SoundLoop", 1);
			PlayerPrefs.Save ();
		}
	}
	public void OP_CheckVibrator()
	{
		if (PlayerPrefs.GetInt ("Vibrator") == 1) {
			PlayerPrefs.SetInt ("Vibrator", 0);
			PlayerPrefs.Save ();
		} else {
			PlayerPrefs.SetInt ("Vibrator", 1);
			PlayerPrefs.Save ();
		}
	}
	/// <summary>
	/// Flips the stored language and redraws every label straight away.
	/// </summary>
	public void OP_CheckLanguage()
	{
		if (PlayerPrefs.GetInt ("Language") == 1) { // 1 English
			PlayerPrefs.SetInt ("Language", 0);
			PlayerPrefs.Save ();
			CheckLanguage ();
		} else {
			PlayerPrefs.SetInt ("Language", 1);
			PlayerPrefs.Save ();
			CheckLanguage ();
		}
	}
	public void HW_BackButton()
	{
		StartCoroutine ("HW_BackWindow");
	}
	IEnumerator HW_BackWindow()
	{
		yield return new WaitForSeconds (1);
		// Rewinds the help table slide so it plays from the start next time.
		HelpTable.GetComponent<TweenPosition> ().ResetToBeginning ();
		ButtonWindow.SetActive (true);
		Bird.GetComponent<Animator> ().enabled = true;
		Bird.GetComponent<BirdController1> ().BIRD = BirdController1.BirdStatic.BirdAni0;
		HelpWindow.SetActive (false);
		yield return null;
	}
	/// <summary>
	/// Rewinds and hides the shop table, then after 0.1 seconds shows the item purchase prompt.
	/// </summary>
	IEnumerator BuyItem()
	{
		Shop.ShopTable.GetComponent<TweenPosition> ().ResetToBeginning ();
		Shop.ShopTable.SetActive (false);
		yield return new WaitForSeconds (0.1f);
		BuyItemWindow.SetActive (true);
		
	}
	/// <summary>
	/// Returns from the purchase prompt to the shop table.
	/// </summary>
	public void BuyItemOK()
	{
		Shop.ShopTable.SetActive (true);
		BuyItemWindow.SetActive (false);
		switch (KeyItem) {
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		default:break;
		}
	}
	public void QuitBuyItemWindow()
	{
		Shop.ShopTable.SetActive (true);
		BuyItemWindow.SetActive (false);
	}
	/// <summary>
	/// Each Shop_ method records the chosen item in KeyItem and opens the purchase prompt only when
	/// SMS_VERSION is true.
	/// </summary>
	public void Shop_Life()
	{
		KeyItem = 1;
		if (GameConfig.SMS_VERSION) {
			StartCoroutine ("BuyItem");
		}
	}
	/// <summary>
	/// Adds 3 lives when SMS_VERSION is true and 1 otherwise, then refreshes the label; no upper
	/// limit is checked.
	/// </summary>
	public void AddItem_Life()
	{
		if (GameConfig.SMS_VERSION) {
			PlayerPrefs.SetInt ("Life", PlayerPrefs.GetInt ("Life") + 3);
			PlayerPrefs.Save ();
		} else {
			PlayerPrefs.SetInt ("Life", PlayerPrefs.GetInt ("Life") + 1);
			PlayerPrefs.Save ();
		}
		Shop.Life.text = PlayerPrefs.GetInt ("Life").ToString ();
	}
	public void Shop_AddTime()
	{
		KeyItem = 2;
		if (GameConfig.SMS_VERSION) {
			StartCoroutine ("BuyItem");
		}
	}
	/// <summary>
	/// Adds one and refreshes the shop label from the saved value.
	/// </summary>
	public void AddItem_AddTime()
	{
		PlayerPrefs.SetInt ("AddTime", PlayerPrefs.GetInt ("AddTime") + 1);
		PlayerPrefs.Save();
		Shop.AddTime.text = PlayerPrefs.GetInt("AddTime").ToString();
	}
	public void AddItem_Change()
	{
		PlayerPrefs.SetInt ("Change", PlayerPrefs.GetInt ("Change") + 1);
		PlayerPrefs.Save();
		Shop.Change.text = PlayerPrefs.GetInt("Change").ToString();
	}
	public void Shop_Change()
	{
		KeyItem = 3;
		if (GameConfig.SMS_VERSION) {
			StartCoroutine ("BuyItem");
		}
	}
	public void AddItem_Hint()
	{
		PlayerPrefs.SetInt ("Hint", PlayerPrefs.GetInt ("Hint") + 1);
		PlayerPrefs.Save();
		Shop.Hint.text = PlayerPrefs.GetInt("Hint").ToString();
	}
	public void Shop_Hint()
	{
		KeyItem = 4;
		if (GameConfig.SMS_VERSION) {
			StartCoroutine ("BuyItem");
		}
	}
	public void Shop_Close()
	{
		StartCoroutine ("CloseShop");
	}
	/// <summary>
	/// Waits one second before hiding the shop and restoring the menu buttons and the bird
	/// animation.
	/// </summary>
	IEnumerator CloseShop()
	{
		yield return new WaitForSeconds (1f);
		Shop.ShopTable.SetActive (false);
		ButtonWindow.SetActive (true);
		Bird.GetComponent<Animator> ().enabled = true;
		Bird.GetComponent<BirdController1> ().BIRD = BirdController1.BirdStatic.BirdAni0;
		yield return null;
	}

	/// <summary>
	/// Both buy-level buttons go back to the level map after half a second; the buy button also
	/// resets KeyItem to 0.
	/// </summary>
	public void BLW_BuyBtn()
	{
		KeyItem = 0;
		StartCoroutine ("BLW_BackWindow");
	}
	public void BLW_CloseBtn()
	{
		StartCoroutine ("BLW_BackWindow");
	}
	IEnumerator BLW_BackWindow()
	{
		yield return new WaitForSeconds (0.5f);
		BuyLevelWindow.SetActive (false);
		LevelMap.SetActive (true);
		LevelMap_pop.SetActive (true);
		LevelMap_pop.GetComponent<TweenPosition> ().PlayForward ();
		yield return null;
	}

    /// <summary>
    /// The three tab methods keep exactly one tab active, give its button the "select" sprite and
    /// give the other two buttons "ko-chon".
    /// </summary>
    public void btnReloadFuntion(){
        tabReload.SetActive(true);
        tabHint.SetActive(false);
        tabTime.SetActive(false);

        sprButtonReload.spriteName="select";
        sprButtonHint.spriteName="ko-chon";
        sprButtonTime.spriteName="ko-chon";
        
    }

    public void btnTimeFuntion(){
        tabReload.SetActive(false);
        tabHint.SetActive(false);
        tabTime.SetActive(true);

        sprButtonReload.spriteName="ko-chon";
        sprButtonHint.spriteName="ko-chon";
        sprButtonTime.spriteName="select";
    }

    public void btnHintFuntion(){
        tabReload.SetActive(false);
        tabHint.SetActive(true);
        tabTime.SetActive(false);

        sprButtonReload.spriteName="ko-chon";
        sprButtonHint.spriteName="select";
        sprButtonTime.spriteName="ko-chon";
    }
}
