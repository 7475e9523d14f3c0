// Stand-in for the Chartboost SDK: prints the interstitial that it shows.
using UnityEngine;

namespace ChartboostSDK
{
	public enum CBLocation
	{
		Default
	}

	public static class Chartboost
	{
		public static void showInterstitial (CBLocation location)
		{
			Debug.Log ("Chartboost: interstitial shown at " + location);
		}
	}
}
