/*
 * Runs the in-level interface: it loads stored item counts from PlayerPrefs into labels, turns
 * Map.GamePlay's elapsed time into a slider every frame, and acts when that slider reaches zero by
 * showing the win flow or by spending a life or showing game over. Modal windows share one rule:
 * opening sets Time.timeScale to 0 and the camera mask to newMask, and ResumeButton, CloseButton
 * and Shop_Close undo it. Hint, change and add-time buttons spend a stored count; when they can't,
 * they record the item in helpNum and open unityAdsWindow, and watchVideoCompleted later grants
 * that item. On a win, Firework and StarFadeIn run once, and WW_NextGame resets them and loads the
 * next level.
 */
using UnityEngine;
using System.Collections;
using System;

public class GUIManager : MonoBehaviour
{
	/// <summary>
	/// Labels whose text ChangeLanguage fills, grouped so they appear as one block in the
	/// inspector.
	/// </summary>
	[Serializable] 
	public class TextInGamePlay
	{
		public UILabel Shop;
		public UILabel QuitWindown;
		public UILabel Shop_Hint;
		public UILabel Shop_AddTime;
		public UILabel Shop_Change;
		public UILabel Shop_Life;
		public UILabel Win_WIN;
		public UILabel GameOver;
		public UILabel Quit;
		public UILabel NextGame;
		public UILabel Again;
		public UILabel ThreeStar;
		public UILabel BuyItemText;
		public UILabel themes;
		public UILabel titlePause;
		public UILabel btnReplay;
		public UILabel labelWatchVideo;
		public UILabel labelW;
	}
	
	/// <summary>
	/// The shop panel and its four count labels, which LifeButton and the AddItem methods refresh
	/// from PlayerPrefs.
	/// </summary>
	[Serializable] 
	public class ShopWindown
	{
		public GameObject ShopTable;
		public UILabel Life;
		public UILabel AddTime;
		public UILabel Change;
		public UILabel Hint;
		public GameObject SMS;
	}
	
	public TextInGamePlay TextGamePlay;
	public ShopWindown Shop;
	public UISlider UISlider;
	public Camera MainCamera;
	/// <summary>
	/// Overwritten in Start with the camera's own mask, so the inspector value is replaced;
	/// ResumeButton, CloseQuitWindown and CloseShop restore it.
	/// </summary>
	public LayerMask oldMask;
	/// <summary>
	/// Camera mask applied while any modal window (pause, shop, quit, ad offer, game over) is open.
	/// </summary>
	public LayerMask newMask;
	public GameObject GroupButton;
	public GameObject ResumeBtn;
	public GameObject WinWindow;
	public GameObject QuitWindow;
	public GameObject GameOverWindow;
	public GameObject BackButton;
	public GameObject NextButton;
	public GameObject LabelGroup;
	public GameObject BuyItemWindow;
	public UISprite Item_WIN;
	
	public UILabel Label_NextGame;
	public UILabel AddTimeLabel;
	public UILabel LevelLabel;
	public UILabel LifeLabel;
	public UILabel HintLabel;
	public UILabel ChangeLabel;

    public GameObject FW_red;
    public GameObject FW_blue;
    public GameObject FW_orange;
    public GameObject FW_green;
    public GameObject BG_che;
    /// <summary>
    /// Fireworks spawn at a random x in [-MaxWidth, MaxWidth] and y in [-MaxHeight, MaxHeight].
    /// </summary>
    public float MaxHeight;
    public float MaxWidth;
    public GameObject Star1;
    public GameObject Star2;
    public GameObject Star3;
    private float startPosLabelGroup;
	public GameObject starTb1;
	public GameObject starTb2;
	public GameObject starTb3;
	public GameObject GiveLabel;

    /// <summary>
    /// Elapsed TimeGame captured on the frame a win is first seen; StarFadeIn rates the level from
    /// it.
    /// </summary>
    public float TimePlayGame = 0f;
	
	public AudioClip Sound_FireWork;
    public AudioClip Sound_Star;
	public AudioClip Collect_Item;
	/// <summary>
	/// Set by the Shop_* methods: 1 life, 2 add time, 3 change, 4 hint.
	/// </summary>
	public int KeyItem;

    public UISprite mode1;
	public UISprite mode2;

    public GameObject optionWindow;
   
	/// <summary>
	/// Assigned in Awake, so other scripts reach the component as GUIManager.ins; with several
	/// instances the last Awake wins.
	/// </summary>
	static public GUIManager ins;
    void Awake()
    {
        ins = this;
    }
    /// <summary>
    /// Which item an ad reward grants: 1 hint, 2 change, 3 add time; read by watchVideoCompleted.
    /// </summary>
    int helpNum = 0;
    /// <summary>
    /// Keeps the game-over ad to one request per scene; cleared again in Start and ReplayBtn.
    /// </summary>
    bool checkAds = false;
    /// <summary>
    /// True until a win starts the effects, so Update starts Firework and StarFadeIn once;
    /// WW_NextGame sets it back.
    /// </summary>
    bool checkEffect = true;

