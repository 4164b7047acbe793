using UnityEngine;

/// <summary>
/// The player model in the gun menu: shows one gun on its hands and one character skin.
/// </summary>
public class SelectCharacter : MonoBehaviour {

	#region member variables
	/// <summary>
	/// Indexed as CharacterSelectionController's gun list.
	/// </summary>
	public GameObject[] guns;
	/// <summary>
	/// Character skins; skin 2 is bought in the store.
	/// </summary>
	public GameObject[] characters;
	#endregion

	#region UnityMonoBehaviour Methods
	void Start () {
		InAppManager.Instance.characterInApp = this;
	}
	#endregion

	#region member methods
	/// <summary>
	/// Shows gun n alone on the hands and saves it as the selected gun.
	/// </summary>
	public void OnGunButtonClick(int n)
	{
		ShowOnly(guns, n);
		DataManager.Instance.SelectedItem = n;
	}

	/// <summary>
	/// Shows skin n alone; the unbought skin 2 starts its store purchase instead.
	/// </summary>
	public void OnCharacterButtonClick(int n)
	{
		if (n == 2 && DataManager.Instance.IsCharacterSkinPurchased1 == 0)
		{
			InAppManager.Instance.PurchaseCharacter(InAppManager.CHARACTER_2, true);
			return;
		}
		ShowOnly(characters, n);
	}

	public void PurchaseSucess()
	{
		InAppManager.Instance.menuInApp.PurchaseSkinSucess();
	}

	private void ShowOnly(GameObject[] items, int n)
	{
		for (int i = 0; i < items.Length; i++)
		{
			items[i].SetActive(i == n);
		}
	}
	#endregion
}
