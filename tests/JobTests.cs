/*
 * Each test drives the one booted game shared through the "game" collection, so xUnit runs these
 * tests one at a time and all of them see the same singletons (GameManager, DataManager,
 * WebManager and the others). Most tests start with Fresh to wipe the save and reload a scene.
 * They then send Run commands of the form "click Object Method args" or "press Button fields",
 * with one frame after each, and check active objects, UI texts, saved values, the GameManager
 * state and the captured console output. Values a test sets on a singleton stay set for later
 * tests unless it restores them.
 */
using System.Linq;
using DarkTonic.MasterAudio;
using Opsive.ThirdPersonController;
using TacticalAI;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;
using static Game;

/// <summary>One test for each thing the game does, from the game's start through the example's scenes and commands.</summary>
[Collection("game")]
public class JobTests
{
	/// <summary>
	/// Picking mission index 0 on the level selection screen opens the gun menu
	/// (CHARACTER_SELECTION), as the mission test checks for index 1.
	/// </summary>
	private const string OpenGunMenu = "click Level_Selection_Screen OnSelectMissionButtonClick 0";
	private const string OpenMissions = "click Main_Menu_Screen OnPlayButtonClick";

	/// <summary>
	/// Frames here runs without the sleeps the fixture's boot loop uses, so the timing is counted
	/// in frames only: 10, then 30, then 60 in all before the scene must be MainMenu.
	/// </summary>
	[Fact]
	public void Boot_SplashLoadsTheMainMenuWithAMovingBar_AndEachStateShowsItsPanel()
	{
		Host.LoadScene("Splash");
		Frames(10);
		float early = GameObject.Find("LoadingBar").GetComponent<Slider>().value;
		Frames(20);
		// The range makes the bar prove it moved. If early is 0.2 and the later value is 0.5, the
		// range is 0.01 to 0.49 and the check passes. If both are 0.2, the upper bound 0.19 fails
		// it.
		Assert.InRange(early, 0.01f, GameObject.Find("LoadingBar").GetComponent<Slider>().value - 0.01f);
		Frames(30);
		Assert.Equal("MainMenu", Host.SceneName);
		Assert.Equal(GameManager.State.MAIN_MENU, State);

		// Parallel arrays: panels[i] must be the screen for states[i], so both must keep the same
		// length and order.
		string[] panels = { "Main_Menu_Screen", "Setting_Screen", "Level_Selection_Screen", "Character_Selection_Screen", "Loading_Screen", "Game_Over_Screen", "Bonus_Screen", "Store_Screen", "Coin_Store_Screen", "Help_Screen", "Game_Objective_Screen" };
		GameManager.State[] states = { GameManager.State.MAIN_MENU, GameManager.State.SETTING, GameManager.State.LEVEL_SELECTION, GameManager.State.CHARACTER_SELECTION, GameManager.State.LOADING, GameManager.State.GAME_OVER, GameManager.State.BONUS, GameManager.State.STORE, GameManager.State.COIN_STORE, GameManager.State.HELP, GameManager.State.GAME_OBJECTIVE };
		for (int i = 0; i < states.Length; i++)
		{
			GameManager.Instance.ChangeState(states[i]);
			// Where(Active) keeps only the panels present in the scene, so comparing against a
			// one-element array means the state's panel is shown and every other panel is hidden.
			Assert.Equal(new[] { panels[i] }, panels.Where(Active));
		}
		// The first gun model shows only while the gun menu is open, and leaving the state hides
		// it again.
		GameManager.Instance.ChangeState(GameManager.State.CHARACTER_SELECTION);
		CharacterSelectionController gunMenu = GameObject.Find("Character_Selection_Screen").GetComponent<CharacterSelectionController>();
		Assert.True(gunMenu.guiCharacterList[0].charaterGameObject.activeSelf);
		GameManager.Instance.ChangeState(GameManager.State.MAIN_MENU);
		Assert.False(gunMenu.guiCharacterList[0].charaterGameObject.activeSelf);
	}