	// Use this for initialization
	void Start ()
    {
		checkAds = false;
		// Language is applied before any count label is filled, so the first frame shows the
		// chosen text.
		ChangeLanguage();
		
		// A missing key reads as 0, so a new player sees 0 for every item.
		LifeLabel.text = PlayerPrefs.GetInt("Life").ToString();
		HintLabel.text = PlayerPrefs.GetInt("Hint").ToString();
		AddTimeLabel.text = PlayerPrefs.GetInt("AddTime").ToString();
		ChangeLabel.text = PlayerPrefs.GetInt("Change").ToString();

        oldMask = MainCamera.cullingMask;

        // Level is zero-based and shown plus one: Level 0 displays "level 1".
        LevelLabel.text = "level " + (Map.GamePlay.Level + 1).ToString();
		
		// The key joins difficulty and level, e.g. Difficulty 2 and Level 5 give "StarLV25". There
		// is no default case here, so an unrated level (0) leaves the star objects as the scene
		// sets them.
		switch (PlayerPrefs.GetInt("StarLV" + GUIMenu.Difficulty + Map.GamePlay.Level))
		{
			case 1:
				starTb1.SetActive(true);
				starTb2.SetActive(false);
				starTb3.SetActive(false);
				break;
			case 2:
				starTb1.SetActive(true);
				starTb2.SetActive(true);
				starTb3.SetActive(false);
				break;
			case 3:
				starTb1.SetActive(true);
				starTb2.SetActive(true);
				starTb3.SetActive(true);
				break;
		}
    }
	
	// Update is called once per frame
	void Update ()
    {
		// Escape acts only while the game runs; it opens the quit window and slides the button and
		// label bars back out.
		if (Input.GetKeyDown(KeyCode.Escape) && Time.timeScale != 0)
		{
			ExitButton();
			LabelGroup.GetComponent<TweenPosition>().PlayReverse();
			GroupButton.GetComponent<TweenPosition>().PlayReverse();
		}
        // Fraction of time left: TimeMapGame 300 and TimeGame 75 give (300 - 75) / 300 = 0.75. It
        // is 0 when the clock runs out, or when StarFadeIn sets TimeGame to TimeMapGame after a
        // win.
        UISlider.value = (Map.GamePlay.TimeMapGame - Map.GamePlay.TimeGame) / Map.GamePlay.TimeMapGame;
        // This branch runs on every frame while the slider stays at 0, not just once.
        if (UISlider.value == 0)
        {
            if (Map.GamePlay.GameWin)
            {
                // The score is compared with the stored value under "HightScoreLV" + Difficulty +
                // (Level - 1) and saved through SetHightScore only when higher.
                if (Map.GamePlay.Score > PlayerPrefs.GetInt("HightScoreLV" + GUIMenu.Difficulty + (Map.GamePlay.Level - 1)))
                {
                    Map.GamePlay.SetHightScore(Map.GamePlay.Score, GUIMenu.Difficulty, Map.GamePlay.Level - 1);
                }
                // At Level 8 both buttons stay hidden and QuitGame takes the player back to scene
                // 0.
                if (Map.GamePlay.Level == 8)
                {
					NextButton.SetActive(false);
					BackButton.SetActive(false);
                    StartCoroutine("QuitGame");
                }
                else
                {
					NextButton.SetActive(true);
					BackButton.SetActive(true);
                }
				BackButton.GetComponent<TweenAlpha>().PlayForward();
				NextButton.GetComponent<TweenAlpha>().PlayForward();
            }
            else
            {
                // Time ran out without a win. With more than one life, one is spent and TimeGame
                // goes back to 0, refilling the clock: Life 3 becomes 2. With 1 or fewer, game
                // over is shown.
                if (PlayerPrefs.GetInt("Life") > 1)
                {
                    Map.GamePlay.TimeGame = 0;
					PlayerPrefs.SetInt("Life", (PlayerPrefs.GetInt("Life") - 1));
					PlayerPrefs.Save();
					LifeLabel.text = PlayerPrefs.GetInt("Life").ToString();
                }
				else
				{
					MainCamera.cullingMask = newMask;
					BG_che.SetActive(true);
					BG_che.GetComponent<TweenAlpha>().PlayForward();
					GameOverWindow.SetActive(true);
					GameOverWindow.GetComponent<TweenAlpha>().PlayForward();
					GroupButton.SetActive(false);
					LabelGroup.SetActive(false);
					// The flag stops the ad from being requested again on each following frame
					// while the slider stays at 0.
					if(!checkAds)
					{
						GoogleAdmob.ins.showAdsGG();
						checkAds = true;
					}
				}
            }
        }
		else
		{
			// A win seen while time remains starts the win effects once.
			if (checkEffect && Map.GamePlay.GameWin)
			{
				StartCoroutine("Firework");
				checkEffect = false;
				StartCoroutine("StarFadeIn");
				// StarFadeIn reads TimePlayGame only after its first 0.2 s wait, so setting it
				// just after StartCoroutine is still in time.
				TimePlayGame = Map.GamePlay.TimeGame;
				GoogleAdmob.ins.showAdsGG();
			}
		}
	}

