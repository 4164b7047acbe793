using UnityEngine;
using UnityEngine.Advertisements;

public class VedioRewardManager : MonoBehaviour 
{
	private static bool instanceFound;
	public static VedioRewardManager Instance { get; private set; }

	void Start () 
	{
		if (instanceFound) 
		{
			Destroy(gameObject);
			return;
		}
		instanceFound = true;
		DontDestroyOnLoad (this);
		if (Instance == null) 
		{
			Instance = this;	
		}
	}

	/// <summary>
	/// Shows a non-rewarded video through Unity Ads.
	/// </summary>
	public void DisplayNonRewardedVideo()
	{
		Advertisement.Show();
	}

	/// <summary>
	/// Whether the device has a network connection.
	/// </summary>
	public static bool InternetStatus()
	{
		return Application.internetReachability != NetworkReachability.NotReachable;
	}
}
