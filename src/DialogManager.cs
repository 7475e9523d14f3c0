/*
 * Runs one persistent dialog manager that, on game over, asks the player whether they like the
 * game and stores each answer in PlayerPrefs. ShowDialogBoxOnGameOver checks the live flag and a
 * stored one-time key, resets the review flags, and then starts DisplayLikeGameDialogs. "Yes"
 * leads to ReviewApp, which opens the store page and grants the mystery item through the character
 * selection screen. The other branches end by setting both review flags.
 */
using UnityEngine;
using System;

/// <summary>
/// Dialog manager.
/// </summary>
public class DialogManager : MonoBehaviour
{

	private CharacterSelectionController characterSelectionController;
	private string APP_URL = "https://play.google.com/store/apps/details?id=com.example.game";
	private string mysteryItemName = "Gun";

	/// <summary>
	/// Static, so a copy created on a later scene load destroys itself in Awake and only the first
	/// instance survives.
	/// </summary>
	private static bool instanceFound = false;

	//Display review cumstom dialog.
	public int IsReviewPlaced {
		// PlayerPrefs.GetInt returns 0 for a key that was never set, so each flag starts at 0 on
		// first run.
		get { return PlayerPrefs.GetInt ("IsReviewPlaced"); }
		set {
			PlayerPrefs.SetInt ("IsReviewPlaced", value);
		}
	}

	public int ReviewProcessCanceled {
		get { return PlayerPrefs.GetInt ("ReviewProcessCanceled"); }
		set {
			PlayerPrefs.SetInt ("ReviewProcessCanceled", value);
		}
	}

	public static DialogManager Instance { get; private set; }

	public int IsGameOverReview {
		get { return PlayerPrefs.GetInt ("IsGameOverReview"); }
		set {
			PlayerPrefs.SetInt ("IsGameOverReview", value);
		}
	}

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

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void DisplayLikeGameDialogs ()
	{
		NativeDialogs.Instance.ShowMessageBox (string.Empty, " Do you like this game ?", 
			new string[] { "Yes", "No" }, true, delegate(string button) {
			if (button.Equals ("Yes")) {
				ReviewApp ("Please leave a reveiw to unlock the mystery " + mysteryItemName);
			} else if (button.Equals ("No")) {
				NativeDialogs.Instance.ShowPromptMessageBox (string.Empty, 
					"Please send us your suggestion. ", string.Empty, 
					new string[] { "Send" }, true, 
					delegate(string prompt, string sendButton) {
					if (sendButton.Equals ("Send")) {
						NativeDialogs.Instance.ShowMessageBox (string.Empty, "Thanks", 
							new string[]{ "Close" }, true, delegate(string closeButton) {
							if (closeButton.Equals ("Close")) {
								IsReviewPlaced = 1;
								ReviewProcessCanceled = 1;
							}
						});
					}
				});
			}
		});
	}

	public void ReviewApp (string msg)
	{
		NativeDialogs.Instance.ShowMessageBox ("Review", msg, 
			new string[] { "Yes", "NO" }, true, delegate(string button) {
			// The negative button here is labelled "NO", and the else branch compares against that
			// same spelling.
			if (button.Equals ("Yes")) {
				//User wants to review
				Application.OpenURL (APP_URL.Trim ());

				IsReviewPlaced = 1;
				// The item is granted only if the active screen is found when Yes is pressed;
				// otherwise only the review is recorded.
				GameObject obj = GameObject.Find ("Character_Selection_Screen");
				if (obj != null) {
					characterSelectionController = obj.GetComponent<CharacterSelectionController> ();
					if (characterSelectionController != null) {
						characterSelectionController.PurchaseSucess ();
					}
				}
			} else if (button.Equals ("NO")) {
				NativeDialogs.Instance.ShowMessageBox (string.Empty, "Thanks", 
					new string[]{ "Close" }, true, delegate(string closeButton) {
					// Any button that closes this box sets both flags.
					IsReviewPlaced = 1;
					ReviewProcessCanceled = 1;
				});
			}
		});
	}

	public void ShowDialogBoxOnGameOver ()
	{
		if (WebManager.Instance.CurrentGameData.Islive == 1 && IsGameOverReview == 0) {
			// Set before the dialogs start, so the chain runs at most once while this key stays
			// stored, even if abandoned midway.
			IsGameOverReview = 1;
			IsReviewPlaced = 0;
			ReviewProcessCanceled = 0;
			DisplayLikeGameDialogs ();
		}
	}

}