    /// <summary>
    /// Endless loop: every 0.1 to 0.5 s it spawns one of four firework prefabs at a random position
    /// at z -10, draws it at sorting order 2 and plays the sound. Random.Range(1, 5) on ints gives
    /// 1 to 4. It ends only through StopCoroutine("Firework"), which matches because it was started
    /// by name, or when the scene unloads.
    /// </summary>
    IEnumerator Firework()
    {
        while (true)
        {
            yield return new WaitForSeconds(UnityEngine.Random.Range(0.1f, 0.5f));
            switch (UnityEngine.Random.Range(1, 5))
            {
                case 1:
                    GameObject FW_1 = Instantiate(FW_blue, new Vector3(UnityEngine.Random.Range(-MaxWidth, MaxWidth), UnityEngine.Random.Range(-MaxHeight, MaxHeight), -10), Quaternion.identity) as GameObject;
					FW_1.GetComponent<Renderer>().sortingOrder = 2;
                    break;
                case 2:
                    GameObject FW_2 = Instantiate(FW_orange, new Vector3(UnityEngine.Random.Range(-MaxWidth, MaxWidth), UnityEngine.Random.Range(-MaxHeight, MaxHeight), -10), Quaternion.identity) as GameObject;
					FW_2.GetComponent<Renderer>().sortingOrder = 2;
                    break;
                case 3:
                    GameObject FW_3 = Instantiate(FW_red, new Vector3(UnityEngine.Random.Range(-MaxWidth, MaxWidth), UnityEngine.Random.Range(-MaxHeight, MaxHeight), -10), Quaternion.identity) as GameObject;
					FW_3.GetComponent<Renderer>().sortingOrder = 2;
                    break;
                case 4:
                    GameObject FW_4 = Instantiate(FW_green, new Vector3(UnityEngine.Random.Range(-MaxWidth, MaxWidth), UnityEngine.Random.Range(-MaxHeight, MaxHeight), -10), Quaternion.identity) as GameObject;
					FW_4.GetComponent<Renderer>().sortingOrder = 2;
                    break;
            }
            NGUITools.PlaySound(Sound_FireWork);
            yield return null;
        }
    }
    
