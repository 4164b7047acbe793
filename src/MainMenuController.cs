using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms;
using DarkTonic.MasterAudio;
using UnityEngine.Advertisements;

/// <summary>
/// Menu screen controller. Init either syncs the sound and music on/off buttons or, on the settings
/// screen, only applies the stored master volume.
/// </summary>
public class MainMenuController : MonoBehaviour {
		
	#region member variables
	public bool              isSettingScreen;
	public GameObject        soundOnButton;
	public GameObject        soundOFFButton;
	public GameObject        musicOnButton;
	public GameObject        musicOFFButton;
	public GameObject        removeAdsButton;
	public GameObject        CrossPromoPanel;
	#endregion
	
	#region UnityMonoBehaviour Methods
	private void Start()        
	{
	}
	#endregion
	
	#region member methods
	
	//function for screen initialization.
	public void Init(){
		// The isSettingScreen flag set in the Inspector decides which of the two setups runs.
		if(!isSettingScreen)
		{
			SetSoundMusicValue();
		}
		else
		{
			SetSoundMusicValueSettingScreen();
		}
		
		// DataManager gets the remove-ads button before it is hidden here, so it holds a reference
		// to this button.
		DataManager.Instance.removeBtn = removeAdsButton;
		
		HideAdsButton();
		AdsManager.Instance.DisplayBannerAds ();
	}
	
	public void Exit()
	{
	
	}
	
	private void HideAdsButton(){
		// Only the exact value 1 counts as purchased. Any other value leaves the button visible.
		if(DataManager.Instance.IsAdsPurchased == 1){
			removeAdsButton.SetActive(false);
		}
	}
	
	//set sound value in menu : setting 
	private void SetSoundMusicValueSettingScreen()
	{
		MasterAudio.MasterVolumeLevel    = DataManager.Instance.GameSoundValue;
	}
			
	//set sound and music value.
	private void SetSoundMusicValue()
	{
		// Zero means off. Any other value, including a fractional slider volume, shows the On
		// button.
		if(DataManager.Instance.GameMusicValue == 0)
		{
			musicOFFButton.SetActive(true);
			musicOnButton.SetActive(false);
		}
		else
		{
			musicOFFButton.SetActive(false);
			musicOnButton.SetActive(true);
		}
		
		if(DataManager.Instance.GameSoundValue == 0)
		{
			soundOFFButton.SetActive(true);
			soundOnButton.SetActive(false);
		}
		else
		{
			soundOFFButton.SetActive(false);
			soundOnButton.SetActive(true);
		}
	}
	
	//function call on Play button click
	public void OnPlayButtonClick()
	{	
		GameManager.Instance.ChangeState(playButtonEvent);
	}
	
	//function call on Setting button click
	public void OnSettingButtonClick()
	{
		GameManager.Instance.ChangeState(settingButtonEvent);
	}
	
	//function call on OFF music button click
	public void OnMusicOffButtonClick()
	{
		// A visible Off button means music is off, so clicking it switches music on and stores 1.
		musicOFFButton.SetActive(false);
		musicOnButton.SetActive(true);
		DataManager.Instance.GameMusicValue = 1; 
	}
	
	//function call on ON music button click
	public void OnMusicOnButtonClick()
	{
		// A visible On button means music is on, so clicking it switches music off and stores 0.
		musicOFFButton.SetActive(true);
		musicOnButton.SetActive(false);
		DataManager.Instance.GameMusicValue = 0; 
	}
	
	//function call on OFF sound button click
	public void OnSoundOffButtonClick()
	{
		soundOFFButton.SetActive(false);
		soundOnButton.SetActive(true);
		DataManager.Instance.GameSoundValue = 1; 
	}
	
	//function call on ON sound button click
	public void OnSoundOnButtonClick()
	{
		soundOFFButton.SetActive(true);
		soundOnButton.SetActive(false);
		DataManager.Instance.GameSoundValue = 0; 
	}
	
	//function call on leader board button click
	public void OnLeaderBoardButtonClick()
	{
		Debug.Log("  Leader Board ");
	}
	
	//function call on remove ads button click
	public void OnRemoveAdsButtonClick()
	{
		Debug.Log("  OnREmove ads button ");
		InAppManager.Instance.PurchaseItem (InAppManager.REMOVE_ADS, true);
	}
	
	//function call on facebook button click
	public void OnFaceBookButtonClick()
	{
	}
	
	//Cross Promotion close button click
	public void OnCross_Promo_Close_ButtonClick(){
		CrossPromoPanel.SetActive(false);
	}
	
	//Cross Promotion got play button click
	public void On_Cross_Promo_GetPlay_ButtonClick(){
		// The URL is trimmed so stray whitespace around it is not passed to OpenURL.
		Application.OpenURL(CrossPromotionManager.Instance.crossPromotionInfo.URL.Trim());
	}

	public void OnBonusButtonClick(){
		// The flag is set before ChangeState, which runs the next state's Init at once, so that
		// Init already sees it.
		DataManager.Instance.isSpinMenu = true;
		GameManager.Instance.ChangeState(BonusButtonEvent);

	}

	public void OnMoreButtonClick(){
		Debug.Log("  More Button ");
		AdsManager.Instance.ShowFullScreenAds ();
	}

	public void OnStoreButtonClick(){
		GameManager.Instance.ChangeState(StoreButtonEvent);

	}
	#endregion
	
	#region properties
	
	/// <summary>
	/// These states are set in the Inspector, and each button passes its own one to ChangeState.
	/// </summary>
	public GameManager.State playButtonEvent;
	public GameManager.State settingButtonEvent;
	public GameManager.State StoreButtonEvent;
	public GameManager.State BonusButtonEvent;
	
	#endregion
}