	[Fact]
	public void MainMenu_SavesAndShowsMusicAndSound_HidesRemoveAdsOnceBought_AndOpensEachScreen()
	{
		Fresh();
		// The On buttons switch music and sound off. The reload below proves the choice came back
		// from the save rather than from the live objects.
		Run("click Main_Menu_Screen OnMusicOnButtonClick", "click Main_Menu_Screen OnSoundOnButtonClick");
		Load("MainMenu");
		Assert.True(Active("MusicOff") && Active("SoundOff") && !Active("MusicOn") && !Active("SoundOn"));
		Assert.Equal(0f, DataManager.Instance.GameMusicValue);
		// Turning music back on restores the saved music value from 0 to 1.
		Run("click Main_Menu_Screen OnMusicOffButtonClick");
		Assert.Equal(1f, DataManager.Instance.GameMusicValue);

		Run(OpenMissions);
		Assert.Equal(GameManager.State.LEVEL_SELECTION, State);
		Run("click Level_Selection_Screen OnBackBottonClick", "click Main_Menu_Screen OnSettingButtonClick");
		Assert.Equal(GameManager.State.SETTING, State);
		Run("click Setting_Screen OnBackButtonClick", "click Main_Menu_Screen OnStoreButtonClick");
		Assert.Equal(GameManager.State.STORE, State);
		// The store screen is left through ChangeState instead of a button before the bonus button
		// is tested.
		GameManager.Instance.ChangeState(GameManager.State.MAIN_MENU);
		Run("click Main_Menu_Screen OnBonusButtonClick");
		// Opened from the main menu, the bonus screen sets isSpinMenu. Opened from the gun menu,
		// it leaves it false, as the rule tests check.
		Assert.True(State == GameManager.State.BONUS && DataManager.Instance.isSpinMenu);

		// The purchase flag is read when the menu loads, so a reload is needed before RemoveAds
		// disappears.
		DataManager.Instance.IsAdsPurchased = 1;
		Load("MainMenu");
		Assert.True(Active("Main_Menu_Screen") && !Active("RemoveAds"));
	}

	[Fact]
	public void Settings_SaveTheSlidersIntoMasterAudio_SaveHelp_OpenHelp_AndRestoreAsksTheStore()
	{
		Fresh();
		// The slider commands pass a float and the toggle passes a bool. The help flag is stored
		// as the string "True".
		Run("click Main_Menu_Screen OnSettingButtonClick", "click Setting_Screen OnMusicSliderChange 0.3", "click Setting_Screen OnSoundSliderChange 0.7", "click Setting_Screen OnHelpToggleButtonClick true");
		Assert.Equal(0.3f, DataManager.Instance.GameMusicValue);
		// The music slider feeds the playlist volume and the sound slider feeds the master volume.
		Assert.Equal(0.3f, MasterAudio.PlaylistMasterVolume);
		Assert.Equal(0.7f, MasterAudio.MasterVolumeLevel);
		Assert.Equal("True", DataManager.Instance.isHelp);
		Load("MainMenu");
		Run("click Main_Menu_Screen OnSettingButtonClick");
		// After a reload, the settings screen shows the sound value taken from the save.
		Assert.Equal(0.7f, GameObject.Find("SoundSlider").GetComponent<Slider>().value);

		// With nothing bought, restoring still reports both the empty result and the finished
		// restore.
		string output = Run("click Setting_Screen OnRestoreButtonClick");
		Assert.Contains("nothing to restore", output);
		Assert.Contains("Transactions restored.", output);
		Run("click Setting_Screen OnHelpButtonClick");
		Assert.True(Active("Help_Screen") && !Active("Setting_Screen"));
	}

	[Fact]
	public void MissionSelection_EnablesSavedMissionsOnly_AndAPickedMissionOpensTheGunMenu()
	{
		Fresh();
		// On a fresh save, saving Level1 enables the Mission2 button, while Mission3 stays
		// disabled and shows the locked sprite.
		DataManager.Instance.SetLevel("Level1");
		Run(OpenMissions);
		Assert.True(GameObject.Find("Mission2").transform.FindChild("Button").GetComponent<Button>().enabled);
		Assert.False(GameObject.Find("Mission3").transform.FindChild("Button").GetComponent<Button>().enabled);
		Assert.Equal("MissionLocked", GameObject.Find("Mission3").GetComponent<Image>().sprite.name);

		// The argument is the mission index, stored as selectedMission before the gun menu opens.
		Run("click Level_Selection_Screen OnSelectMissionButtonClick 1");
		Assert.Equal(1, DataManager.Instance.selectedMission);
		Assert.Equal(GameManager.State.CHARACTER_SELECTION, State);
		Run("click Character_Selection_Screen OnBackButtonClick", "click Level_Selection_Screen OnBackBottonClick");
		Assert.Equal(GameManager.State.MAIN_MENU, State);
	}