    /// <summary>
    /// Shows the win window, then stars by TimePlayGame: under half of TimeMapGame gives three,
    /// under three quarters gives two, otherwise one. With TimeMapGame 200, elapsed 90 gives three
    /// stars, 120 gives two and 160 gives one. The waits use scaled time.
    /// </summary>
    IEnumerator StarFadeIn()
    {
		BG_che.SetActive(true);
		BG_che.GetComponent<TweenAlpha>().PlayForward();
		WinWindow.SetActive(true);
		WinWindow.GetComponent<TweenAlpha>().PlayForward();
		BackButton.SetActive(false);
		NextButton.SetActive(false);
		GroupButton.GetComponent<TweenPosition>().PlayReverse();
		LabelGroup.GetComponent<TweenPosition>().PlayReverse();
		// At Level 8 the next-game prompt is replaced with a completion message in the stored
		// language.
		if (Map.GamePlay.Level == 8)
		{
			if (PlayerPrefs.GetInt("Language") == 1)
			{
				Label_NextGame.text = "Level Complete!";
			}
			else
			{
				Label_NextGame.text = "Hoàn thành màn chơi!";
			}
		}
		yield return new WaitForSeconds(0.2f);
		Star1.SetActive(true);
		Star1.GetComponent<TweenScale>().PlayForward();
		Star1.GetComponent<TweenAlpha>().PlayForward();
		if (TimePlayGame < (Map.GamePlay.TimeMapGame / 2f))
		{
			yield return new WaitForSeconds(1);
			Star2.SetActive(true);
			Star2.GetComponent<TweenScale>().PlayForward();
			Star2.GetComponent<TweenAlpha>().PlayForward();
			yield return new WaitForSeconds(1);
			Star3.SetActive(true);
			Star3.GetComponent<TweenScale>().PlayForward();
			Star3.GetComponent<TweenAlpha>().PlayForward();
			// Bonus item after three stars: Random.Range(0, 2) above 1.5 is a 25% chance at
			// difficulty 2, above 1.25 is 37.5% at difficulty 3, and other difficulties never get
			// one.
			if (((UnityEngine.Random.Range(0.0f, 2f) > 1.5f) && GUIMenu.Difficulty == 2) ||
				((UnityEngine.Random.Range(0.0f, 2f) > 1.25f) && GUIMenu.Difficulty == 3))
			{
				yield return new WaitForSeconds(1);
				NGUITools.PlaySound(Collect_Item);
				// Integer range 0 to 3 picks one of four items; each sets the prize sprite and
				// adds the item through its AddItem method.
				switch (UnityEngine.Random.Range(0, 4))
				{
					case 0:
						Item_WIN.spriteName = "but-inactive-mang";
						AddItem_Life();
						break;
					case 1:
						Item_WIN.spriteName = "but-inactive-dao";
						AddItem_Change();
						break;
					case 2:
						Item_WIN.spriteName = "but-inactive-dong-ho";
						AddItem_AddTime();
						break;
					case 3:
						Item_WIN.spriteName = "but-inactive-seach";
						AddItem_Hint();
						break;
				}
				Item_WIN.gameObject.SetActive(true);
				Item_WIN.gameObject.GetComponent<TweenScale>().PlayForward();
				Item_WIN.gameObject.GetComponent<TweenAlpha>().PlayForward();
			}
		}
		else if (TimePlayGame < ((Map.GamePlay.TimeMapGame * 3f) / 4f))
		{
			yield return new WaitForSeconds(1);
			Star2.SetActive(true);
			Star2.GetComponent<TweenScale>().PlayForward();
			Star2.GetComponent<TweenAlpha>().PlayForward();
		}
		// Setting elapsed time to the full map time drives Update's slider to 0, which hands over
		// to its win branch (high score, next and back buttons).
		Map.GamePlay.TimeGame = Map.GamePlay.TimeMapGame;
    }

    /// <summary>
    /// Language 1 selects English; any other value, including an unset 0, selects the other text.
    /// </summary>
    public void ChangeLanguage()
    {
        if (PlayerPrefs.GetInt("Language") == 1)
        {
            TextGamePlay.Shop.text = "Shop";
            TextGamePlay.Shop_AddTime.text = "AddTime";
            TextGamePlay.Shop_Change.text = "Change";
            TextGamePlay.Shop_Hint.text = "Hint";
            TextGamePlay.Shop_Life.text = "Life";
            TextGamePlay.Win_WIN.text = "WIN";
            TextGamePlay.GameOver.text = "Game Over";
            TextGamePlay.Quit.text = "Do you readlly want to quit?";
            TextGamePlay.NextGame.text = "Do you want next game?";
            TextGamePlay.Again.text = "Do you want play again?";
            TextGamePlay.ThreeStar.text = "With 3 Stars, you have a chance to gain a item! ";
			TextGamePlay.themes.text = "Themes";
            TextGamePlay.titlePause.text = "Pause Game";
            TextGamePlay.btnReplay.text = "Replay";
			TextGamePlay.labelWatchVideo.text = "Watch the video to get free items?";
			TextGamePlay.labelW.text = "OK";
        }
        else
        {
            TextGamePlay.Shop.text = "Cửa hàng";
            TextGamePlay.Shop_AddTime.text = "Thời gian";
            TextGamePlay.Shop_Change.text = "Đảo";
            TextGamePlay.Shop_Hint.text = "Gợi ý";
            TextGamePlay.Shop_Life.text = "Mạng";
            TextGamePlay.Win_WIN.text = "Chiến thắng";
            TextGamePlay.GameOver.text = "Thất bại";
            TextGamePlay.Quit.text = "Bạn có muốn thoát trò chơi?";
            TextGamePlay.NextGame.text = "Bạn có muốn chơi tiếp?";
            TextGamePlay.Again.text = "Bạn có muốn chơi lại?";
            TextGamePlay.ThreeStar.text = "Giành ba sao để có cơ hội nhận một vật phẩm! ";
			TextGamePlay.themes.text = "Nền";
			TextGamePlay.titlePause.text = "Tạm dừng";
            TextGamePlay.btnReplay.text = "Tiếp tục";
			TextGamePlay.labelWatchVideo.text = "Xem video để nhận vật phẩm miễn phí?";
			TextGamePlay.labelW.text = "Đồng ý";
        }
    }
   

    /// <summary>
    /// Loads build scene 0 at once, with no save.
    /// </summary>
    public void WW_Back()
    {
        Application.LoadLevel(0);
    }

