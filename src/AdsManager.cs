using System;
using UnityEngine;
using GoogleMobileAds.Api;

/// <summary>
/// Persistent singleton. The first copy to run Start survives scene loads, and any later copy
/// destroys its own GameObject.
/// </summary>
public class AdsManager : MonoBehaviour 
{
	#region Ads PARAMETERS
	private const string BANNER_ID_IOS 				= "YOUR_ADMOB_BANNER_ID_IOS"; 
	private const string FULLSCREEN_ID_IOS 			= "YOUR_ADMOB_FULLSCREEN_ID_IOS";
	private const string BANNER_ID_ANDROID 			= "YOUR_ADMOB_BANNER_ID_ANDROID";
	private const string FULLSCREEN_ID_ANDROID 		= "YOUR_ADMOB_FULLSCREEN_ID_ANDROID";
	private const string NATIVEADS_ID_ANDROID 		= "YOUR_ADMOB_NATIVEADS_ID_ANDROID";
	
	public static AdsManager Instance { get; private set; }
	private static bool instanceFound;
	private BannerView bannerView;
	private InterstitialAd interstitial;				// for giving endscreen ads 
	private NativeExpressAdView nativeExpressAdView;    // we have to show this native ad when uesr goes to main menu
	private int gameCount;
	public string BannerSuccessMessage = string.Empty;
	public string BannerFailedMessage = string.Empty;
	private bool isFirstTIme = true;

	#endregion
	
