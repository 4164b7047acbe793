// The scenes, as Unity would load them from the scene files: each builder makes the GameObjects, adds the
// game's components and sets what a scene sets in the Inspector. Art is blank placeholders.
using System.Collections.Generic;
using MelviVia.MissionSystem;
using Opsive.ThirdPersonController;
using Opsive.ThirdPersonController.Demos.Adventure;
using TacticalAI;
using UnityEngine;
using UnityEngine.UI;
using WhiteCat.Tween;

/// <summary>
/// Each builder only creates GameObjects, adds components and fills their fields; the added
/// components do all the work once the scene runs.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// WebManager appends this number to its data URL as the gameId value, so the data it fetches
	/// belongs to this game.
	/// </summary>
	public const int GameID = 1;

	public static void Register()
	{
		Host.RegisterScene("Splash", Splash);
		// MainMenu and GameOver build the same panels and differ only in the state StateChanger is
		// given to start in.
		Host.RegisterScene("MainMenu", () => Menu(GameManager.State.MAIN_MENU));
		Host.RegisterScene("GameOver", () => Menu(GameManager.State.GAME_OVER));
		Host.RegisterScene("GamePlay", GamePlay);
		Host.RegisterScene("TestScene", TestScene);
		Host.RegisterScene("TestAdmob", TestAdmob);
	}

	#region helpers
	/// <summary>
	/// Tags set here (MenuSystem, gameplaycontroller, Pointer) must exist in the project's tag
	/// list, because Unity throws when an undefined tag is assigned.
	/// </summary>
	private static GameObject Make(string name, Transform parent = null, bool active = true, string tag = "Untagged")
	{
		GameObject go = new GameObject(name);
		go.transform.SetParent(parent);
		// Panels are created inactive, so in Unity a controller added to one does not run Awake
		// until the panel is first activated, as GameState.Init does.
		go.SetActive(active);
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// Each call makes a new GameObject that holds just this one component, so the result is never
	/// shared with another helper call.
	/// </summary>
	private static T Add<T>(string name, Transform parent = null) where T : Component, new()
	{
		return Make(name, parent).AddComponent<T>();
	}

	private static Text Label(string name, Transform parent, string text = "")
	{
		Text label = Add<Text>(name, parent);
		label.text = text;
		return label;
	}

	/// <summary>
	/// TextFlicker looks up its Text with GetComponent, so the flicker has to go on the label's own
	/// GameObject.
	/// </summary>
	private static Text FlickerLabel(string name, Transform parent)
	{
		Text label = Label(name, parent);
		label.gameObject.AddComponent<TextFlicker>();
		return label;
	}

	private static Sprite Art(string name)
	{
		// A blank 64 by 64 texture with its pivot at the bottom-left corner, named so the two
		// level sprites can be told apart.
		Sprite sprite = Sprite.Create(new Texture2D(64, 64), new Rect(0, 0, 64, 64), Vector2.zero);
		sprite.name = name;
		return sprite;
	}

	private static Transform Panel(Transform root, string name)
	{
		// Every screen is an inactive child of root tagged MenuSystem.
		return Make(name, root, false, "MenuSystem").transform;
	}
	#endregion

	#region scenes
	private static void Splash()
	{
		// WebManager and VedioRewardManager mark themselves as found in Start, survive scene loads
		// and destroy any later copy, so building them once here is enough.
		Make("DataManager").AddComponent<DataManager>();
		Make("AdsManager").AddComponent<AdsManager>();
		Make("InAppManager").AddComponent<InAppManager>();
		Make("DialogManager").AddComponent<DialogManager>();
		Make("CrossPromotionManager").AddComponent<CrossPromotionManager>().GameID = GameID;
		Make("WebManager").AddComponent<WebManager>().GameID = GameID;
		Make("VedioRewardManager").AddComponent<VedioRewardManager>();
		// The slider is made at the scene root, not under the Loading object.
		Add<PlayTweenLoading>("Loading").loadingBar = Add<Slider>("LoadingBar");
	}

	private static void Menu(GameManager.State startState)
	{
		GameManager gameManager = Add<GameManager>("GameManager");
		StateChanger stateChanger = Add<StateChanger>("StateChanger");
		stateChanger.gameStartState = startState;
		stateChanger.GameOverState = GameManager.State.GAME_OVER;
		Transform root = Make("UGUI Root").transform;

		Transform main = Panel(root, "Main_Menu_Screen");
		MainMenuController mainMenu = main.gameObject.AddComponent<MainMenuController>();
		mainMenu.soundOnButton = Make("SoundOn", main);
		mainMenu.soundOFFButton = Make("SoundOff", main);
		mainMenu.musicOnButton = Make("MusicOn", main);
		mainMenu.musicOFFButton = Make("MusicOff", main);
		mainMenu.removeAdsButton = Make("RemoveAds", main);
		// The chained assignment gives the main menu and GameManager the same inactive panel, and
		// the cross-promo image is made as its child.
		mainMenu.CrossPromoPanel = gameManager.panelCrossPromo = Make("CrossPromoPanel", main, false);
		gameManager.crossPromoImage = Add<Image>("CrossPromoImage", mainMenu.CrossPromoPanel.transform);
		mainMenu.playButtonEvent = GameManager.State.LEVEL_SELECTION;
		mainMenu.settingButtonEvent = GameManager.State.SETTING;
		mainMenu.StoreButtonEvent = GameManager.State.STORE;
		mainMenu.BonusButtonEvent = GameManager.State.BONUS;

		Transform setting = Panel(root, "Setting_Screen");
		SettingController settings = setting.gameObject.AddComponent<SettingController>();
		settings.musicSlider = Add<Slider>("MusicSlider", setting);
		settings.SoundSlider = Add<Slider>("SoundSlider", setting);
		settings.mainMenuButtonEvent = GameManager.State.MAIN_MENU;

		Transform levels = Panel(root, "Level_Selection_Screen");
		LevelController level = levels.gameObject.AddComponent<LevelController>();
		level.backButtonState = GameManager.State.MAIN_MENU;
		level.MissionSelectButtonState = GameManager.State.CHARACTER_SELECTION;
		// Both colours are white: enabled missions and their labels share it, while locked
		// missions use mid grey.
		level.enableColor = level.textEnableColor = new Color(1, 1, 1);
		level.disableColor = new Color(0.5f, 0.5f, 0.5f);
		level.enabledSprite = Art("MissionOpen");
		level.disableSprite = Art("MissionLocked");
		// Seven mission buttons, to match the seven missions GamePlay gives MissionManager and the
		// seven DoorStatus entries each Door gets.
		level.missionImages = new Image[7];
		for (int i = 0; i < 7; i++)
		{
			level.missionImages[i] = Add<Image>("Mission" + (i + 1), levels);
			level.missionImages[i].sprite = level.enabledSprite;
			Add<Button>("Button", level.missionImages[i].transform);
			// Labels read Mission 1 to Mission 7 because the index is shifted by one: i = 0 gives
			// Mission1 and "Mission 1".
			Label("MissionText", level.missionImages[i].transform, "Mission " + (i + 1)).color = level.textEnableColor;
		}

		// The gun menu is returned because the bonus wheel needs it to unlock the wheel's gun.
		CharacterSelectionController guns = GunMenu(root);

		Transform loading = Panel(root, "Loading_Screen");
		LoadingController loader = loading.gameObject.AddComponent<LoadingController>();
		// LoadingScreenManager finds LoadingController with GetComponent, so both go on the same
		// panel object; it loads levelToLoad, GamePlay, unless isGotoMainMenu sends it to
		// MainMenu.
		loading.gameObject.AddComponent<LoadingScreenManager>();
		loader.levelToLoad = "GamePlay";
		loader.loadingBar = Add<Slider>("LoadingBar", loading);
		loader.progressText = Label("Progress", loading, "0");

		Transform over = Panel(root, "Game_Over_Screen");
		GameOverController gameOver = over.gameObject.AddComponent<GameOverController>();
		gameOver.GaverOverSprite = Make("GameOverSprite", over);
		gameOver.MissionCompleteSprite = Make("MissionCompleteSprite", over);
		gameOver.nextMissionButton = Make("NextMission", over);

		BonusWheel(root, guns);
		// These screens get their controllers with no fields set.
		Panel(root, "Store_Screen").gameObject.AddComponent<StoreController>();
		Panel(root, "Coin_Store_Screen").gameObject.AddComponent<CoinStoreController>();
		Panel(root, "Help_Screen").gameObject.AddComponent<HelpController>();
		Panel(root, "Game_Objective_Screen").gameObject.AddComponent<GameObjectiveController>();
	}

	/// <summary>Eight guns: 1 free, 2 for a review, 3, 4 and 7 from the store, 5 the bonus mystery gun, 6 and 8 for coins.</summary>
	private static CharacterSelectionController GunMenu(Transform root)
	{
		Transform screen = Panel(root, "Character_Selection_Screen");
		CharacterSelectionController menu = screen.gameObject.AddComponent<CharacterSelectionController>();
		menu.screenName = ScreenName.BUTTON_SCREEN;
		menu.panelButtonScreen = Make("ButtonScreen", screen);
		menu.textTotalCoin = Label("TotalCoin", screen);
		menu.characterName = Label("GunName", screen);
		menu.labelCharacterPrice = Label("GunPrice", screen);
		menu.GernadePrice = 50;
		menu.isProgressBar = true;
		menu.accuracyProgressBar = Add<Slider>("Accuracy", screen);
		menu.demageProgressBar = Add<Slider>("Damage", screen);
		menu.fireRateProgressBar = Add<Slider>("FireRate", screen);
		menu.reloadeProgressBar = Add<Slider>("Reload", screen);

		// Indexed by gun number minus one: gun 6 costs 2000 and gun 8 costs 5000, while guns 1, 2
		// and 5 cost 0 because they are not bought.
		int[] prices = { 0, 0, 300, 400, 0, 2000, 700, 5000 };
		for (int n = 1; n <= 8; n++)
		{
			CharacterSelectionController.GUICharacter gun = new CharacterSelectionController.GUICharacter();
			gun.CharacterName = "Gun " + n;
			gun.characterPrice = prices[n - 1];
			gun.charaterGameObject = Make("Gun" + n, menu.panelButtonScreen.transform);
			gun.isFree = n == 1;
			gun.isplaceReview = n == 2;
			gun.isMystricDisableItem = n == 5;
			// Only guns 6 and 8 get the second buy button and coin objects below.
			gun.isSecodBuyButton = n == 6 || n == 8;
			gun.isDisplayName = gun.isDisplayPrice = gun.isItemInfo = true;
			gun.textItemName = Label("Gun" + n + "Name", screen);
			gun.textItemPrice = Label("Gun" + n + "Price", screen);
			gun.textItemInfo = FlickerLabel("Gun" + n + "Info", screen);
			// The stats run linearly with n and stay inside a slider's default 0 to 1 range: gun 1
			// has accuracy 0.38, damage 0.3, fire rate 0.8 and reload 0.55, and gun 8 has 0.94,
			// 1.0, 0.1 and 0.9.
			gun.AccValue = 0.3f + 0.08f * n;
			gun.demageValue = 0.2f + 0.1f * n;
			gun.fireRateValue = 0.9f - 0.1f * n;
			gun.reloadValue = 0.5f + 0.05f * n;
			if (gun.isplaceReview)
				gun.ReviewSprite = Make("Gun2Review", screen);
			if (gun.isMystricDisableItem)
				gun.MystryNguiSprite = Make("Gun5Mystery", screen);
			if (gun.isSecodBuyButton)
			{
				gun.firstBuyButton = Make("Gun" + n + "Buy", screen);
				gun.SecondBuyButton = Make("Gun" + n + "Select", screen);
				gun.CoinSprite = Make("Gun" + n + "Coin", screen);
			}
			menu.guiCharacterList.Add(gun);
		}

		SelectCharacter player = Add<SelectCharacter>("Player", screen);
		// HandsGun1 to HandsGun8 sit at indexes 0 to 7, matching the order of guiCharacterList,
		// and all eight start active until a gun button shows only one.
		player.guns = new GameObject[8];
		for (int n = 0; n < 8; n++)
			player.guns[n] = Make("HandsGun" + (n + 1), player.transform);
		player.characters = new GameObject[3];
		for (int n = 0; n < 3; n++)
			player.characters[n] = Make("Skin" + n, player.transform, n == 0);
		menu.ShowGunOnPlayerHands = player;
		return menu;
	}

	/// <summary>The wheel turns its six segments past a fixed pointer; segment colliders reach each other's pointer range, so one is always under it.</summary>
	private static void BonusWheel(Transform root, CharacterSelectionController guns)
	{
		Transform bonus = Panel(root, "Bonus_Screen");
		SpinWheelController controller = bonus.gameObject.AddComponent<SpinWheelController>();
		controller.characterSelectionController = guns;
		controller.labelSpinChance = Label("Chances", bonus);
		controller.labelSpinWheelPrize = Label("Prize", bonus);
		Spin spin = Add<Spin>("Wheel", bonus);
		// Only the clip's name is set, so it holds no audio data.
		spin.gameObject.AddComponent<AudioSource>().clip = new AudioClip { name = "WheelTick" };
		spin.labelSpinWheelPrize = controller.labelSpinWheelPrize;
		// The curve rises to 0.6 by time 0.3 and covers the remaining 0.4 over the rest, so it
		// climbs steeply and then flattens.
		spin.animationCurve = new AnimationCurve(new Keyframe(0, 0), new Keyframe(0.3f, 0.6f), new Keyframe(1, 1));
		// SPIN fills two of the six segments, and each other prize fills one.
		Prize[] prizes = { Prize.COINS_100, Prize.SPIN, Prize.COINS_500, Prize.GUN, Prize.COINS_1000, Prize.SPIN };
		for (int i = 0; i < prizes.Length; i++)
		{
			// Enum names go into the object names, for example Segment1_COINS_100.
			PrizeNumber segment = Add<PrizeNumber>("Segment" + (i + 1) + "_" + prizes[i], spin.transform);
			segment.prize = prizes[i];
			// Segments sit 60 degrees apart on a circle of radius 2: segment 1 at (0, 2), segment
			// 2 at about (1.73, 1) and segment 4 at (0, -2).
			double angle = i * System.Math.PI / 3;
			segment.transform.localPosition = new Vector3((float)System.Math.Sin(angle) * 2, (float)System.Math.Cos(angle) * 2, 0);
			CircleCollider2D circle = segment.gameObject.AddComponent<CircleCollider2D>();
			// Neighbouring centres are 2 apart, so the 0.6 circles do not touch each other;
			// halfway between two of them the pointer is about 1.04 from each centre, inside the
			// reach of 0.6 plus the pointer's default 0.5.
			circle.radius = 0.6f;
			spin.colliders.Add(circle);
		}
		GameObject pointer = Make("Pointer", bonus, true, "Pointer");
		// The pointer starts on segment 1's centre.
		pointer.transform.localPosition = new Vector3(0, 2, 0);
		pointer.AddComponent<CircleCollider2D>();
	}

	/// <summary>Three doors: the cell door needs its key, the office door is locked for good, the yard door needs no key and has a spawner. Odd missions end at the cell door, even ones at the yard door.</summary>
	private static void GamePlay()
	{
		StateChanger stateChanger = Add<StateChanger>("StateChanger");
		stateChanger.gameStartState = GameManager.State.GAME_PLAY;
		stateChanger.GameOverState = GameManager.State.GAME_OVER;
		Transform root = Make("UGUI Root").transform;
		Transform screen = Panel(root, "Game_Play_Screen");
		GameObject controllerObject = Make("GamePlayController", screen, true, "gameplaycontroller");
		GamePlayController controller = controllerObject.AddComponent<GamePlayController>();
		// The label's Text is returned, and the controller needs the TextFlicker on the same
		// object.
		controller.textFlickerPurchaseSucess = FlickerLabel("PurchaseText", screen).GetComponent<TextFlicker>();
		controller.inventoryHandler = Add<InventoryHandler>("Player");
		Text doorInfo = Label("DoorInfo", screen);
		Tweener doorInfoTween = doorInfo.gameObject.AddComponent<Tweener>();
		// This one disabled tween and the DoorInfo label are shared by all three doors.
		doorInfoTween.enabled = false;

		DoorKeyController keys = Add<DoorKeyController>("DoorKeyController");
		keys.doorEvent = "OnDoorInteracted";
		// The player starts holding only CellKey, so checking for CellKey succeeds and checking
		// for OfficeKey fails.
		keys.doorKeys.Add("CellKey");
		Door("CellDoor", "CellKey", "CellDoorOpened", doorInfo, doorInfoTween, false, false, "You need the cell key");
		Door("OfficeDoor", "OfficeKey", "OfficeDoorOpened", doorInfo, doorInfoTween, true, false, "This door is locked for good");
		// The yard door has an empty key name and is the only door that gets a spawner.
		Door("YardDoor", string.Empty, "YardDoorOpened", doorInfo, doorInfoTween, false, true, string.Empty);

		Add<ControllerScript>("AI");
		Add<SoundMaker>("Alarm").teamsThatShouldHear = new[] { 1, 2 };
		Add<EventManager>("EventManager");
		MissionManager missions = Add<MissionManager>("MissionManager");
		// MissionManager reads this list by DataManager.Instance.selectedMission, so the order
		// matters: selectedMission 1 gives Mission 2, which needs YardDoorOpened.
		for (int i = 0; i < 7; i++)
		{
			MissionManager.Mission mission = new MissionManager.Mission();
			mission.missionName = "Mission " + (i + 1);
			// i = 0, 2, 4 and 6 (Missions 1, 3, 5 and 7) need CellDoorOpened, and the other three
			// need YardDoorOpened.
			mission.events.Add(i % 2 == 0 ? "CellDoorOpened" : "YardDoorOpened");
			missions.missions.Add(mission);
		}
	}

	private static void Door(string name, string keyName, string doorEvent, Text info, Tweener infoTween, bool permanentLock, bool noKey, string doorInfo)
	{
		// Doors sit at the scene root, each with its own disabled Tweener and an AudioSource.
		GameObject go = Make(name);
		go.AddComponent<Tweener>().enabled = false;
		go.AddComponent<AudioSource>();
		DoorOpenInteractable door = go.AddComponent<DoorOpenInteractable>();
		door.keyName = keyName;
		door.DoorName = name;
		door.DoorEvent = doorEvent;
		door.doorinfoText = info;
		door.DoorInfoTween = infoTween;
		door.doorSound = new AudioClip { name = "DoorCreak" };
		if (noKey)
			door.doorSpawner = Make(name + "Spawner", null, false);
		// One status per mission name, Mission 1 to Mission 7, all with the same settings;
		// isDoorSpawner follows noKey.
		for (int i = 0; i < 7; i++)
		{
			DoorOpenInteractable.DoorStatus status = new DoorOpenInteractable.DoorStatus();
			status.missionName = "Mission " + (i + 1);
			status.isPermentLock = permanentLock;
			status.isNOKeyNeed = noKey;
			status.isDoorSpawner = noKey;
			status.DoorInfo = doorInfo;
			door.doorStatus.Add(status);
		}
	}

	private static void TestScene()
	{
		Add<Assets.TestScene.TestSceneNewUiScript>("TestScene");
		Make("buttonProgressDialogMB");
	}

	private static void TestAdmob()
	{
		Make("DataManager").AddComponent<DataManager>();
		Make("AdsManager").AddComponent<AdsManager>();
		TestAdmob test = Add<TestAdmob>("TestAdmob");
		// Both result labels are children of the TestAdmob object.
		test.succss = Label("Success", test.transform);
		test.failed = Label("Failed", test.transform);
	}
	#endregion
}