    public void WW_Next()
    {
        StartCoroutine("WW_NextGame");
    }

    /// <summary>
    /// After 1 s it rewinds the star and prize tweens so the next win plays them again, hides the
    /// stars, fades the buttons out, stops the fireworks and re-arms checkEffect. Only then does
    /// Map.GamePlay.LoadGame load the next level, and the star table is redrawn for it, with the
    /// default case clearing stars on unrated levels.
    /// </summary>
    IEnumerator WW_NextGame()
    {
		yield return new WaitForSeconds(1);
		Star1.GetComponent<TweenAlpha>().ResetToBeginning();
		Star2.GetComponent<TweenAlpha>().ResetToBeginning();
		Star3.GetComponent<TweenAlpha>().ResetToBeginning();
		Star1.GetComponent<TweenScale>().ResetToBeginning();
		Star2.GetComponent<TweenScale>().ResetToBeginning();
		Star3.GetComponent<TweenScale>().ResetToBeginning();
		Item_WIN.gameObject.GetComponent<TweenAlpha>().ResetToBeginning();
		Item_WIN.gameObject.GetComponent<TweenScale>().ResetToBeginning();
		Star1.SetActive(false);
		Star2.SetActive(false);
		Star3.SetActive(false);
		BackButton.GetComponent<TweenAlpha>().PlayReverse();
		NextButton.GetComponent<TweenAlpha>().PlayReverse();
        StopCoroutine("Firework");
		checkEffect = true;
        Map.GamePlay.LoadGame();
		LevelLabel.text = "level " + (Map.GamePlay.Level + 1).ToString();
		switch (PlayerPrefs.GetInt("StarLV" + GUIMenu.Difficulty + Map.GamePlay.Level))
		{
			case 1:
				starTb1.SetActive(true);
				starTb2.SetActive(false);
				starTb3.SetActive(false);
				break;
			case 2:
				starTb1.SetActive(true);
				starTb2.SetActive(true);
				starTb3.SetActive(false);
				break;
			case 3:
				starTb1.SetActive(true);
				starTb2.SetActive(true);
				starTb3.SetActive(true);
				break;
			default:
				starTb1.SetActive(false);
				starTb2.SetActive(false);
				starTb3.SetActive(false);
				break;
		}
        yield return null;
    }

    /// <summary>
    /// A hint is used only when one is stored and Map.GamePlay.cantHint is true. In any other case,
    /// with no hints or cantHint false, the ad offer opens instead.
    /// </summary>
    public void HintButton()
    {
        if ((PlayerPrefs.GetInt("Hint") > 0) && Map.GamePlay.cantHint)
        {
			Map.GamePlay.HintGame();
			PlayerPrefs.SetInt("Hint", PlayerPrefs.GetInt("Hint") - 1);
			PlayerPrefs.Save();
			HintLabel.text = PlayerPrefs.GetInt("Hint").ToString();
        }
        else
        {
			helpNum=1;

			    // Pause only if running, so opening the offer from a paused state doesn't repeat
			    // the pause steps.
			    if (Time.timeScale == 1)
				{
					GiveLabel.GetComponent<TextViewEffect>().ResetTextGive();
					MainCamera.cullingMask = newMask;
					Time.timeScale = 0;
					GroupButton.SetActive(false);
					LabelGroup.SetActive(false);

				}

				unityAdsWindow.SetActive (true);
				// The tween is rewound before playing so the window slides in every time it opens.
				unityAdsWindow.GetComponent<TweenPosition>().ResetToBeginning();
				unityAdsWindow.GetComponent<TweenPosition>().Play(true);
        }
    }


	/// <summary>
	/// Restores play, hides the offer and adds one of the item chosen by helpNum. Any other helpNum
	/// adds nothing.
	/// </summary>
	public void watchVideoCompleted()
	{
		ResumeButton ();
		unityAdsWindow.SetActive (false);

		if (helpNum == 1) {
			PlayerPrefs.SetInt ("Hint", PlayerPrefs.GetInt ("Hint") + 1);
			HintLabel.text = PlayerPrefs.GetInt ("Hint").ToString ();
		
		} else if (helpNum == 2) {
			PlayerPrefs.SetInt ("Change", PlayerPrefs.GetInt ("Change") + 1);
			ChangeLabel.text = PlayerPrefs.GetInt ("Change").ToString ();
		} else if (helpNum == 3) {
			PlayerPrefs.SetInt ("AddTime", PlayerPrefs.GetInt ("AddTime") + 1);
			AddTimeLabel.text = PlayerPrefs.GetInt ("AddTime").ToString ();
		}
	}



	public void cancelWatchVideo()
	{
		ResumeButton ();
		unityAdsWindow.SetActive (false);
	}


   

