// Stand-in for Unity Ads (an ad service): showing a video prints that it showed.
namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static void Show()
		{
			Debug.Log("[UnityAds] video shown");
		}
	}
}
