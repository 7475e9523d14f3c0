using UnityEngine;
using Prime31;
using System;
using ChartboostSDK;

public class AdsManager : MonoBehaviour
{

	private const string BANNER_ID_ANDROID = "YOUR_ADMOB_BANNER_ID";

	private const string FULLSCREEN_ID_ANDROID = "YOUR_ADMOB_INTERSTITIAL_ID";

	private const string BANNER_ID_IOS = "YOUR_ADMOB_BANNER_ID";

	private const string FULLSCREEN_ID_IOS = "YOUR_ADMOB_INTERSTITIAL_ID";

	private int gameCount;

	private static bool instanceFound = false;

	public static AdsManager Instance { get; private set; }

	private bool isFirstTime = true;

	private void Awake ()
	{
		// The static flag survives scene loads, so any later copy of this object destroys itself
		// and the first instance stays the only one kept alive.
		if (instanceFound) {
			Destroy (gameObject);
			return;
		}
		instanceFound = true;
		DontDestroyOnLoad (this);

		if (Instance == null) {
			Instance = this;
		}
		RequestBannerIOS ();
	}

	private void Update ()
	{
	}

	#region FullScreen Ads

	private void OnEnable ()
	{
		SubscribedEvents ();
	}

	private void OnDisable ()
	{
		UnSubscribedEvents ();
	}

	public void InitChartboost ()
	{
		Debug.Log ("  ChartBoost Init  ");
	}

	/// <summary>
	/// Shows the full screen ads.
	/// </summary>
	public void ShowFullScreenAds ()
	{
		// Ads show only while IsAdsPurchased is 0. Each network also needs its server flag at 1,
		// and with both flags on, one call triggers both.
		if ((Instance != null) && DataManager.Instance.IsAdsPurchased == 0) {
			if (WebManager.Instance.CurrentGameData.Chartboost == 1) {
				Debug.Log ("------ Chartboost ----- ");
				VedioRewardManager.Instance.DisplayNonRewardVideo ();
			}
			if (WebManager.Instance.CurrentGameData.AdmobFullScreen == 1) {
				ShowInterstitial ();
			}
		}
	}

	#endregion

	/// <summary>
	/// Displays the banner ad.
	/// </summary>
	public void DisplayBannerAds ()
	{
		Debug.Log (" Bannners ads ");
		if (DataManager.Instance.IsAdsPurchased == 0 && WebManager.Instance.CurrentGameData.AdmobBanner == 1) {
			AdMob.hideBanner (false);
		}
	}

	/// <summary>
	/// Hides the banner ad.
	/// </summary>
	public void HideBannner ()
	{
		AdMob.hideBanner (true);
	}

	#region AdEvents

	public void SubscribedEvents ()
	{
		AdMob.receivedAdEvent += receivedAdEvent;
		AdMob.interstitialReceivedAdEvent += interstitialReceivedAdEvent;
	}

	public void UnSubscribedEvents ()
	{
		AdMob.receivedAdEvent -= receivedAdEvent;
		AdMob.interstitialReceivedAdEvent -= interstitialReceivedAdEvent;
	}

	private void receivedAdEvent ()
	{
		Debug.Log ("adViewDidReceiveAdEvent");
		// The first banner loaded is kept hidden until DisplayBannerAds reveals it, which it does
		// only when ads are unpaid and the banner flag is 1. Later loads (the network's refresh)
		// leave it as it is.
		if (isFirstTime) {
			isFirstTime = false;
			AdMob.hideBanner (true);
		}
	}

	private void interstitialReceivedAdEvent ()
	{
		Debug.Log ("interstitialDidReceiveAdEvent");
		// The interstitial is shown as soon as it loads, so a request made when none was ready
		// still ends in a display.
		AdMob.displayInterstitial ();
	}

	#endregion

	public void RequestBannerIOS ()
	{
		AdMob.createBanner (BANNER_ID_IOS, BANNER_ID_IOS.Trim (), AdMobBanner.SmartBanner, AdMobLocation.BottomCenter);
	}

	/// <summary>
	/// Requests the interstitial.
	/// </summary>
	private void RequestInterstitial ()
	{
		AdMob.requestInterstitial (FULLSCREEN_ID_IOS, FULLSCREEN_ID_IOS);
	}

	/// <summary>
	/// Shows the interstitial.
	/// </summary>
	private void ShowInterstitial ()
	{
		if (AdMob.isInterstitialReady ()) {
			AdMob.displayInterstitial ();
		} else {
			RequestInterstitial ();
		}
	}


}