    /// <summary>
    /// Works only while running: saves the game, lifts the overlay's panel to sorting order 3 so it
    /// covers the screen, sets its fade target to fully opaque, and leaves after a delay.
    /// </summary>
    public void HomeButton()
    {
        if (Time.timeScale == 1)
        {
            Map.GamePlay.SaveGame();
            BG_che.SetActive(true);
			BG_che.GetComponentInParent<UIPanel>().sortingOrder = 3;
            BG_che.GetComponent<TweenAlpha>().to = 1;
			StartCoroutine("HomeBtn");
        }
    }

    /// <summary>
    /// WaitForSeconds follows scaled time, so this finishes only when timeScale is not 0; its
    /// callers start it only when timeScale is 1.
    /// </summary>
    IEnumerator HomeBtn()
    {
        yield return new WaitForSeconds(0.75f);
        Application.LoadLevel(0);
    }

    /// <summary>
    /// With a stored change, it calls ResetMap and then CheckAndSwapThings in that order, shows
    /// effNew and spends one; otherwise it opens the ad offer for a change.
    /// </summary>
    public void ChangeButton()
    {
        if (PlayerPrefs.GetInt("Change") > 0)
        {
            Map.GamePlay.ResetMap();
            Map.GamePlay.CheckAndSwapThings();
			effNew.SetActive(true);
			PlayerPrefs.SetInt("Change", PlayerPrefs.GetInt("Change") - 1);
			PlayerPrefs.Save();
			ChangeLabel.text = PlayerPrefs.GetInt("Change").ToString();
        }
        else
        {
			helpNum=2;

			    if (Time.timeScale == 1)
				{
					GiveLabel.GetComponent<TextViewEffect>().ResetTextGive();
					MainCamera.cullingMask = newMask;
					Time.timeScale = 0;
					GroupButton.SetActive(false);
					LabelGroup.SetActive(false);
				}
			
				unityAdsWindow.SetActive (true);
				unityAdsWindow.GetComponent<TweenPosition>().ResetToBeginning();
				unityAdsWindow.GetComponent<TweenPosition>().Play(true);
        }
    }
	/// <summary>
	/// Activated by ChangeButton each time a stored change is used.
	/// </summary>
	public GameObject effNew;

    /// <summary>
    /// Opens the shop only while running, pausing the game and refreshing all four counts from
    /// PlayerPrefs.
    /// </summary>
    public void LifeButton()
    {
        if (Time.timeScale == 1)
        {
            Time.timeScale = 0;
            MainCamera.cullingMask = newMask;
            Shop.ShopTable.SetActive(true);
            Shop.ShopTable.GetComponent<TweenPosition>().PlayForward();
            BG_che.SetActive(true);
            BG_che.GetComponent<TweenAlpha>().PlayForward();
            Shop.AddTime.text = PlayerPrefs.GetInt("AddTime").ToString();
            Shop.Hint.text = PlayerPrefs.GetInt("Hint").ToString();
            Shop.Life.text = PlayerPrefs.GetInt("Life").ToString();
            Shop.Change.text = PlayerPrefs.GetInt("Change").ToString();
        }
    }

	/// <summary>
	/// Takes 120 off the elapsed time, clamped at 0: TimeGame 200 becomes 80, and 90 becomes 0. The
	/// slider rises to match.
	/// </summary>
	public void AddTime()
	{
		if (PlayerPrefs.GetInt("AddTime") > 0)
		{
			if ((Map.GamePlay.TimeGame - 120) < 0)
            {
                Map.GamePlay.TimeGame = 0;
            }
            else
            {
                Map.GamePlay.TimeGame -= 120;
            }
			PlayerPrefs.SetInt("AddTime", PlayerPrefs.GetInt("AddTime") - 1);
			PlayerPrefs.Save();
			AddTimeLabel.text = PlayerPrefs.GetInt("AddTime").ToString();
		}
		else
		{
		helpNum=3;
			if (Time.timeScale == 1)
				{
					GiveLabel.GetComponent<TextViewEffect>().ResetTextGive();
					MainCamera.cullingMask = newMask;
					Time.timeScale = 0;
					GroupButton.SetActive(false);
					LabelGroup.SetActive(false);
				}

			
			unityAdsWindow.SetActive (true);
			unityAdsWindow.GetComponent<TweenPosition>().ResetToBeginning();
			unityAdsWindow.GetComponent<TweenPosition>().Play(true);
		}
	}
	
	/// <summary>
	/// Opens the pause window only while running and requests an ad.
	/// </summary>
	public void PauseButton()
    {
        if (Time.timeScale == 1)
        {
			GiveLabel.GetComponent<TextViewEffect>().ResetTextGive();
			MainCamera.cullingMask = newMask;
			Time.timeScale = 0;
			optionWindow.SetActive (true);
			GroupButton.SetActive(false);
			LabelGroup.SetActive(false);
			GoogleAdmob.ins.showAdsGG();
        }
    }
	