	[Fact]
	public void GunMenu_OpensFromTheSave_PutsAnOwnedGunOnTheHands_PagesThroughGuns_AndStarts()
	{
		Fresh();
		// Save keys count from zero while gun labels count from one, so Character2 is Gun3. The
		// same offset pairs Character5 with Gun6 and Character1 with Gun2 below.
		DataManager.Instance.SetCharacter("Character2");
		Run(OpenMissions, OpenGunMenu);
		// Gun1 is selected on a fresh save, the saved Gun3 can be picked, and Gun4 must be bought.
		Assert.Equal(("Selected", "Select to play", "Purchase to unlock"), (Text("Gun1Info"), Text("Gun3Info"), Text("Gun4Info")));
		// Each locked gun shows how it unlocks: Gun2 by review, Gun5 through the mystery wheel,
		// and Gun6 by a coin purchase.
		Assert.True(Active("Gun2Review") && Active("Gun5Mystery") && Active("Gun6Buy") && Active("HandsGun1"));
		Assert.Equal(("Gun 6", "2000"), (Text("Gun6Name"), Text("Gun6Price")));
		Assert.Equal(0.38f, GameObject.Find("Accuracy").GetComponent<Slider>().value, 3);

		// Picking an owned gun puts it on the hands. Reopening the menu shows it saved as the
		// selected gun.
		Run("click Character_Selection_Screen SelectCharacter3");
		Assert.True(Active("HandsGun3") && !Active("HandsGun1"));
		Run("click Character_Selection_Screen OnBackButtonClick", OpenGunMenu);
		Assert.Equal(("Select to play", "Selected"), (Text("Gun1Info"), Text("Gun3Info")));
		Assert.True(Active("HandsGun3"));

		// Next moves from the selected Gun3 to Gun4, whose name, price and damage stat fill the
		// detail fields.
		Run("click Character_Selection_Screen OnNextButtonClick");
		Assert.Equal(("Gun 4", "400"), (Text("GunName"), Text("GunPrice")));
		Assert.Equal(0.6f, GameObject.Find("Damage").GetComponent<Slider>().value, 3);
		// Previous returns to the owned Gun3 before StartGame, so the game goes to LOADING.
		Run("click Character_Selection_Screen OnPreviousButtonClick", "click Character_Selection_Screen StartGame");
		Assert.Equal(GameManager.State.LOADING, State);
	}

	[Fact]
	public void CoinPurchases_TakeCoinsWhenThereAreEnough_AndRefuseWhenTooFew()
	{
		Fresh();
		// Gun6 costs 2000 (shown as its price), so 2500 coins leave 500 after picking it.
		DataManager.Instance.TotalCoin = 2500;
		Run(OpenMissions, OpenGunMenu, "click Character_Selection_Screen SelectCharacter6");
		Assert.Equal(500, DataManager.Instance.TotalCoin);
		Assert.Equal(("Purchase Success", "500"), (Text("Gun6Info"), Text("TotalCoin")));
		Assert.True(DataManager.Instance.GetCharacter("Character5") && Active("Gun6Select") && !Active("Gun6Buy"));

		// With 500 coins, Gun8 is refused, nothing is saved and the balance stays the same.
		Run("click Character_Selection_Screen SelectCharacter8");
		Assert.Equal("No More Coins", Text("Gun8Info"));
		Assert.False(DataManager.Instance.GetCharacter("Character7"));
		Assert.Equal(500, DataManager.Instance.TotalCoin);

		// A grenade takes 50 coins: 500 becomes 450. With only 10 coins the purchase is refused
		// and the balance stays 10.
		Run("click Character_Selection_Screen OnGernadeBuyButtonClick");
		Assert.Equal(450, DataManager.Instance.TotalCoin);
		DataManager.Instance.TotalCoin = 10;
		Run("click Character_Selection_Screen OnGernadeBuyButtonClick");
		Assert.Equal(10, DataManager.Instance.TotalCoin);
	}

