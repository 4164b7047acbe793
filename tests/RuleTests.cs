/*
 * Checks the branches the job tests rely on: how owned, locked, review and mystery guns are
 * handled, review answers, wheel spin limits, door locks and the last mission. It uses the same
 * shared game, and restores any WebManager value it changes in finally.
 */
using UnityEngine;
using Xunit;
using static Game;

/// <summary>The rules, branches and error paths that the jobs rest on.</summary>
[Collection("game")]
public class RuleTests
{
	/// <summary>
	/// Sends the same two commands as the job tests' constants to reach the gun menu for mission 0.
	/// </summary>
	private static void OpenGunMenu()
	{
		Run("click Main_Menu_Screen OnPlayButtonClick", "click Level_Selection_Screen OnSelectMissionButtonClick 0");
	}

	[Fact]
	public void Guns_OwnedOnesGoOnTheHandsOrStart_LockedOnesGoToTheStoreOrTheBonusWheel()
	{
		Fresh();
		OpenGunMenu();
		// This method takes a zero-based index: 0 is Gun1, 3 is the locked Gun4 and 1 is Gun2.
		Run("click Character_Selection_Screen onSelectCharacterButtonClick 0");
		Assert.True(Active("HandsGun1"));
		Assert.Contains("declined", Run("click Character_Selection_Screen onSelectCharacterButtonClick 3", "click Character_Selection_Screen OnItemBuyButtonClick"));
		// A declined store purchase leaves the gun menu open.
		Assert.Equal(GameManager.State.CHARACTER_SELECTION, State);
		Assert.Contains("Do you like this game", Run("click Character_Selection_Screen onSelectCharacterButtonClick 1"));

		// Gun5 opens the wheel with isSpinMenu false, so Back returns to the gun menu instead of
		// the main menu.
		Run("click Character_Selection_Screen SelectCharacter5");
		Assert.True(State == GameManager.State.BONUS && !DataManager.Instance.isSpinMenu);
		// Granting the gun prize directly saves Character4 without waiting for a spin.
		SpinWheelController.Instance.CheckForPrize(Prize.GUN);
		SpinWheelController.Instance.EarnPrize();
		Assert.True(DataManager.Instance.GetCharacter("Character4"));
		Run("click Bonus_Screen OnBackButtonClick");
		Assert.Equal(GameManager.State.CHARACTER_SELECTION, State);
		Assert.True(Active("Gun5") && !Active("Gun5Mystery"));
		Run("click Character_Selection_Screen SelectCharacter5", "click Character_Selection_Screen OnItemBuyButtonClick");
		// Item 4 is Gun5, and buying an owned gun starts loading.
		Assert.Equal((4, GameManager.State.LOADING), (DataManager.Instance.SelectedItem, State));
	}

	[Fact]
	public void Review_NotLiveGoesToTheStore_ReviewedUnlocks_CancelledGoesToTheStore()
	{
		Fresh();
		OpenGunMenu();
		// With the game not live, Gun2 goes to the store. Islive is reset to 1 because the boot
		// test expects that value.
		WebManager.Instance.CurrentGameData.Islive = 0;
		try
		{
			Assert.Contains("gun2 declined", Run("click Character_Selection_Screen SelectCharacter2"));
		}
		finally
		{
			WebManager.Instance.CurrentGameData.Islive = 1;
		}
		// A cancelled review also goes to the store. Once the review is placed and not cancelled,
		// Gun2 unlocks, and a second pick puts it on the hands.
		DialogManager.Instance.IsReviewPlaced = 1;
		DialogManager.Instance.ReviewProcessCanceled = 1;
		Assert.Contains("gun2 declined", Run("click Character_Selection_Screen SelectCharacter2"));
		DialogManager.Instance.ReviewProcessCanceled = 0;
		Run("click Character_Selection_Screen SelectCharacter2");
		Assert.True(DataManager.Instance.GetCharacter("Character1"));
		Run("click Character_Selection_Screen SelectCharacter2");
		Assert.True(Active("HandsGun2"));
	}

	[Fact]
	public void Wheel_NoChanceLeftOrAlreadySpinning_DoesNotSpin()
	{
		Fresh();
		DataManager.Instance.SpinWheelChance = 2;
		// With two chances, the second click comes while the wheel is still spinning, so only one
		// chance is spent.
		Run("click Main_Menu_Screen OnBonusButtonClick", "click Wheel OnSpin_Button_Click", "click Wheel OnSpin_Button_Click");
		Assert.Equal(1, DataManager.Instance.SpinWheelChance);
		Load("MainMenu");
		// With no chances left, the wheel does not start and the count stays at 0.
		DataManager.Instance.SpinWheelChance = 0;
		Run("click Main_Menu_Screen OnBonusButtonClick", "click Wheel OnSpin_Button_Click");
		Assert.False(GameObject.Find("Wheel").GetComponent<Spin>().spinning);
		Assert.Equal(0, DataManager.Instance.SpinWheelChance);
	}

	[Fact]
	public void Doors_PermanentLockShowsItsInfo_NoKeyShowsItsInfo_NoKeyDoorOpensAndHasItsSpawner()
	{
		Fresh("GamePlay");
		Assert.True(Active("YardDoorSpawner"));
		// The office door is permanently locked and says so both in output and in the DoorInfo
		// text.
		Assert.Contains("Door is Perment lock", Run("click OfficeDoor IsInteractionReady", "click OfficeDoor Interact"));
		Assert.Equal("This door is locked for good", Text("DoorInfo"));

		// Without keys, the cell door stays shut and shows which key is needed.
		DoorKeyController.instance.doorKeys.Clear();
		Assert.DoesNotContain("Door is Open", Run("click CellDoor IsInteractionReady", "click CellDoor Interact"));
		Assert.Equal("You need the cell key", Text("DoorInfo"));

		// The yard door needs no key, and each Interact flips it between open and closed. Setting
		// selectedMission to 1 makes the next Interact end in GameOver.
		string output = Run("click YardDoor IsInteractionReady", "click YardDoor Interact", "click YardDoor Interact");
		Assert.Contains("Door is OpenTrue", output);
		Assert.Contains("Door is OpenFalse", output);
		Assert.Equal("GamePlay", Host.SceneName);
		DataManager.Instance.selectedMission = 1;
		Run("click YardDoor Interact");
		Assert.Equal("GameOver", Host.SceneName);
	}

	[Fact]
	public void LevelUnlock_IsCappedAtTheLastMission()
	{
		Fresh();
		// Mission 6 saves no Level7, and Next keeps selectedMission at 6.
		DataManager.Instance.selectedMission = 6;
		DataManager.Instance.isMissionComplete = true;
		Load("GameOver");
		Assert.True(DataManager.Instance.GetLevel("Level6") && !DataManager.Instance.GetLevel("Level7"));
		Run("click Game_Over_Screen OnNextMissionButtonClick");
		Assert.Equal(6, DataManager.Instance.selectedMission);
	}
}