	/// <summary>
	/// Undoes every pause step without checking state; the ad window handlers also call it.
	/// </summary>
	public void ResumeButton()
    {
        MainCamera.cullingMask = oldMask;
		Time.timeScale = 1;
		ResumeBtn.SetActive(false);
        optionWindow.SetActive (false);
        GroupButton.SetActive(true);
		LabelGroup.SetActive(true);
    }

    public void ExitButton()
    {
        if (Time.timeScale == 1)
        {
            GiveLabel.GetComponent<TextViewEffect>().ResetTextGive();
            Time.timeScale = 0;
            MainCamera.cullingMask = newMask;
            QuitWindow.SetActive(true);
            QuitWindow.GetComponent<TweenAlpha>().PlayForward();
            BG_che.SetActive(true);
            BG_che.GetComponent<TweenAlpha>().PlayForward();
        }
    }
	
	/// <summary>
	/// The time scale is reset first, as in CloseButton: the pause and quit windows set it to 0,
	/// and the wait in ReplayBtn follows it.
	/// </summary>
	public void ReplayButton()
    {
		Time.timeScale = 1;
		StartCoroutine("ReplayBtn");
    }
	
	/// <summary>
	/// After 1 s of scaled time, which ReplayButton ensures can pass, it reloads the current scene.
	/// </summary>
	IEnumerator ReplayBtn()
    {
		checkAds = false;
		yield return new WaitForSeconds(1);
		QuitWindow.SetActive(false);
		Application.LoadLevel(Application.loadedLevel);
    }
	
	/// <summary>
	/// Same exit as HomeButton but without saving; the game-over path leaves timeScale at 1, so the
	/// check passes there.
	/// </summary>
	public void GO_CloseButton()
    {
        if (Time.timeScale == 1)
        {
            BG_che.SetActive(true);
			BG_che.GetComponentInParent<UIPanel>().sortingOrder = 3;
            BG_che.GetComponent<TweenAlpha>().to = 1;
            StartCoroutine("HomeBtn");
        }
    }

    /// <summary>
    /// Saves before quitting; Application.Quit has no effect in the editor.
    /// </summary>
    public void QuitButton()
    {
        Map.GamePlay.SaveGame();

        Application.Quit();
    }

    /// <summary>
    /// After 4 s it fades the win window, stops the fireworks, and 1 s later loads scene 0.
    /// </summary>
    IEnumerator QuitGame()
    {
        yield return new WaitForSeconds(4);
		WinWindow.GetComponent<TweenAlpha>().PlayReverse();
        StopCoroutine("Firework");
        yield return new WaitForSeconds(1);
        Application.LoadLevel(0);
    }

    /// <summary>
    /// The time scale goes back to 1 first, so the 1 s scaled wait in CloseQuitWindown can pass
    /// before the window is hidden and the mask restored.
    /// </summary>
    public void CloseButton()
    {
        Time.timeScale = 1;
        StartCoroutine("CloseQuitWindown");
    }

    IEnumerator CloseQuitWindown()
    {
        yield return new WaitForSeconds(1);
        QuitWindow.SetActive(false);
		MainCamera.cullingMask = oldMask;
        yield return null;
    }

	/// <summary>
	/// Rewinds the shop slide tween and hides the shop, then shows the purchase window in its
	/// place.
	/// </summary>
	IEnumerator BuyItemInGame()
	{
        print("TEST");
		Shop.ShopTable.GetComponent<TweenPosition>().ResetToBeginning();
		Shop.ShopTable.SetActive(false);
		BuyItemWindow.SetActive(true);
		yield return new WaitForSeconds(0.1f);
	}

	/// <summary>
	/// Returns from the purchase window to the shop.
	/// </summary>
	public void BuyItemOK()
	{
		Shop.ShopTable.SetActive(true);
		BuyItemWindow.SetActive(false);
		switch (KeyItem)
		{
			case 1:
				break;
			case 2:
				break;
			case 3:
				break;
			case 4:
				break;
			default:
				break;
		}
	}

	public void QuitBuyItemWindow()
	{
		Shop.ShopTable.SetActive(true);
		BuyItemWindow.SetActive(false);
	}

	/// <summary>
	/// Records KeyItem 1; the purchase window opens only when GameConfig.SMS_VERSION is true,
	/// otherwise only KeyItem changes.
	/// </summary>
	public void Shop_Life()
	{
		KeyItem = 1;
		if (GameConfig.SMS_VERSION)
		{
			StartCoroutine("BuyItemInGame");
		}
	}