	[Fact]
	public void StorePurchases_AreRefusedUnpaid_AndUnlockWhenPaid()
	{
		Fresh();
		Run(OpenMissions, OpenGunMenu);
		// Store purchases fail while unpaid, and the gun stays unsaved.
		Assert.Contains("declined: not paid", Run("click Character_Selection_Screen SelectCharacter3"));
		Assert.False(DataManager.Instance.GetCharacter("Character2"));

		// Paid mode is switched off again in finally, so later tests still see declined purchases.
		UnityPurchasing.SetPaid(true);
		try
		{
			// Three guns are bought directly and a fourth is reached with Next. The last command
			// buys the skin on the Player.
			Run("click Character_Selection_Screen SelectCharacter3", "click Character_Selection_Screen SelectCharacter4", "click Character_Selection_Screen SelectCharacter7",
				"click Character_Selection_Screen OnNextButtonClick", "click Character_Selection_Screen OnItemBuyButtonClick", "click Player OnCharacterButtonClick 2");
			Assert.All(new[] { 2, 3, 6, 7 }, n => Assert.True(DataManager.Instance.GetCharacter("Character" + n)));
			Assert.True(DataManager.Instance.IsCharacterSkinPurchased1 == 1 && Active("Skin2") && !Active("Skin0"));

			GameManager.Instance.ChangeState(GameManager.State.MAIN_MENU);
			Run("click Main_Menu_Screen OnRemoveAdsButtonClick");
			Assert.True(DataManager.Instance.IsAdsPurchased == 1 && !Active("RemoveAds"));

			// An item bought during play is equipped right away.
			Load("GamePlay");
			Run("click GamePlayController On_Buy_Character_Button_Click 4");
			Assert.Equal(4, GameObject.Find("Player").GetComponent<InventoryHandler>().EquippedItem);
			Assert.Equal("Purchase Success", Text("PurchaseText"));
		}
		finally
		{
			UnityPurchasing.SetPaid(false);
		}
	}

	[Fact]
	public void ReviewUnlock_LikeReviewOpensTheStorePageAndUnlocksGun2_NoGoesToSuggestionAndThanks_GameOverAsksOnce()
	{
		Fresh();
		// Gun2 is locked behind the review dialog. The first Yes answers the like question, and
		// the second opens the store page and unlocks Character1.
		Assert.Contains("Do you like this game", Run(OpenMissions, OpenGunMenu, "click Character_Selection_Screen SelectCharacter2"));
		string output = Run("press Yes", "press Yes");
		Assert.Contains("[Device] opens https://play.google.com/store/apps/details?id=com.example.prisontps", output);
		Assert.True(DataManager.Instance.GetCharacter("Character1") && !Active("Gun2Review"));

		// The No path goes through suggestion, Send and Thanks. It marks the review as placed and
		// cancelled, but the gun stays locked.
		Fresh();
		Run(OpenMissions, OpenGunMenu, "click Character_Selection_Screen SelectCharacter2", "press No");
		Assert.Contains("suggestion", NativeDialogs.Instance.OpenDialog);
		Run("press Send");
		Assert.Equal("Thanks", NativeDialogs.Instance.OpenDialog);
		Run("press Close");
		Assert.Equal((1, 1), (DialogManager.Instance.IsReviewPlaced, DialogManager.Instance.ReviewProcessCanceled));
		Assert.False(DataManager.Instance.GetCharacter("Character1"));

		// A fresh save also asks on the GameOver scene. Once the dialog is answered, loading
		// GameOver again opens no dialog.
		Assert.Contains("Do you like this game", Output(() => Fresh("GameOver")));
		Run("press No", "press Send", "press Close");
		Load("GameOver");
		Assert.Null(NativeDialogs.Instance.OpenDialog);
	}

