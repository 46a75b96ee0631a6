/*
 * Builds the menu and game scenes in code and registers them with Player under indexes 0 and 1:
 * index 0 is the scene Program.Start loads first, and index 1 is the one Program.Show checks
 * before printing the board. Each builder creates objects with Obj and Add, hangs them under a UI
 * Root and stores each object or component in the public field of GUIMenu, GUIManager or Map that
 * reads it. Labels fills the label fields of the nested text and shop holders by reflection, so
 * those holders must exist before it runs. Objects created with active false start hidden, and
 * both scenes call Analytics, which adds the same ad and analytics objects to each.
 */
using UnityEngine;

/// <summary>
/// The two scenes, built in code as the Unity editor would have saved them: every public field
/// that the scripts read is wired to an object carrying the components they get from it, windows
/// inactive at start.
/// </summary>
public static class Scenes
{
	public static void Register()
	{
		Player.AddScene(0, "menu", Menu);
		Player.AddScene(1, "game", Game);
	}

	static GameObject Obj(string name, GameObject parent, bool active = true)
	{
		var go = new GameObject(name);
		// The parent is set before SetActive, so an inactive object sits at its place in the
		// hierarchy from the start; a null parent leaves it at the root.
		if (parent != null) go.transform.parent = parent.transform;
		go.SetActive(active);
		return go;
	}

	/// <summary>
	/// Returns the component rather than its object, so callers add .gameObject where the field
	/// wants the object, as for the tweened windows.
	/// </summary>
	static T Add<T>(string name, GameObject parent, bool active = true) where T : Component
	{
		return Obj(name, parent, active).AddComponent<T>();
	}

	/// <summary>Wires each named UILabel field of holder to a new label under parent.</summary>
	static void Labels(object holder, GameObject parent, string names)
	{
		// Names are split on single spaces, and each must be a public field of holder's own type,
		// spelled the same; otherwise GetField returns null and SetValue throws, and a double
		// space gives an empty name that fails the same way. Each label object takes its field's
		// name.
		foreach (string name in names.Split(' '))
			holder.GetType().GetField(name).SetValue(holder, Add<UILabel>(name, parent));
	}

	static void Analytics()
	{
		// The GoogleAnalyticsV4 component gets its own root object and is wired into
		// AnalyticManager; both scenes call this, so each scene gets its own copies.
		Add<AnalyticManager>("AnalyticManager", null).googleAnalytics = Add<GoogleAnalyticsV4>("GoogleAnalytics", null);
		Add<GoogleAdmob>("GoogleAdmob", null);
	}

	static Camera MainCamera(GameObject root)
	{
		Camera cam = Add<Camera>("Camera", root);
		// The tag lets Camera.main find this camera for as long as it is enabled.
		cam.gameObject.tag = "MainCamera";
		return cam;
	}