	/// <summary>
	/// Adds 3 lives when GameConfig.SMS_VERSION is true and 1 otherwise, then refreshes both the
	/// shop label and the in-game label.
	/// </summary>
	public void AddItem_Life()
	{
		if (GameConfig.SMS_VERSION)
		{
			PlayerPrefs.SetInt("Life", PlayerPrefs.GetInt("Life") + 3);
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetInt("Life", PlayerPrefs.GetInt("Life") + 1);
			PlayerPrefs.Save();
		}
		Shop.Life.text = PlayerPrefs.GetInt("Life").ToString();
		LifeLabel.text = PlayerPrefs.GetInt("Life").ToString();
	}

	public void Shop_AddTime()
	{
		KeyItem = 2;
		if (GameConfig.SMS_VERSION)
		{
			StartCoroutine("BuyItemInGame");
		}
	}

	/// <summary>
	/// Adds one add-time item in either branch and refreshes both labels.
	/// </summary>
	public void AddItem_AddTime()
	{
		if (GameConfig.SMS_VERSION)
		{
			PlayerPrefs.SetInt("AddTime", PlayerPrefs.GetInt("AddTime") + 1);
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetInt("AddTime", PlayerPrefs.GetInt("AddTime") + 1);
			PlayerPrefs.Save();
		}
		AddTimeLabel.text = PlayerPrefs.GetInt("AddTime").ToString();
		Shop.AddTime.text = PlayerPrefs.GetInt("AddTime").ToString();
	}

	public void Shop_Change()
	{
		KeyItem = 3;
		if (GameConfig.SMS_VERSION)
		{
			StartCoroutine("BuyItemInGame");
		}
	}

	public void AddItem_Change()
	{
		if (GameConfig.SMS_VERSION)
		{
			PlayerPrefs.SetInt("Change", PlayerPrefs.GetInt("Change") + 1);
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetInt("Change", PlayerPrefs.GetInt("Change") + 1);
			PlayerPrefs.Save();
		}
		ChangeLabel.text = PlayerPrefs.GetInt("Change").ToString();
		Shop.Change.text = PlayerPrefs.GetInt("Change").ToString();
	}

	public void Shop_Hint()
	{
		KeyItem = 4;
		if (GameConfig.SMS_VERSION)
		{
			StartCoroutine("BuyItemInGame");
		}
	}

	public void AddItem_Hint()
	{
		if (GameConfig.SMS_VERSION)
		{
			PlayerPrefs.SetInt("Hint", PlayerPrefs.GetInt("Hint") + 1);
			PlayerPrefs.Save();
		}
		else
		{
			PlayerPrefs.SetInt("Hint", PlayerPrefs.GetInt("Hint") + 1);
			PlayerPrefs.Save();
		}
		HintLabel.text = PlayerPrefs.GetInt("Hint").ToString();
		Shop.Hint.text = PlayerPrefs.GetInt("Hint").ToString();
	}
	
	/// <summary>
	/// Restores the time scale first so CloseShop's scaled 1 s wait can pass before the shop hides.
	/// </summary>
	public void Shop_Close()
    {
		Time.timeScale = 1;
        StartCoroutine("CloseShop");
    }

    IEnumerator CloseShop()
    {
        yield return new WaitForSeconds(1);
        Shop.ShopTable.SetActive(false);
		MainCamera.cullingMask = oldMask;
        yield return null;
    }

    public void DebugTest()
    {
        Debug.Log("aaaaaaaaaaaaaaaa");
    }

    /// <summary>
    /// Stores mode 0 and redraws the mode buttons and background at once.
    /// </summary>
    public void applyMode1()
    {
        PlayerPrefs.SetInt("modeGame", 0);
        PlayerPrefs.Save();
        loadUIModeGame();
    }

    public void applyMode2()
    {
        PlayerPrefs.SetInt("modeGame", 1);
        PlayerPrefs.Save();
        loadUIModeGame();
    }
    /// <summary>
    /// The selected mode shows its sprite with the "a" suffix and the other shows its plain sprite;
    /// Map.ins.loadUIBg then updates the background.
    /// </summary>
    void loadUIModeGame()
    {
        if (PlayerPrefs.GetInt("modeGame") == 0)
        {
            mode1.spriteName = "mode1a";
            mode2.spriteName = "mode2";
        }
        else
        {
            mode1.spriteName = "mode1";
            mode2.spriteName = "mode2a";
        }
        Map.ins.loadUIBg();
    }
	/// <summary>
	/// Ad offer window, opened by the item buttons when their count is used up and hidden by
	/// watchVideoCompleted or cancelWatchVideo.
	/// </summary>
	public GameObject unityAdsWindow;

}