	[Fact]
	public void BonusWheel_ASpinUsesAChance_TurnsTheWheel_AndAwardsTheSegmentUnderThePointer()
	{
		Fresh();
		// A fresh save starts with one wheel chance, and spinning spends it at once.
		Run("click Main_Menu_Screen OnBonusButtonClick");
		Assert.Equal("1", Text("Chances"));
		Run("click Wheel OnSpin_Button_Click");
		Assert.Equal("0", Text("Chances"));
		Spin wheel = GameObject.Find("Wheel").GetComponent<Spin>();
		Assert.True(wheel.spinning);
		// 510 frames give the wheel time to stop. With fewer frames, spinning may still be true.
		Frames(510);
		Assert.False(wheel.spinning);

		Vector3 pointer = GameObject.Find("Pointer").transform.position;
		// Any segment within 1.1 units of the pointer counts as a winner, so when the pointer sits
		// on a border either neighbour's prize is accepted.
		string[] won = Segments(wheel).Where(p => Distance(p.transform.position, pointer) < 1.1f).Select(p => Award(p.prize)).ToArray();
		Assert.Contains(Text("Prize"), won);
		// A spin prize gives the chance back (0 becomes 1), the gun prize saves Character4, and a
		// coin prize adds the number at the start of the prize text to the balance the check
		// expects.
		if (Text("Prize") == "1 Spin")
			Assert.Equal(1, DataManager.Instance.SpinWheelChance);
		else if (Text("Prize") == "Mystery Gun")
			Assert.True(DataManager.Instance.GetCharacter("Character4"));
		else
			Assert.Equal(998998998 + int.Parse(Text("Prize").Split(' ')[0]), DataManager.Instance.TotalCoin);
		// The wheel was opened from the main menu, so Back returns there.
		Run("click Bonus_Screen OnBackButtonClick");
		Assert.Equal(GameManager.State.MAIN_MENU, State);
	}

	private static PrizeNumber[] Segments(Spin wheel)
	{
		// The segments are the wheel's direct children, each read for its PrizeNumber.
		return wheel.transform.Cast<Transform>().Select(t => t.GetComponent<PrizeNumber>()).ToArray();
	}

