/*
 * Runs a character and gun selection menu from guiCharacterList, where an entry's position n is
 * also its saved key "Character"+n in DataManager. Init reads the saved selection and calls
 * SetAllItemData, which reloads unlock flags and redraws each entry's buttons, texts, review
 * sprite and mystery sprite for the chosen screen layout. currentCharacterNumber is the index that
 * most methods share. Selection handlers set it, then either show an owned item through
 * ShowGunOnPlayerHands or start a purchase by in-app payment, coins, a review dialog or the bonus
 * screen. Purchase callbacks save the unlock and update the entry's flags and UI.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System;

public class CharacterSelectionController : MonoBehaviour {

    /// <summary>
    /// SetProgressBarValue writes these four sliders every frame from the current entry, but only
    /// while isProgressBar is true; all four must then be assigned.
    /// </summary>
    public Slider accuracyProgressBar;
    public Slider demageProgressBar;
    public Slider fireRateProgressBar;
    public Slider reloadeProgressBar;
    /// <summary>
    /// Chooses which panel SelectScreen activates. It also changes SetAllItemData: with
    /// BUTTON_SCREEN only the selected entry's model is left active.
    /// </summary>
    public ScreenName screenName;
    public Text buyBulletPrice;
    public Text labelCharacterPrice;
    public Text textTotalCoin;
    public Text gernadeInfoText;
    public Text textTotalGernade;
    /// <summary>
    /// OnGernadeBuyButtonClick deducts this many coins from DataManager.TotalCoin, and only when
    /// the total covers it.
    /// </summary>
    public int GernadePrice;
    public Text  characterName;
     /// <summary>
     /// This index into guiCharacterList is shared by the selection, purchase, progress-bar and
     /// navigation methods; Init replaces the starting value with
     /// DataManager.Instance.SelectedItem.
     /// </summary>
     private int currentCharacterNumber = 1;
    /// <summary>
    /// Holds the index shown before the last Next or Previous step, so SetValueForButtonScreen can
    /// hide that entry; it starts at 0.
    /// </summary>
    private int PreviousCharacterNumber;
    public bool isProgressBar;
         /// <summary>
         /// SetItemData and SetAllItemData use this as a counter next to their foreach, so the
         /// entry at position n reads key "Character"+n.
         /// </summary>
         private int currentItemIndex;

    public GameObject panelSliderScreen;
    public GameObject panelOneScreen;
    public GameObject panelButtonScreen;
    /// <summary>
    /// Receives the index of a free or unlocked entry to display it, and OnCharacterButtonClick
    /// after a skin purchase.
    /// </summary>
    public SelectCharacter ShowGunOnPlayerHands;

    public List<string> strings = new List<string>();
    [Serializable]
    public class GUICharacter {
        public string CharacterName;
        public GameObject charaterGameObject;
        
        /// <summary>
        /// These are swapped only when isSecodBuyButton is set: the first button and CoinSprite
        /// show while the entry is locked, and the second once it is unlocked or free.
        /// </summary>
        public GameObject firstBuyButton;
        public GameObject SecondBuyButton;

        public Material[] defaultCharaterMaterial = new Material[0];
        public Texture2D[] DefaultTexture = new Texture2D[0];
        public int characterPrice;
        public int bulletPrice;
        public bool isSecodBuyButton;
        /// <summary>
        /// Free entries skip the saved-state lookup and count as owned everywhere. For the other
        /// entries, isunlock is filled from DataManager.
        /// </summary>
        public bool isFree;
        public bool isMystric;
        /// <summary>
        /// When this is set and the entry is locked, MystryNguiSprite is shown instead of
        /// charaterGameObject.
        /// </summary>
        public bool isMystricDisableItem;
        public bool isunlock;
        public bool isBuyBullet;
        public bool isProgressBars;
        public bool isSliderMenu;
        public bool isSliderAdvanveMenu;
        public bool isButtonSlideMenu;
        public bool isDisplayName;
        public bool isDisplayPrice;
        public Texture2D MystryTexture;
        public GameObject MystryNguiSprite;
        /// <summary>
        /// These are copied straight into the progress sliders, and a Slider clamps any value
        /// outside its min..max range.
        /// </summary>
        public float demageValue;
        public float AccValue;
        public float fireRateValue;
        public float reloadValue;
        public Vector3 characterRotation;


        /// <summary>
        /// Marks an entry that a placed review can unlock; its ReviewSprite shows while it is
        /// locked.
        /// </summary>
        public bool isplaceReview;
        public GameObject ReviewSprite;
        public GameObject CoinSprite;
        public string reviewPlaceId;


        // for Text
        public Text textItemName;
        public Text textItemPrice;
        public bool isFoldmenu;
        public bool isItemInfo;
        public Text textItemInfo;
        /// <summary>
        /// SetAllItemData sets this only for the entry at DataManager.SelectedItem; it decides
        /// between the "Selected" and "Select to play" info texts.
        /// </summary>
        public bool isItemSelected;

    }

    /// <summary>
    /// Order matters: index n maps to saved key "Character"+n, and the SelectCharacterN and
    /// PurchaseSuccessN handlers use fixed indices up to 7.
    /// </summary>
    public List<GUICharacter> guiCharacterList = new List<GUICharacter>(1);



    void Start()
    {
        
    }

    public void Init() {

        // Character0 is marked as owned on every Init, so the first entry counts as unlocked even
        // if isFree is off.
        DataManager.Instance.SetCharacter("Character0");
        // Gives InAppManager a reference to this menu controller.
        InAppManager.Instance.menuInApp = this.gameObject.GetComponent<CharacterSelectionController>();
        
		currentCharacterNumber = 0;

        // The saved selection is shown on the gun and kept, so SetAllItemData marks the same entry
        // as selected.
        currentCharacterNumber = DataManager.Instance.SelectedItem;
        ShowGunOnPlayerHands.OnGunButtonClick(currentCharacterNumber);
            currentItemIndex = 0;
        DataManager.Instance.charaterSelection = this.gameObject;

        SetAllItemData();
    }

    public void Exit() {
        // Exit only deactivates every entry's model; the panels are left as they are.
        HideCharacter();

    }

    // Update is called once per frame
    void Update() {
        // Runs every frame, so the sliders follow currentCharacterNumber right after a selection
        // changes.
        SetProgressBarValue();

    }

    public void OnBonusButtonClick()
    {
        // Clears DataManager's spin-menu flag before entering BONUS; SelectCharacter5 routes a
        // locked entry here.
        DataManager.Instance.isSpinMenu = false;
        GameManager.Instance.ChangeState(GameManager.State.BONUS);
    }

    public void OnGunSelectedButton(int selectedCharacterNumber) {
        // BuyItem calls this when the current entry is already owned, and it leaves the menu for
        // LOADING.
        GameManager.Instance.ChangeState(GameManager.State.LOADING);
        Debug.Log("Hello button is Pressed" + currentCharacterNumber);
    }

    public void StartGame() {
        GameManager.Instance.ChangeState(GameManager.State.LOADING);
    }

    public void buyBulletButtonClick() {
        // The bullet button and the item buy button both go through the same owned-or-purchase
        // check in BuyItem.
        BuyItem();
    }

    public void OnItemBuyButtonClick() {
        BuyItem();

    }

    public void OnBackButtonClick() {
        GameManager.Instance.ChangeState(GameManager.State.LEVEL_SELECTION);

    }

    public void OnGernadeBuyButtonClick() {
        // The coins are deducted only when enough are held. For example, 500 coins and a price of
        // 200 leave 300 on the label, while 150 coins leave everything unchanged.
        if (GernadePrice <= DataManager.Instance.TotalCoin) {
            DataManager.Instance.TotalCoin = DataManager.Instance.TotalCoin - GernadePrice;
            Debug.Log("Gernade Price" + GernadePrice);
            if (textTotalCoin != null) {
                textTotalCoin.text = DataManager.Instance.TotalCoin.ToString();
            }
            if (textTotalGernade != null) {
            }
        }
    }

    private void HideCharacter() {
        // Deactivates the model of every entry and logs the index of any entry whose model is
        // unassigned.
        if (guiCharacterList.Count > 0) {
            for (int i = 0; i < guiCharacterList.Count; i++) {
                if (guiCharacterList[i].charaterGameObject == null) {
                    Debug.LogError("Please Add Character at Index :   " + i);
                }
                guiCharacterList[i].charaterGameObject.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Reactivates every entry's model, with the same logging of unassigned entries.
    /// </summary>
    private void ShowCharacter() {
        if (guiCharacterList.Count > 0) {
            for (int i = 0; i < guiCharacterList.Count; i++) {
                if (guiCharacterList[i].charaterGameObject == null) {
                    Debug.LogError("Please Add Character at Index :   " + i);
                }
                guiCharacterList[i].charaterGameObject.SetActive(true);
            }
        }
    }

    /// <summary>
    /// This acts only on mystery entries. An unlocked or free one shows its model and hides the
    /// mystery sprite, then returns early; otherwise the sprite replaces the model. SetAllItemData
    /// calls it for every entry, and PurchaseSuccess5 calls it for index 4.
    /// </summary>
    public void SetDirectMystryCharacter(int num) {
        //for only character
        if (guiCharacterList[num].isMystricDisableItem) {
            if (guiCharacterList[num].isunlock || guiCharacterList[num].isFree) {
                guiCharacterList[num].MystryNguiSprite.gameObject.SetActive(false);
                guiCharacterList[num].charaterGameObject.SetActive(true);
                return;
            }

        }
        if (guiCharacterList[num].isMystricDisableItem) {
            // Because of the early return above, this branch is reached only when the entry is
            // neither unlocked nor free.
            if (guiCharacterList[num].isunlock == false || guiCharacterList[num].isFree == false) {

                guiCharacterList[num].MystryNguiSprite.gameObject.SetActive(true);
                guiCharacterList[num].charaterGameObject.SetActive(false);
                Debug.Log("mystry Disable ");
            }
        }

    }

   

    private void BuyItem() {
        // An owned entry goes straight to loading; any other entry starts an in-app purchase for
        // currentCharacterNumber.
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock) {
            OnGunSelectedButton(currentCharacterNumber);
            Debug.Log("Selected Gun Is ------------>" + DataManager.Instance.SelectedItem);
        }
        else {
            PurchaseNow();

        }
    }

	private void PurchaseNow()
	{
        // Marks the purchase as coming from this menu; GamePlayController sets the flag to true
        // for the same InAppManager call.
        DataManager.Instance.isPurchaseFromGamePlay = false;
        InAppManager.Instance.PurchaseItemFromGamePlay(currentCharacterNumber, true);
    }
	public void PurchaseSucess()
	{
		Debug.Log("Buy Character " + guiCharacterList[currentCharacterNumber].CharacterName);


		// Saves the unlock under "Character"+currentCharacterNumber and also sets isunlock, so the
		// entry counts as owned right away without running SetItemData again.
		DataManager.Instance.SetCharacter("Character" + currentCharacterNumber);
		guiCharacterList[currentCharacterNumber].isunlock = true;


        // Hides the review prompt on a review-unlocked entry once it is owned.
        if (guiCharacterList[currentCharacterNumber].isplaceReview)
        {
            guiCharacterList[currentCharacterNumber].ReviewSprite.SetActive(false);
        }
	}

    public void PurchaseSkinSucess()
    {
        // Stores the skin flag as 1 and has ShowGunOnPlayerHands show character 2.
        DataManager.Instance.IsCharacterSkinPurchased1 = 1;
        ShowGunOnPlayerHands.OnCharacterButtonClick(2);
    }
	public void SetValueForCharacter()
	{		
        }


    /// <summary>
    /// Reloads only the isunlock flags, using the same index-to-key pairing as SetAllItemData, and
    /// does not touch any UI; for example, the third entry reads "Character2".
    /// </summary>
    public void SetItemData() {
        currentItemIndex = 0;
        foreach (GUICharacter element in guiCharacterList) {
            if (!element.isFree) {
                Debug.Log("DataManager.Instance.GetCharacter"+DataManager.Instance.GetCharacter("Character" + currentItemIndex));
                element.isunlock = DataManager.Instance.GetCharacter("Character" + currentItemIndex);
            }
            
           
            currentItemIndex++;
              
        }
        // The index is reset so the next pass starts at Character0.
        currentItemIndex = 0;
        
    }

    private void SetMystryItem() {
         
    }

    private void SetProgressBarValue() {
        if (isProgressBar) {
            // currentCharacterNumber must be a valid index here, because this runs every frame.
            accuracyProgressBar.value = guiCharacterList[currentCharacterNumber].AccValue;
            demageProgressBar.value = guiCharacterList[currentCharacterNumber].demageValue;
            fireRateProgressBar.value = guiCharacterList[currentCharacterNumber].fireRateValue;
            reloadeProgressBar.value = guiCharacterList[currentCharacterNumber].reloadValue;
        }
    }

    private void AddNew() {
        // Adding or removing entries shifts the positions of later entries, and with them the
        // "Character"+n keys they read and the fixed indices the handlers use.
        guiCharacterList.Add(new GUICharacter());
    }

    private void Remove(int index) {
        guiCharacterList.RemoveAt(index);
    }

    public void SelectCharacter1() {
        
                // Index 0 is shown only when it is owned; a locked first entry does nothing.
                currentCharacterNumber = 0;
                if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
                {
                    ShowGunOnPlayerHands.OnGunButtonClick(0);
                }
            
    }

    

    public void SelectCharacter2() {

        currentCharacterNumber = 1;

        

            // An owned entry is shown. For a locked review entry, Islive decides the path: 0 buys
            // GUN_2 in-app; 1 unlocks it for free when a review was placed and not cancelled, buys
            // in-app when the review was cancelled, and otherwise opens the like-game dialog. Any
            // other Islive value does nothing.
            if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
            {
                ShowGunOnPlayerHands.OnGunButtonClick(1);
            }
            else if (guiCharacterList[currentCharacterNumber].isplaceReview)
            {

                if (WebManager.Instance.CurrentGameData.Islive == 0)
                {
                    InAppManager.Instance.PurchaseItem(InAppManager.GUN_2, true);
                    DataManager.Instance.isPurchaseFromGamePlay = false;
                }
                else if (WebManager.Instance.CurrentGameData.Islive == 1)
                {
                    if (DialogManager.Instance.IsReviewPlaced == 1 && DialogManager.Instance.ReviewProcessCanceled == 0)
                    {
                        PurchaseSucess();
                    }
                    else if (DialogManager.Instance.IsReviewPlaced == 1 && DialogManager.Instance.ReviewProcessCanceled == 1)
                    {
                        DataManager.Instance.isPurchaseFromGamePlay = false;
                        InAppManager.Instance.PurchaseItem(InAppManager.GUN_2, true);
                    }
                    else
                    {
                        DialogManager.Instance.DisplayLikeGameDialogs();
                    }
                }


            }

    }
    public void SelectCharacter3() {

        currentCharacterNumber = 2;

        // A locked entry at index 2 starts the GUN_3 in-app purchase.
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock) {

            ShowGunOnPlayerHands.OnGunButtonClick(2);


        }
        else {

            DataManager.Instance.isPurchaseFromGamePlay = false;
            InAppManager.Instance.PurchaseItem(InAppManager.GUN_3, true);

        }
    }
    public void SelectCharacter4() {
        currentCharacterNumber = 3;


        // A locked entry at index 3 starts the GUN_4 in-app purchase.
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock) {

            ShowGunOnPlayerHands.OnGunButtonClick(3);

        }
        else {
            DataManager.Instance.isPurchaseFromGamePlay = false;
            InAppManager.Instance.PurchaseItem(InAppManager.GUN_4, true);

        }
    }
    public void SelectCharacter5()
    {
      

        currentCharacterNumber = 4;

        // A locked entry at index 4 sends the player to the bonus screen instead of a purchase.
        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {

            ShowGunOnPlayerHands.OnGunButtonClick(4);

        }
        else
        {

            ///for Bonus Item
            OnBonusButtonClick();

        }
    }

    public void SelectCharacter6()
    {
        currentCharacterNumber = 5;


        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {

            ShowGunOnPlayerHands.OnGunButtonClick(5);

        }
        else
        {

            // This is a coin purchase. For example, 1200 coins and a price of 1000 call
            // PurchaseSuccess6, which leaves 200; with 900 coins nothing is deducted and "No More
            // Coins" blinks.
            if (DataManager.Instance.TotalCoin >= guiCharacterList[currentCharacterNumber].characterPrice)
            {
                PurchaseSuccess6();
            }
            else
            {
                guiCharacterList[currentCharacterNumber].textItemInfo.GetComponent<TextFlicker>().StartBlinking("No More Coins");
            }

        }
    }
    public void SelectCharacter7()
    {
        currentCharacterNumber = 6;


        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {

            ShowGunOnPlayerHands.OnGunButtonClick(6);

        }
        else
        {

            // A locked entry at index 6 starts the GUN_7 in-app purchase.
            DataManager.Instance.isPurchaseFromGamePlay = false;
            InAppManager.Instance.PurchaseItem(InAppManager.GUN_7, true);

        }
    }

    public void SelectCharacter8()
    {
        currentCharacterNumber = 7;


        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {

            ShowGunOnPlayerHands.OnGunButtonClick(7);

        }
        else
        {
            // This coin purchase works the same way as SelectCharacter6, but for index 7.
            if (DataManager.Instance.TotalCoin >= guiCharacterList[currentCharacterNumber].characterPrice)
            {
                PurchaseSuccess7();
            }
            else
            {
                guiCharacterList[currentCharacterNumber].textItemInfo.GetComponent<TextFlicker>().StartBlinking("No More Coins");
            }
        }
    }

    /// <summary>
    /// Saves and flags index 4 as unlocked, then calls SetDirectMystryCharacter so a mystery entry
    /// swaps its sprite for the model.
    /// </summary>
    public void PurchaseSuccess5()
    {

        DataManager.Instance.SetCharacter("Character4");


        guiCharacterList[4].isunlock = true;


		SetDirectMystryCharacter (4);

        Debug.Log("4 Number Character unlock ");
    }

    private void PurchaseSuccess6() {
        // Deducts the price, saves the unlock and switches the entry's UI to the owned state.
        // textTotalCoin, both buttons, CoinSprite and a textItemInfo with TextFlicker must all be
        // assigned.
        DataManager.Instance.TotalCoin -= guiCharacterList[5].characterPrice;
        textTotalCoin.text = DataManager.Instance.TotalCoin.ToString();
        DataManager.Instance.SetCharacter("Character5");


        guiCharacterList[5].isunlock = true;
        guiCharacterList[5].firstBuyButton.SetActive(false);
        guiCharacterList[5].SecondBuyButton.SetActive(true);
        guiCharacterList[5].CoinSprite.SetActive(false);
        guiCharacterList[5].textItemInfo.GetComponent<TextFlicker>().StartBlinking("Purchase Success");
        Debug.Log("5 Number Character Purchase ");
    }
    private void PurchaseSuccess7()
    {
        // Index 7 gets the same coin deduction and UI switch as PurchaseSuccess6.
        DataManager.Instance.TotalCoin -= guiCharacterList[7].characterPrice;
        textTotalCoin.text = DataManager.Instance.TotalCoin.ToString();
        DataManager.Instance.SetCharacter("Character7");


        guiCharacterList[7].isunlock = true;
        guiCharacterList[7].firstBuyButton.SetActive(false);
        guiCharacterList[7].SecondBuyButton.SetActive(true);
        guiCharacterList[7].CoinSprite.SetActive(false);
        guiCharacterList[7].textItemInfo.GetComponent<TextFlicker>().StartBlinking("Purchase Success");
        Debug.Log("5 Number Character Purchase ");
    }
    /// <summary>
    /// Refreshes the coin label, activates the panel for screenName, then for each entry in order:
    /// unlock flag, selection state, review sprite, buy buttons, name, price, info text and mystery
    /// visibility.
    /// </summary>
    public  void SetAllItemData() {

        if (textTotalCoin != null) {
            textTotalCoin.text = DataManager.Instance.TotalCoin.ToString();
        }
      

        if (textTotalGernade != null)
        {
        }

		// Runs before the loop so the per-entry changes land on the panel that will be visible.
		SelectScreen ();

        // currentItemIndex must start at 0 here; Init sets it to 0, and the end of this method resets it.
        foreach (GUICharacter element in guiCharacterList) {
            if (!element.isFree) {
			
               Debug.Log("DataManager.Instance.GetCharacter" + DataManager.Instance.GetCharacter("Character" + currentItemIndex));
                element.isunlock = DataManager.Instance.GetCharacter("Character" + currentItemIndex);

				// On the slider and one-screen layouts the mystery swap happens here; the button
				// layout handles it for the selected entry below.
				if (element.isMystricDisableItem && screenName != ScreenName.BUTTON_SCREEN)
				{
					SetMystryItemForCharacter (currentItemIndex);
				}
            }

			    /// For Character Menu 

                if (currentItemIndex == DataManager.Instance.SelectedItem) {
                    element.isItemSelected = true;
                    // The saved selection becomes the current index, so Next and Previous start
                    // from it.
                    currentCharacterNumber = currentItemIndex;


					// In the button layout only the selected entry stays visible, as its model or
					// as its mystery sprite when locked; every other model is hidden below.
					if(screenName == ScreenName.BUTTON_SCREEN)
					{
						if(element.isMystricDisableItem && element.isunlock)
						{
                            element.charaterGameObject.SetActive(true);
							element.MystryNguiSprite.SetActive(false);
						}else if (element.isMystricDisableItem && !element.isunlock){
                            element.charaterGameObject.SetActive(false);
							element.MystryNguiSprite.SetActive(true);
						}else{
							//                default character
							element.charaterGameObject.SetActive(true);
						}
					}

                }
                else {

					element.isItemSelected = false;

					if(screenName == ScreenName.BUTTON_SCREEN)
					{
						element.charaterGameObject.SetActive(false);
					}

             
                }



			    /// for Review 

                if (element.isplaceReview && element.isunlock || element.isFree) {
                    if (element.ReviewSprite != null) {
                        element.ReviewSprite.SetActive(false);
                    }
                }
                else if (element.isplaceReview && !element.isunlock) {
                    if (element.ReviewSprite != null) {
                        element.ReviewSprite.SetActive(true);
                    }
                }
                else {
                    if (element.ReviewSprite != null) {
                        element.ReviewSprite.SetActive(false);
                    }

                }

				/// for Buy Button



				if(element.isSecodBuyButton == true)
				{
					if(element.isunlock || element.isFree)
					{
						element.firstBuyButton.SetActive(false);
						element.SecondBuyButton.SetActive(true);
	                    element.CoinSprite.SetActive(false);
					}else{
						element.firstBuyButton.SetActive(true);
						element.SecondBuyButton.SetActive(false);
	                    element.CoinSprite.SetActive(true);
					}

                }else{
                    if (element.CoinSprite != null) {
                        element.CoinSprite.SetActive(false);
                    }
                }

				/// for Name

				if (element.isDisplayName) {
                   
                    // textItemName must be assigned whenever isDisplayName is set.
                    element.textItemName.text = element.CharacterName;
				}

				/// for Price

				if (element.isDisplayPrice) {
                   
                    // textItemPrice must be assigned whenever isDisplayPrice is set.
                    element.textItemPrice.text = element.characterPrice.ToString();

				}


                /// for ItenInfo

                     if(element.isItemInfo)
				        {
					        // There are three texts: an owned and selected entry gets "Selected",
					        // an owned and unselected one gets "Select to play", and a locked one
					        // gets "Purchase to unlock".
					        if(element.isunlock || element.isFree)
					        {


                                if (!element.isItemSelected)
                                {
                                    element.textItemInfo.text = "Select to play";
                                }
                                else
                                {
                                    element.textItemInfo.text = "Selected";
                                }
					        }
					        else
					        {
                               element.textItemInfo.text = "Purchase to unlock";
					        }

				        }


			// This runs last for each entry, so for mystery entries its choice of model or sprite
			// replaces the visibility set above.
			SetDirectMystryCharacter (currentItemIndex);
      

            currentItemIndex++;

        }
          
        // The counter is reset so the next pass starts at index 0.
        currentItemIndex = 0;

    }

    /// <summary>
    /// ///////////////////////New logical for all panel
    /// </summary>
    public void onSelectCharacterButtonClick(int currentNumber)
    {


        // Handles any index: an owned entry is shown, a locked review entry opens the like-game
        // dialog, and other locked entries do nothing.
        SelectCharacter(currentNumber);
    }

    private void SelectCharacter(int itemNumber)
    {
        currentCharacterNumber = itemNumber;


        if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
        {
            ShowGunOnPlayerHands.OnGunButtonClick(currentCharacterNumber);
        }
        else
        {
            if (guiCharacterList[currentCharacterNumber].isplaceReview)
            {
                DialogManager.Instance.DisplayLikeGameDialogs();
            }
        }
    }


    private void SetMystryItemForCharacter(int characterNum) {
        // Only isunlock is checked here; SetAllItemData calls this only for entries that are not
        // free.
        if (guiCharacterList[characterNum].isunlock) {
            guiCharacterList[characterNum].MystryNguiSprite.SetActive(false);
            guiCharacterList[characterNum].charaterGameObject.SetActive(true);
        }
        else {
            guiCharacterList[characterNum].MystryNguiSprite.SetActive(true);
            guiCharacterList[characterNum].charaterGameObject.SetActive(false);
        }

    }


    private void SelectScreen() {
        // Each enum value activates one panel and deactivates the other two; any other value
        // leaves all panels unchanged.
        switch (screenName)
        {
            case ScreenName.BUTTON_SCREEN:
                ActivatePanel(true, false, false);
                break;
            case ScreenName.SLIDER_SCREEN:
                ActivatePanel(false, true, false);
                break;
            case ScreenName.ONE_SCREEN:
                ActivatePanel(false, false, true);

                break;
            default:
                break;

        }
    }

    private void ActivatePanel(bool isButtonScreen, bool isSliderScreen, bool isOneScreen) {
        // Unassigned panels are skipped, so a scene with only one panel layout still works.
        if (panelButtonScreen != null) {
            panelButtonScreen.SetActive(isButtonScreen);
        }

        if (panelSliderScreen != null) {
            panelSliderScreen.SetActive(isSliderScreen);
        }

        if (panelOneScreen != null) {
            panelOneScreen.SetActive(isOneScreen);
        }
    }

    public void OnNextButtonClick() {
        // Stops at the last entry; with 8 entries and index 7, nothing happens.
        if (currentCharacterNumber < guiCharacterList.Count - 1) {

            PreviousCharacterNumber = currentCharacterNumber;
            currentCharacterNumber++;
            SetValueForButtonScreen();

        }
    }

    public void OnPreviousButtonClick() {

        // Stops at index 0.
        if (currentCharacterNumber >= 1) {
            PreviousCharacterNumber = currentCharacterNumber;
            currentCharacterNumber--;
            SetValueForButtonScreen();
        }
    }

    private void SetValueForButtonScreen() {
        if (guiCharacterList.Count > 0) {

            // Hides the outgoing entry, whether it is showing its mystery sprite or its model.
            if (guiCharacterList[PreviousCharacterNumber].isMystricDisableItem && !guiCharacterList[PreviousCharacterNumber].isunlock) {
                guiCharacterList[PreviousCharacterNumber].MystryNguiSprite.SetActive(false);
            }
            else {
                guiCharacterList[PreviousCharacterNumber].charaterGameObject.SetActive(false);
            }


            // Shows the incoming entry's mystery sprite when it is a locked mystery entry, and its
            // model otherwise.
            if (guiCharacterList[currentCharacterNumber].isMystricDisableItem && !guiCharacterList[currentCharacterNumber].isunlock) {
                guiCharacterList[currentCharacterNumber].charaterGameObject.SetActive(false);
                guiCharacterList[currentCharacterNumber].MystryNguiSprite.SetActive(true);
            }
            else {
                guiCharacterList[currentCharacterNumber].charaterGameObject.SetActive(true);
                if ( guiCharacterList[currentCharacterNumber].MystryNguiSprite !=null) {
                    guiCharacterList[currentCharacterNumber].MystryNguiSprite.SetActive(false);
                }

            }
            SetCharacterForButtonScreen();
        }
    }


    private void SetCharacterForButtonScreen() {
        // Both labels are optional and are updated only when assigned.
        if (characterName != null) {
            characterName.text = guiCharacterList[currentCharacterNumber].CharacterName;
        }
        if (labelCharacterPrice != null) {
            labelCharacterPrice.text = guiCharacterList[currentCharacterNumber].characterPrice.ToString();
        }
    }


}