	static void Menu()
	{
		GUIMenu menu = Add<GUIMenu>("GUIMenu", null);
		// The holders are plain objects, not components, and must be created before Labels runs,
		// because Labels calls GetType on them.
		menu.TextGAME = new GUIMenu.TextInGame();
		menu.Shop = new GUIMenu.ShopWindown();
		GameObject root = Obj("UI Root", null);
		MainCamera(root);

		menu.MainMenu = Obj("MainMenu", root);
		menu.ButtonWindow = Obj("ButtonWindow", menu.MainMenu);
		menu.ButtonGroup = Obj("ButtonGroup", menu.ButtonWindow);
		Labels(menu.TextGAME, menu.ButtonGroup, "NewGame Help Shop Setting");
		menu.ResumeButton = Obj("ResumeButton", menu.ButtonWindow, false);
		Labels(menu.TextGAME, menu.ResumeButton, "Resume");
		menu.resumeButtonFake = Obj("resumeButtonFake", menu.ButtonWindow);
		Labels(menu.TextGAME, menu.resumeButtonFake, "btnResumeFake");
		menu.DifficultyWindow = Obj("DifficultyWindow", menu.MainMenu, false);
		Labels(menu.TextGAME, menu.DifficultyWindow, "Easy Normal Hard");
		menu.Bird = Obj("Bird", menu.MainMenu);
		menu.Bird.AddComponent<Animator>();
		menu.Bird.AddComponent<BirdController1>();

		menu.OptionWindow = Obj("OptionWindow", root, false);
		Labels(menu.TextGAME, menu.OptionWindow, "Op_SoundTrack1 Op_SoundTrack2 Op_Vibrator1 Op_Vibrator2 Op_Language1 Op_Language2");
		menu.SoundCheck = Add<UIToggle>("SoundCheck", menu.OptionWindow);
		menu.VibratorCheck = Add<UIToggle>("VibratorCheck", menu.OptionWindow);
		menu.LanguageCheck = Add<UIToggle>("LanguageCheck", menu.OptionWindow);
		menu.VolumeSlider = Add<UISlider>("VolumeSlider", menu.OptionWindow);
		menu.VolumeSprite = Add<UISprite>("VolumeSprite", menu.OptionWindow);
		menu.VolumeSprite.spriteName = "media-volume-3";

		// HelpWindow carries a TweenAlpha and HelpTable a TweenPosition on the object itself,
		// which is where Show looks for a tween's direction.
		menu.HelpWindow = Add<TweenAlpha>("HelpWindow", root, false).gameObject;
		menu.HelpTable = Add<TweenPosition>("HelpTable", menu.HelpWindow).gameObject;
		Labels(menu.TextGAME, menu.HelpTable, "HelpTable HelpText");
		UIViewport viewport = Add<UIViewport>("HelpCamera", root);
		// The viewport's corners are children of HelpTable, so they move with it.
		viewport.topLeft = Obj("TopLeft", menu.HelpTable).transform;
		viewport.topLeft.position = new Vector3(-0.5f, 0.5f, 0);
		viewport.bottomRight = Obj("BottomRight", menu.HelpTable).transform;
		viewport.bottomRight.position = new Vector3(0.5f, -0.5f, 0);

		menu.ExitWindow = Add<TweenPosition>("ExitWindow", root, false).gameObject;
		Labels(menu.TextGAME, menu.ExitWindow, "QuitText btnExitGame");
		menu.BlurBG = Add<TweenAlpha>("BlurBG", root, false).gameObject;

		menu.Shop.ShopTable = Add<TweenPosition>("ShopTable", root, false).gameObject;
		Labels(menu.TextGAME, menu.Shop.ShopTable, "titleShop Shop_life Shop_addtime Shop_change Shop_hint btnReload btnTime btnHint btnExitShop");
		Labels(menu.Shop, menu.Shop.ShopTable, "Life AddTime Change Hint");
		menu.sprButtonReload = Add<UISprite>("ButtonReload", menu.Shop.ShopTable);
		menu.sprButtonTime = Add<UISprite>("ButtonTime", menu.Shop.ShopTable);
		menu.sprButtonHint = Add<UISprite>("ButtonHint", menu.Shop.ShopTable);
		menu.tabReload = Obj("tabReload", menu.Shop.ShopTable);
		menu.tabTime = Obj("tabTime", menu.Shop.ShopTable, false);
		menu.tabHint = Obj("tabHint", menu.Shop.ShopTable, false);
		menu.BuyItemWindow = Obj("BuyItemWindow", root, false);
		Labels(menu.TextGAME, menu.BuyItemWindow, "BuyItemText");
		menu.BuyLevelWindow = Obj("BuyLevelWindow", root, false);
		Labels(menu.TextGAME, menu.BuyLevelWindow, "BuyLevelText");
		menu.loadingFake = Obj("loadingFake", root, false);

		menu.LevelMap = Obj("LevelMap", root, false);
		menu.LevelMap_pop = Add<TweenPosition>("LevelMap_pop", menu.LevelMap, false).gameObject;
		Labels(menu.TextGAME, menu.LevelMap_pop, "LevelMap selectLevel");
		// Makes eight level entries, the same count as Map.Win's level limit, each with three
		// children named Star1 to Star3; menu.Level must already hold at least eight slots.
		for (int a = 0; a < 8; a++)
		{
			menu.Level[a] = Obj("Level" + (a + 1), menu.LevelMap_pop);
			for (int star = 1; star <= 3; star++) Obj("Star" + star, menu.Level[a]);
		}
		// A clip carries only a name, and the PlaySound stub prints that name.
		menu.Sound_GameMenu = new AudioClip { name = "GameMenu" };
		Analytics();
	}

