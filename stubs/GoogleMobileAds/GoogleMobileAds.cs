// Stand-in for Google Mobile Ads (an ad service): ads load when the device has a network and print whether they show.
using System;
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public static class MobileAds
	{
		public static void Initialize(string appId)
		{
			Debug.Log("[AdMob] initialized for " + appId);
		}
	}

	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class AdSize
	{
		public AdSize(int width, int height)
		{
		}
	}

	public enum AdPosition
	{
		BottomLeft
	}

	public class AdFailedToLoadEventArgs : EventArgs
	{
		public string Message { get; set; }
	}

	/// <summary>
	/// What every kind of ad does: load, show, hide and destroy.
	/// </summary>
	public class AdView
	{
		private readonly string kind;
		private readonly string adUnitId;
		private bool loaded;

		public event EventHandler<EventArgs> OnAdLoaded;
		public event EventHandler<AdFailedToLoadEventArgs> OnAdFailedToLoad;

		/// <summary>
		/// Whether the ad is on screen.
		/// </summary>
		public bool Shown { get; private set; }

		protected AdView(string kind, string adUnitId)
		{
			this.kind = kind;
			this.adUnitId = adUnitId;
		}

		public void LoadAd(AdRequest request)
		{
			// In this stub, loading finishes at once and raises its event inside LoadAd, based on
			// reachability alone; the real SDK loads over the network and raises these events
			// later.
			loaded = Application.internetReachability != NetworkReachability.NotReachable;
			if (loaded)
			{
				OnAdLoaded?.Invoke(this, EventArgs.Empty);
			}
			else
			{
				OnAdFailedToLoad?.Invoke(this, new AdFailedToLoadEventArgs { Message = "No network connection" });
			}
		}

		public bool IsLoaded()
		{
			return loaded;
		}

		public void Show()
		{
			SetShown(true, "shown");
		}

		public void Hide()
		{
			SetShown(false, "hidden");
		}

		public void Destroy()
		{
			loaded = false;
			SetShown(false, "destroyed");
		}

		private void SetShown(bool shown, string what)
		{
			Shown = shown;
			Debug.Log("[AdMob] " + kind + " " + adUnitId + " " + what);
		}
	}

	public class InterstitialAd : AdView
	{
		public InterstitialAd(string adUnitId) : base("interstitial", adUnitId)
		{
		}
	}

	public class NativeExpressAdView : AdView
	{
		public NativeExpressAdView(string adUnitId, AdSize adSize, AdPosition position) : base("native ad", adUnitId)
		{
		}
	}

	public class BannerView : AdView
	{
		public BannerView(string adUnitId, AdSize adSize, AdPosition position) : base("banner", adUnitId)
		{
		}
	}
}
