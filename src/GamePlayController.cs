/*
 * Runs in-game UI. Start registers with InAppManager when one exists, hides the banner ad and
 * tells DataManager the game has started. The pause buttons toggle Time.timeScale and
 * GameManager.IsGamePause. In-game purchases go through InAppManager with isPurchaseFromGamePlay
 * set, and PurchaseSucess saves and equips the bought item.
 */
using UnityEngine;
using Opsive.ThirdPersonController;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class GamePlayController : MonoBehaviour {

    int currentCharacterNumber;
    public Opsive.ThirdPersonController.InventoryHandler inventoryHandler;
    public TextFlicker textFlickerPurchaseSucess;

	void Start() {

		if (InAppManager.Instance != null) {
			InAppManager.Instance.gameplayInApp = this.gameObject.GetComponent<GamePlayController> ();
		}

		AdsManager.Instance.HideBannner ();
		DataManager.Instance.GameStart();



    }

    


    public void On_Pause_Button_Click() {
        Debug.Log("Pause panel");
        Time.timeScale = 0;
        GameManager.Instance.IsGamePause = true;
    }

    public void On_UnPause_Button_Click() {
        Time.timeScale = 1;
        GameManager.Instance.IsGamePause = false;
    }

    public void On_GameOver_Button_Click() {
        // Time.timeScale carries over to the next scene, so it is set back to 1 before MainMenu
        // loads, which keeps the menu from starting paused.
        Time.timeScale = 1;
        DataManager.Instance.isGameOverState = true;
        Application.LoadLevel("MainMenu");
    }

    public void On_Buy_Character_Button_Click(int characterNum) {
        PurchaseNow(characterNum);
    }

    private void PurchaseNow(int num) {

        DataManager.Instance.isPurchaseFromGamePlay = true;
        InAppManager.Instance.PurchaseItemFromGamePlay(num, false);

    }


    public void Init() {

    }

    public void Exit() {
    }
    public void PurchaseSucess(int index)
    {
        Debug.Log("purchase success gun is " + currentCharacterNumber);
        DataManager.Instance.SetCharacter("Character" + index);
        textFlickerPurchaseSucess.StartBlinking("Purchase Success");
		// Equips the item only when the saved flag reads back as true after SetCharacter.
		if (DataManager.Instance.GetCharacter ("Character" + index)) {
			inventoryHandler.TryEquipItem (index);
		}

    }

}
