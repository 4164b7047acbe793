using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Bonus screen controller: keeps the prize under the wheel's pointer, awards it when the wheel
/// stops and shows the spins left.
/// </summary>
public class SpinWheelController : MonoBehaviour {

	#region member variables
	public Text labelSpinWheelPrize;
	public Text labelSpinChance;
	/// <summary>
	/// The gun menu of the same scene, which unlocks the bonus gun.
	/// </summary>
	public CharacterSelectionController characterSelectionController;
	private Prize currentPrize;
	#endregion

	#region UnityMonoBehaviour Methods
	void Awake () {
		Instance = this;
	}
	#endregion

	#region member methods

	//function for screen initialization.
	public void Init(){
		UpdateSpin();
	}

	public void Exit(){
	}

	/// <summary>
	/// Remembers the segment that passed the pointer last.
	/// </summary>
	public void CheckForPrize(Prize prize)
	{
		currentPrize = prize;
	}

	public void UpdateSpin()
	{
		labelSpinChance.text = DataManager.Instance.SpinWheelChance.ToString();
	}

	/// <summary>
	/// Awards the remembered prize and shows it on labelSpinWheelPrize.
	/// </summary>
	public void EarnPrize()
	{
		switch (currentPrize)
		{
		case Prize.COINS_100:
			DataManager.Instance.TotalCoin += 100;
			labelSpinWheelPrize.text = "100 Coins";
			break;
		case Prize.COINS_500:
			DataManager.Instance.TotalCoin += 500;
			labelSpinWheelPrize.text = "500 Coins";
			break;
		case Prize.COINS_1000:
			DataManager.Instance.TotalCoin += 1000;
			labelSpinWheelPrize.text = "1000 Coins";
			break;
		case Prize.SPIN:
			DataManager.Instance.SpinWheelChance += 1;
			labelSpinWheelPrize.text = "1 Spin";
			break;
		case Prize.GUN:
			characterSelectionController.PurchaseSuccess5();
			labelSpinWheelPrize.text = "Mystery Gun";
			break;
		}
		UpdateSpin();
	}

	//function call when back button is pressed.
	public void OnBackButtonClick()
	{
		// isSpinMenu is set when the wheel was opened from the main menu.
		if (DataManager.Instance.isSpinMenu)
		{
			GameManager.Instance.ChangeState(GameManager.State.MAIN_MENU);
		}
		else
		{
			GameManager.Instance.ChangeState(GameManager.State.CHARACTER_SELECTION);
		}
	}
	#endregion

	#region properties
	public static SpinWheelController Instance { get; private set; }
	#endregion
}
