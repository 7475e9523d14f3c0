// Stand-in for Prime31's AdMob plug-in: prints what it shows or hides; a banner or interstitial
// that was asked for is reported loaded on the next frame, as the network would.
using System;
using UnityEngine;

namespace Prime31
{
	public enum AdMobBanner
	{
		SmartBanner
	}

	public enum AdMobLocation
	{
		BottomCenter
	}

	public static class AdMob
	{
		static bool interstitialReady;

		public static event Action receivedAdEvent;
		public static event Action interstitialReceivedAdEvent;

		public static void createBanner (string androidUnitId, string iosUnitId, AdMobBanner type, AdMobLocation location)
		{
			Debug.Log ("AdMob: banner requested");
			Engine.NextFrame (() => receivedAdEvent?.Invoke ());
		}

		public static void hideBanner (bool shouldHide)
		{
			Debug.Log (shouldHide ? "AdMob: banner hidden" : "AdMob: banner shown");
		}

		public static void requestInterstitial (string androidUnitId, string iosUnitId)
		{
			Debug.Log ("AdMob: interstitial requested");
			Engine.NextFrame (() => {
				interstitialReady = true;
				interstitialReceivedAdEvent?.Invoke ();
			});
		}

		public static bool isInterstitialReady ()
		{
			return interstitialReady;
		}

		public static void displayInterstitial ()
		{
			if (interstitialReady) {
				interstitialReady = false;
				Debug.Log ("AdMob: interstitial shown");
			}
		}
	}
}
