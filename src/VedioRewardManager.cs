using UnityEngine;
using UnityEngine.Advertisements;
using ChartboostSDK;

/// <summary>
/// Video ads: the Chartboost interstitial, and the Unity Ads rewarded video that grants a spin.
/// </summary>
public class VedioRewardManager : MonoBehaviour
{

	private static bool instanceFound = false;

	public static VedioRewardManager Instance { get; private set; }

	private void Awake ()
	{
		if (instanceFound) {
			Destroy (gameObject);
			return;
		}
		instanceFound = true;
		DontDestroyOnLoad (this);

		if (Instance == null) {
			Instance = this;
		}
	}

	public void DisplayNonRewardVideo ()
	{
		Chartboost.showInterstitial (CBLocation.Default);
	}

	public void DisplayUnityAds ()
	{
		Advertisement.Show ("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
	}

	/// <summary>
	/// Only a video watched to the end grants the spin, which the bonus screen then shows.
	/// </summary>
	private void HandleShowResult (ShowResult result)
	{
		if (result == ShowResult.Finished) {
			DataManager.Instance.SpinWheelChance++;
			BonusController bonus = FindObjectOfType (typeof(BonusController)) as BonusController;
			if (bonus != null) {
				bonus.Init ();
			}
		} else {
			Debug.Log ("Video " + result + ": no reward");
		}
	}
}