	static void Game()
	{
		GUIManager gm = Add<GUIManager>("GUIManager", null);
		gm.TextGamePlay = new GUIManager.TextInGamePlay();
		gm.Shop = new GUIManager.ShopWindown();
		GameObject root = Add<UIPanel>("UI Root", null).gameObject;
		gm.MainCamera = MainCamera(root);
		// Only bit 8 is set, the value 256; Show prints camera masks as these integers.
		gm.newMask = 1 << 8;
		Map map = Add<Map>("Map", null);
		map.Background = Add<UISprite>("Background", root);
		map.Board = Add<TweenPosition>("Board", root).gameObject;
		// The tile prefab is a live scene object with no parent. Map.LoadGame copies it once per
		// tile and reads UISprite and ChooseScript from each copy, and Show reads each copy's
		// Animator Choose flag.
		map.ThingPrefab = Obj("Thing", null);
		map.ThingPrefab.AddComponent<UISprite>();
		map.ThingPrefab.AddComponent<Animator>();
		map.ThingPrefab.AddComponent<ChooseScript>();
		Player.Prefab(map.ThingPrefab);

		gm.LabelGroup = Add<TweenPosition>("LabelGroup", root).gameObject;
		gm.LevelLabel = Add<UILabel>("LevelLabel", gm.LabelGroup);
		gm.UISlider = Add<UISlider>("TimeSlider", gm.LabelGroup);
		gm.starTb1 = Obj("starTb1", gm.LabelGroup, false);
		gm.starTb2 = Obj("starTb2", gm.LabelGroup, false);
		gm.starTb3 = Obj("starTb3", gm.LabelGroup, false);
		gm.GroupButton = Add<TweenPosition>("GroupButton", root).gameObject;
		gm.LifeLabel = Add<UILabel>("LifeLabel", gm.GroupButton);
		gm.HintLabel = Add<UILabel>("HintLabel", gm.GroupButton);
		gm.ChangeLabel = Add<UILabel>("ChangeLabel", gm.GroupButton);
		gm.AddTimeLabel = Add<UILabel>("AddTimeLabel", gm.GroupButton);
		gm.ResumeBtn = Obj("ResumeBtn", root, false);

		gm.optionWindow = Obj("optionWindow", root, false);
		Labels(gm.TextGamePlay, gm.optionWindow, "titlePause btnReplay themes");
		gm.mode1 = Add<UISprite>("mode1", gm.optionWindow);
		gm.mode2 = Add<UISprite>("mode2", gm.optionWindow);
		gm.mode1.spriteName = "mode1";
		gm.mode2.spriteName = "mode2a";
		gm.QuitWindow = Add<TweenAlpha>("QuitWindow", root, false).gameObject;
		Labels(gm.TextGamePlay, gm.QuitWindow, "QuitWindown Quit");
		gm.GameOverWindow = Add<TweenAlpha>("GameOverWindow", root, false).gameObject;
		Labels(gm.TextGamePlay, gm.GameOverWindow, "GameOver Again");

		gm.WinWindow = Add<TweenAlpha>("WinWindow", root, false).gameObject;
		Labels(gm.TextGamePlay, gm.WinWindow, "Win_WIN NextGame ThreeStar");
		gm.Label_NextGame = Add<UILabel>("Label_NextGame", gm.WinWindow);
		// Each popper starts inactive with both a TweenScale and a TweenAlpha; Item_WIN then also
		// gets a UISprite.
		gm.Star1 = Popper("Star1", gm.WinWindow).gameObject;
		gm.Star2 = Popper("Star2", gm.WinWindow).gameObject;
		gm.Star3 = Popper("Star3", gm.WinWindow).gameObject;
		gm.Item_WIN = Popper("Item_WIN", gm.WinWindow).gameObject.AddComponent<UISprite>();
		gm.BackButton = Add<TweenAlpha>("BackButton", gm.WinWindow).gameObject;
		gm.NextButton = Add<TweenAlpha>("NextButton", gm.WinWindow).gameObject;
		// BG_che sits under its own FadePanel, a second UIPanel beside the root one, and starts
		// hidden.
		gm.BG_che = Add<TweenAlpha>("BG_che", Add<UIPanel>("FadePanel", root).gameObject, false).gameObject;

		gm.Shop.ShopTable = Add<TweenPosition>("ShopTable", root, false).gameObject;
		Labels(gm.TextGamePlay, gm.Shop.ShopTable, "Shop Shop_Life Shop_AddTime Shop_Change Shop_Hint");
		Labels(gm.Shop, gm.Shop.ShopTable, "Life AddTime Change Hint");
		gm.Shop.SMS = Obj("SMS", gm.Shop.ShopTable);
		gm.BuyItemWindow = Obj("BuyItemWindow", root, false);
		Labels(gm.TextGamePlay, gm.BuyItemWindow, "BuyItemText");
		gm.unityAdsWindow = Add<TweenPosition>("unityAdsWindow", root, false).gameObject;
		Labels(gm.TextGamePlay, gm.unityAdsWindow, "labelWatchVideo labelW");
		// Must follow the Labels call on the line above, which creates labelWatchVideo;
		// TextViewEffect then finds that label with GetComponent on the same object.
		gm.GiveLabel = gm.TextGamePlay.labelWatchVideo.gameObject;
		gm.GiveLabel.AddComponent<TextViewEffect>();

		gm.effNew = Effect("effNew", root);
		// OnlyDeactivate is set while the effect is still active; the effect is then hidden until
		// it is used.
		gm.effNew.GetComponent<CFX_AutoDestructShuriken>().OnlyDeactivate = true;
		gm.effNew.SetActive(false);
		gm.FW_red = Firework("FW_red");
		gm.FW_blue = Firework("FW_blue");
		gm.FW_orange = Firework("FW_orange");
		gm.FW_green = Firework("FW_green");
		gm.MaxWidth = 3;
		gm.MaxHeight = 2;
		gm.Sound_FireWork = new AudioClip { name = "FireWork" };
		gm.Sound_Star = new AudioClip { name = "Star" };
		gm.Collect_Item = new AudioClip { name = "Collect_Item" };
		Analytics();
	}

	static TweenScale Popper(string name, GameObject parent)
	{
		TweenScale scale = Add<TweenScale>(name, parent, false);
		scale.gameObject.AddComponent<TweenAlpha>();
		return scale;
	}

	static GameObject Effect(string name, GameObject parent)
	{
		GameObject effect = Add<CFX_AutoDestructShuriken>(name, parent).gameObject;
		effect.AddComponent<Renderer>();
		return effect;
	}

	static GameObject Firework(string name)
	{
		// Fireworks sit at the scene root, unlike effNew, and are registered with Player.Prefab
		// like the tile.
		GameObject firework = Effect(name, null);
		Player.Prefab(firework);
		return firework;
	}
}