	#region MONOBEHAVIOUR METHODS
	// Use this for initialization
	void Start () 
	{
		// instanceFound is static, so it stays set across scenes. A copy placed in a later scene
		// removes itself before it can initialize the SDK a second time.
		if (instanceFound) 
		{
			Destroy (gameObject);
			return;
		}
		
		instanceFound = true;
		DontDestroyOnLoad (this);
		if (Instance == null) 
		{
			Instance = this;	
		}
		
		// The SDK is initialized before any ad object is created. Because duplicates return above,
		// this runs once per app run.
		MobileAds.Initialize("YOUR_ADMOB_APP_ID");
		InitAdmob();	
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	void OnEnable()
	{

	}
	
	void OnDisable()
	{
	}
	#endregion
	
	public void InitAdmob()
	{
		// request for native ad , we have to show this ads when uesr goes to main menu
		RequestNativeAds();
		interstitial = new InterstitialAd(FULLSCREEN_ID_ANDROID);
		interstitial.OnAdLoaded += (sender, args) => {
			HandleFullScreenOnAdLoaded(sender,args);
		};
		AdRequest request = new AdRequest.Builder().Build();
		// Load the interstitial with the request.
		this.interstitial.LoadAd(request);
	}

	public void RequestNativeAds()
	{
		// The previous view is destroyed before it is replaced, so repeated calls leave only one
		// native view alive.
		if (nativeExpressAdView != null) {
			nativeExpressAdView.Destroy();
		}
		nativeExpressAdView = new NativeExpressAdView(NATIVEADS_ID_ANDROID, new AdSize(300, 80),
		                                              AdPosition.BottomLeft);
		// Each event gets two handlers. The lambdas react to the load, and
		// HandleOnAdLoaded/HandleAdFailedToLoad store the outcome text in
		// BannerSuccessMessage/BannerFailedMessage.
		nativeExpressAdView.OnAdLoaded += (sender, args) => {
			HandleNativeExpressAdLoaded(sender,args);
		};
		nativeExpressAdView.OnAdFailedToLoad += (sender, args) => {
			HandleNativeExpresseAdFailedToLoad(sender,args);
		};
		nativeExpressAdView.OnAdLoaded += HandleOnAdLoaded;
		nativeExpressAdView.OnAdFailedToLoad += HandleAdFailedToLoad;
		nativeExpressAdView.LoadAd(CreateAdRequest());
	}

	private AdRequest CreateAdRequest() 
	{
		AdRequest.Builder builder = new AdRequest.Builder();
		return builder.Build();
	}

	/// <summary>
	/// Shows the FULLSCREEN ads.
	/// </summary>
	public void ShowFullScreenAds()
	{
		// Nothing is shown once ad removal is bought (IsAdsPurchased != 0). Each network flag is
		// checked on its own, so one call can trigger several networks. The Chartboost branch only
		// logs.
		if(Instance!=null && DataManager.Instance.IsAdsPurchased == 0)
		{
			if(WebManager.Instance.CurrentGameData.Chartboost == 1)
			{
				Debug.Log("------ Chartboost ----- ");
			}
			if(WebManager.Instance.CurrentGameData.Leadbolt == 1)
			{
				VedioRewardManager.Instance.DisplayNonRewardedVideo();
			}
			if(WebManager.Instance.CurrentGameData.AdmobFullScreen == 1)
			{
				ShowIntertitial();
			}
		}
	}

	/// <summary>
	/// Displays the BANNER ad.
	/// </summary>
	public void DisplayBannerAds()
	{
		Debug.Log(" Bannners ads ");
		// The banner slot is served by the native express view, so showing and hiding go through
		// nativeExpressAdView.
		if(DataManager.Instance.IsAdsPurchased == 0) // user not remove ads
		{
			if(WebManager.Instance.CurrentGameData.AdmobBanner == 1)  // check whether we have to display banner ads
			{
				if(nativeExpressAdView!=null)
				{
					nativeExpressAdView.Show();
				}
			}
		}
	}

	/// <summary>
	/// Hides the banner ad.
	/// </summary>
	public void HideBannner()
	{
		if(nativeExpressAdView!=null)
		{
			nativeExpressAdView.Hide();
		}
	}

	/// <summary>
	/// Handles the native express ad LOADED event.
	/// </summary>
	public void HandleNativeExpressAdLoaded(object sender, EventArgs args)
	{
		print("HandleNativeExpressAdAdLoaded event received");
		// A load can finish after ad removal was bought. In that case the view is hidden as soon
		// as it arrives.
		if(DataManager.Instance.IsAdsPurchased == 1)
		{
			if(nativeExpressAdView!=null)
			{
				nativeExpressAdView.Hide();
			}
		}
	}

	/// <summary>
	/// Handles  the native expresse ad  FAILED event.
	/// </summary>
	public void HandleNativeExpresseAdFailedToLoad(object sender,AdFailedToLoadEventArgs args)
	{
		print("HandleNativeExpressAdFailedToReceiveAd event received with message: " + args.Message);	
	}

	/// <summary>
	/// Handles the banner ON ad loaded.
	/// </summary>
	public void HandleOnAdLoaded(object sender, EventArgs args)
	{
		print("OnAdLoaded event received.");
		BannerSuccessMessage = " Banner loaded scussessfull ";
	}
	
	public void HandleAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
	{
		print("HandleFailedToReceiveAd event received with message: " + args.Message);
		BannerFailedMessage = "Failed :::: " + args.Message;
	}
	
	/// <summary>
	/// Handles FULLSCREEN ad loaded.
	/// </summary>
	public void HandleFullScreenOnAdLoaded(object sender, EventArgs args)
	{
		print("OnAdLoaded event received.");
	}
	
	
	/// <summary>
	/// Gets the ad request.
	/// </summary>
	/// <returns>The ad request.</returns>
	public AdRequest GetAdRequest()
	{
		AdRequest.Builder builder = new AdRequest.Builder();
		return builder.Build();
	}
	
	/// <summary>
	/// Shows the intertitial.
	/// </summary>
	private void ShowIntertitial()
	{
		// A new request is issued after every show and every miss, so a later call has an ad
		// queued. A call made while nothing is loaded shows nothing.
		if (this.interstitial.IsLoaded())
		{
			this.interstitial.Show();
			this.interstitial.LoadAd(GetAdRequest());
		}
		else 
		{
			this.interstitial.LoadAd(GetAdRequest());
		}
	}
}