	private static float Distance(Vector3 a, Vector3 b)
	{
		// Only x and y count, so a depth gap between pointer and segment is ignored: (0,0,5) to
		// (0.6,0.8,0) gives 1.
		Vector3 d = a - b;
		return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y);
	}

	private static string Award(Prize prize)
	{
		// Coin prize names are cut after their first six characters, and the rest becomes the
		// amount before " Coins". That rest must be digits, because the wheel test parses it as an
		// int.
		return prize == Prize.SPIN ? "1 Spin" : prize == Prize.GUN ? "Mystery Gun" : prize.ToString().Substring(6) + " Coins";
	}

	[Fact]
	public void MissionLoading_MovesTheBar_ThenPlayRegistersHidesTheBannerStartsCounters_AndPauses()
	{
		Fresh();
		// These values are set only to show that starting a mission resets them to 0 and false.
		DataManager.Instance.TotalHunt = 5;
		DataManager.Instance.isMissionComplete = true;
		Run(OpenMissions, OpenGunMenu, "click Character_Selection_Screen StartGame");
		// After 25 frames the bar is partway and the progress text has moved. The next 40 frames
		// reach GamePlay.
		Frames(25);
		Assert.InRange(GameObject.Find("LoadingBar").GetComponent<Slider>().value, 0.2f, 0.9f);
		Assert.NotEqual("0", Text("Progress"));
		// Output is captured over the remaining frames to catch the banner being hidden when play
		// starts.
		string output = Output(() => Frames(40));
		Assert.Equal("GamePlay", Host.SceneName);
		Assert.Contains("native ad YOUR_ADMOB_NATIVEADS_ID_ANDROID hidden", output);
		Assert.Same(GameObject.Find("GamePlayController").GetComponent<GamePlayController>(), InAppManager.Instance.gameplayInApp);
		Assert.Equal((0, false), (DataManager.Instance.TotalHunt, DataManager.Instance.isMissionComplete));

		// Pausing sets timeScale to 0, and unpausing sets it back to 1.
		Run("click GamePlayController On_Pause_Button_Click");
		Assert.Equal((0f, true), (Time.timeScale, GameManager.Instance.IsGamePause));
		Run("click GamePlayController On_UnPause_Button_Click");
		Assert.Equal((1f, false), (Time.timeScale, GameManager.Instance.IsGamePause));
	}

	[Fact]
	public void Doors_TheKeyIsUsed_TheDoorOpensWithSound_AndItsEventCompletesTheMission()
	{
		Fresh("GamePlay");
		// Checking readiness uses up the cell key, so the key list is empty before Interact opens
		// the door.
		Run("click CellDoor IsInteractionReady");
		Assert.Empty(DoorKeyController.instance.doorKeys);
		string output = Run("click CellDoor Interact");
		Assert.Contains("[Sound] CellDoor plays DoorCreak", output);
		Assert.Contains("[Tween] CellDoor plays", output);
		Assert.Contains("Event logged: CellDoorOpened", output);
		Assert.True(DataManager.Instance.isMissionComplete);
		Assert.Equal("GameOver", Host.SceneName);
	}

	[Fact]
	public void GameOver_MissionCompleteUnlocksTheNext_LostAfterEightHunts_AndTheScreenButtons()
	{
		Fresh();
		// Completing mission 2 saves Level3 on load, and Next moves to mission 3 and starts
		// loading.
		DataManager.Instance.selectedMission = 2;
		DataManager.Instance.isMissionComplete = true;
		Load("GameOver");
		Assert.True(Active("MissionCompleteSprite") && Active("NextMission") && !Active("GameOverSprite"));
		Assert.True(DataManager.Instance.GetLevel("Level3"));
		Run("click Game_Over_Screen OnNextMissionButtonClick");
		Assert.Equal((3, GameManager.State.LOADING), (DataManager.Instance.selectedMission, State));

		Load("GamePlay");
		// Seven calls leave the game running even after 160 frames. After the eighth, the switch
		// to GameOver comes between 140 and 155 frames, and the screen sets its sprites one frame
		// after that.
		for (int i = 0; i < 7; i++)
			Run("click DataManager CheckForGameOver");
		Frames(160);
		Assert.Equal("GamePlay", Host.SceneName);
		Run("click DataManager CheckForGameOver");
		Frames(140);
		Assert.Equal("GamePlay", Host.SceneName);
		Frames(15);
		Assert.Equal("GameOver", Host.SceneName);
		Frames(1);
		Assert.True(Active("GameOverSprite") && !Active("NextMission"));
		Run("click Game_Over_Screen OnTryAgainButtonClick");
		Assert.Equal(GameManager.State.LOADING, State);

		Load("GamePlay");
		// The in-game game over button returns to the MainMenu scene with the GAME_OVER screen
		// shown.
		Run("click GamePlayController On_GameOver_Button_Click");
		Frames(1);
		Assert.Equal(("MainMenu", GameManager.State.GAME_OVER), (Host.SceneName, State));
		Run("click Game_Over_Screen OnBackButtonClick");
		Assert.Equal(GameManager.State.MAIN_MENU, State);
		// The state is set back to GAME_OVER by hand so that its mission button can be tested.
		GameManager.Instance.ChangeState(GameManager.State.GAME_OVER);
		Run("click Game_Over_Screen OnSelectMissionButtonClick 4");
		Assert.Equal((4, GameManager.State.LOADING), (DataManager.Instance.selectedMission, State));
	}

	[Fact]
	public void AISound_ASoundMakerSoundsForItsTeamsWhenItStarts()
	{
		// Only the save is wiped, because Load alone starts the scene whose sound maker reports
		// its teams.
		PlayerPrefs.DeleteAll();
		Assert.Contains("heard by teams 1, 2", Output(() => Load("GamePlay")));
		Assert.Equal(new[] { 1, 2 }, ControllerScript.currentController.lastSoundTeams);
	}

	[Fact]
	public void Ads_BannerOnTheMainMenuUnlessBought_FullScreenAdsOnMoreAndGameOver_AndTheTestScreen()
	{
		PlayerPrefs.DeleteAll();
		// With the save wiped, ads are shown. After the purchase flag is set, no output in this
		// test may contain "shown".
		Assert.Contains("native ad YOUR_ADMOB_NATIVEADS_ID_ANDROID shown", Output(() => Load("MainMenu")));
		string output = Run("click Main_Menu_Screen OnMoreButtonClick");
		Assert.Contains("------ Chartboost ----- ", output);
		Assert.Contains("[UnityAds] video shown", output);
		Assert.Contains("interstitial YOUR_ADMOB_FULLSCREEN_ID_ANDROID shown", output);
		Assert.Contains("interstitial YOUR_ADMOB_FULLSCREEN_ID_ANDROID shown", Output(() => GameManager.Instance.ChangeState(GameManager.State.GAME_OVER)));

		DataManager.Instance.IsAdsPurchased = 1;
		Assert.DoesNotContain("shown", Output(() => Load("MainMenu")) + Run("click Main_Menu_Screen OnMoreButtonClick"));

		Load("TestAdmob");
		// The success text is compared exactly, including its surrounding spaces.
		Assert.Equal((" Banner loaded scussessfull ", string.Empty), (Text("Success"), Text("Failed")));
	}

	[Fact]
	public void GameDataAndCrossPromotion_FetchedAtStart_ThePromoPanelShowsAndOpensItsAddress()
	{
		// These values come from the fixture's boot, so this test needs no Fresh before checking
		// them.
		Assert.Equal((1, 1, 1), (WebManager.Instance.CurrentGameData.Islive, WebManager.Instance.CurrentGameData.AdmobBanner, WebManager.Instance.CurrentGameData.AdmobFullScreen));
		Assert.True(PromoShownAtBoot);
		Assert.Equal((16, 9), (CrossPromotionManager.Instance.FullScreenLandscapeTexture.width, CrossPromotionManager.Instance.FullScreenLandscapeTexture.height));

		Fresh();
		// After Fresh, the menu keeps the promo panel hidden, so it is switched on by hand to test
		// its buttons.
		GameObject.Find("Main_Menu_Screen").GetComponent<MainMenuController>().CrossPromoPanel.SetActive(true);
		Assert.Contains("[Device] opens http://promo.example/play", Run("click Main_Menu_Screen On_Cross_Promo_GetPlay_ButtonClick"));
		Run("click Main_Menu_Screen OnCross_Promo_Close_ButtonClick");
		Assert.False(Active("CrossPromoPanel"));
	}

	[Fact]
	public void NativeDialogsTestScreen_EachDialogAnswersWithItsButtonAndFields_ProgressHidesAfterThreeSeconds()
	{
		Load("TestScene");
		// The progress button starts hidden.
		Assert.False(Active("buttonProgressDialogMB"));
		// Each "press" answers the open dialog and any further words fill its fields. The second
		// press closes the result message that is printed.
		Assert.Contains("Pressed button is Button2", Run("click TestScene OnMessageBox", "press Button2", "press Ok"));
		Assert.Contains("Login:me", Run("click TestScene OnLoginPassword", "press Ok me secret", "press Ok"));
		Assert.Contains("Login:test login", Run("click TestScene OnLoginPasswordFilled", "press Ok", "press Ok"));
		Assert.Contains("Value:hello", Run("click TestScene OnPrompt", "press Ok hello", "press Ok"));
		// Cancel on a pre-filled prompt still reports the pre-filled value.
		Assert.Contains("Value:test prompt", Run("click TestScene OnPromptFilled", "press Cancel", "press Ok"));
		Assert.Contains("Value:pin", Run("click TestScene OnSecurePrompt", "press Ok pin", "press Ok"));
		Assert.Contains("Value:test secure prompt", Run("click TestScene OnSecurePropmpFilled", "press Ok", "press Ok"));

		Run("click TestScene OnProgressMb");
		// The progress dialog is still open after 140 frames and closed after 152.
		Frames(140);
		Assert.Equal("Progress title: Progress message", NativeDialogs.Instance.OpenDialog);
		Frames(12);
		Assert.Null(NativeDialogs.Instance.OpenDialog);
	}
}
