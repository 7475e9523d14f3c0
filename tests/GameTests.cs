/*
 * Plays the example through its host as xUnit tests. Each test sends Host.Command lines through
 * Play, captures everything printed, and checks that text or the state of objects found on screen.
 * The static constructor starts the game-data server process once, routes HttpClient through it
 * and boots the host. Every instance constructor then clears the saved prefs, makes the store
 * refuse payment, reads the settings again and rebuilds the main menu. All tests share the
 * engine's static object list, the managers and Console.Out, so parallel runs are turned off.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using Billing;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test plays through the example's scenes as a player would. The managers are built once,
/// with the game-data server stand-in behind them; each test starts on the main menu with no
/// saved data and an unpaid store.
/// </summary>
public class GameTests
{
	static GameTests ()
	{
		string root = AppContext.BaseDirectory;
		// Walks up from the test binaries to the folder that holds the server script. At the file
		// system root GetDirectoryName returns null and Path.Combine throws, which fails the
		// type's initialization.
		while (!File.Exists (Path.Combine (root, "stubs/server/server.py")))
			root = Path.GetDirectoryName (root);
		// Both streams are redirected. Standard output is read for its first line, and standard
		// error is drained by BeginErrorReadLine so the server never stalls on a full pipe.
		Process server = Process.Start (new ProcessStartInfo ("python3", "stubs/server/server.py 0") {
			WorkingDirectory = root, RedirectStandardOutput = true, RedirectStandardError = true
		});
		server.BeginErrorReadLine ();
		AppDomain.CurrentDomain.ProcessExit += (sender, e) => server.Kill ();
		// The server's first output line is taken as its port. The proxy is set before Host.Start,
		// so the settings fetch made while booting already goes through it.
		HttpClient.DefaultProxy = new WebProxy ("http://127.0.0.1:" + server.StandardOutput.ReadLine ());
		// Host.Start runs once for the whole run. Its output is kept for the banner test, which
		// checks what booting printed.
		started = Capture (Host.Start);
	}

	static readonly string started;

	public GameTests ()
	{
		PlayerPrefs.DeleteAll ();
		Store.Pays = false;
		Capture (() => {
			// Tests change CurrentGameData's flags, so the settings are loaded again before every
			// test. The main menu scene is then rebuilt while the kept managers stay, and one
			// frame delivers what the loads queued. The output is discarded.
			WebManager.Instance.StartCoroutine ("LoadXML");
			SceneManager.LoadScene ("MainMenu");
			Engine.Frame ();
		});
	}

	static string Capture (Action action)
	{
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		// The finally block restores the console even when the action throws, so a failing step
		// cannot swallow later output.
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ();
	}

	static string Play (params string[] commands)
	{
		// Unlike Host.Main, this writes no "> " echo. Each command ends with a frame, so a store
		// or video answer queued with NextFrame arrives within that same command.
		return Capture (() => Array.ForEach (commands, Host.Command));
	}

	static string GameOverScene ()
	{
		// Loads GameOver directly without passing through gameplay. The frame delivers the
		// callbacks queued during the load.
		return Capture (() => {
			SceneManager.LoadScene ("GameOver");
			Engine.Frame ();
		});
	}

	static bool Shown (string name)
	{
		// Find only sees objects active in the hierarchy, so a child of a hidden screen reads
		// false. Unlike Engine.Shown, it also counts kept managers.
		return GameObject.Find (name) != null;
	}

	static string TextOf (string name)
	{
		// Throws NullReferenceException when the object is not shown, which fails the test.
		return GameObject.Find (name).GetComponent<Text> ().text;
	}

	static int WeaponInHand ()
	{
		return GameObject.Find ("Player").GetComponent<PlayerWeapons> ().currentWeapon;
	}

	static double[] Bars ()
	{
		// Values are rounded to two places because a float such as 0.4f widens to
		// 0.4000000059604645 as a double and would not equal 0.4.
		return new[] { "Accuracy_Bar", "Damage_Bar", "Fire_Rate_Bar", "Reload_Bar" }
			.Select (bar => Math.Round (GameObject.Find (bar).GetComponent<Slider> ().value, 2)).ToArray ();
	}

	static CharacterSelectionController Selection {
		// Reaches the controller through DataManager.charaterSelection, the same path InAppManager
		// uses to hand back a paid purchase.
		get { return DataManager.Instance.charaterSelection.GetComponent<CharacterSelectionController> (); }
	}

	const string OpenSelection = "Main_Menu_Screen OnPlayButtonClick";

	[Fact]
	public void GameSettingsAreReadAndPickTheAds ()
	{
		GameData settings = WebManager.Instance.CurrentGameData;
		Assert.Equal (1, settings.Islive);
		Assert.Equal (1, settings.AdmobBanner);
		Assert.Contains ("Init basic Ads", Capture (() => WebManager.Instance.StartCoroutine ("LoadXML")));
		GameData alternative = new GameData { AlternativeAdsID = 3, BannerID = "banner", FullScreenID = "full" };
		Assert.Contains ("Init Alternative Ads", Capture (() => WebManager.Instance.InitAdmob (alternative)));
	}

	[Fact]
	public void VideoRewardListIsRead ()
	{
		Assert.Equal (new[] { "Spin", "Coins" }, VideoRewardDataBaseManager.Instance.videoRewardsInfo.VideoRewardList.Select (r => r.Name));
	}

	[Fact]
	public void BannerIsHiddenWhenLoadedAndShownOnSelectionOnlyWhenUnpaidAndOn ()
	{
		// On boot, the loaded-banner line is followed directly by the hide. Environment.NewLine
		// joins the two Console.WriteLine lines.
		Assert.Contains ("adViewDidReceiveAdEvent" + Environment.NewLine + "AdMob: banner hidden", started);
		Assert.Contains ("AdMob: banner shown", Play (OpenSelection));
		// A new ad loading into the shown banner, as the network's refresh does, leaves it shown.
		Assert.DoesNotContain ("AdMob: banner hidden", Capture (() => {
			AdsManager.Instance.RequestBannerIOS ();
			Engine.Frame ();
		}));
		Assert.Contains ("AdMob: banner hidden", Play ("Character_Selection_Screen OnBackButtonClick"));
		// The flags changed here and the prefs key set below are reset by the next test's
		// constructor. AdmobBanner goes back to 1 so that only the purchase keeps the banner off.
		WebManager.Instance.CurrentGameData.AdmobBanner = 0;
		Assert.DoesNotContain ("AdMob: banner shown", Play (OpenSelection, "Character_Selection_Screen OnBackButtonClick"));
		WebManager.Instance.CurrentGameData.AdmobBanner = 1;
		PlayerPrefs.SetInt ("IsAdsPurchased", 1);
		Assert.DoesNotContain ("AdMob: banner shown", Play (OpenSelection));
	}

	[Fact]
	public void FullScreenAdsShowOnGameOverOnlyWhenUnpaidAndOn ()
	{
		string output = GameOverScene ();
		Assert.Contains ("Chartboost: interstitial shown", output);
		Assert.Contains ("AdMob: interstitial requested", output);
		Assert.Contains ("AdMob: interstitial shown", output);
		// With Chartboost off, the AdMob interstitial still shows; once ads are bought, neither
		// shows.
		WebManager.Instance.CurrentGameData.Chartboost = 0;
		output = GameOverScene ();
		Assert.DoesNotContain ("Chartboost", output);
		Assert.Contains ("AdMob: interstitial shown", output);
		PlayerPrefs.SetInt ("IsAdsPurchased", 1);
		Assert.DoesNotContain ("interstitial", GameOverScene ());
	}

	[Fact]
	public void MenusAndBackButtonsReachTheirScreens ()
	{
		Play (OpenSelection);
		Assert.True (Shown ("Character_Selection_Screen"));
		Assert.False (Shown ("Main_Menu_Screen"));
		Play ("Character_Selection_Screen OnBonusButtonClick");
		Assert.True (Shown ("Bonus_Screen"));
		Play ("Bonus_Screen OnBackButtonClick");
		Assert.True (Shown ("Character_Selection_Screen"));
		Play ("Character_Selection_Screen OnBackButtonClick");
		Assert.True (Shown ("Main_Menu_Screen"));
		// The spin button sets isSpinMenu, so the bonus screen's back button returns to the main
		// menu instead of to selection.
		Play ("Main_Menu_Screen OnSpinButtonClick");
		Assert.True (Shown ("Bonus_Screen"));
		Play ("Bonus_Screen OnBackButtonClick");
		Assert.True (Shown ("Main_Menu_Screen"));
		Assert.False (Shown ("Bonus_Screen"));
	}

	[Fact]
	public void SelectionShowsCoinsGrenadesAndOwnedGuns ()
	{
		DataManager.Instance.TotalCoin = 40;
		WeaponManger.Instance.TotalGernades = 2;
		// The key "Character" + n owns list index n, so "Character2" unlocks index 2.
		DataManager.Instance.SetCharacter ("Character2");
		Play (OpenSelection);
		Assert.Equal ("40", TextOf ("Coins"));
		Assert.Equal ("2", TextOf ("Grenades"));
		Assert.True (Shown ("Button_Panel"));
		Assert.True (Shown ("Gun0"));
		// Only the current gun's object is active, so while index 0 is shown, Gun1 is hidden.
		Assert.False (Shown ("Gun1"));
		Assert.Equal (new[] { false, false, true, false }, Selection.guiCharacterList.Take (4).Select (g => g.isunlock));
	}

	[Fact]
	public void SetItemDataAfterInitReadsEachGunsOwnKey ()
	{
		Play (OpenSelection);
		DataManager.Instance.SetCharacter ("Character3");
		// The key is saved after Init, and SetItemData reads it again. Skip(1).Take(4) covers
		// indexes 1 to 4, so index 3 is the only one true.
		Selection.SetItemData ();
		Assert.Equal (new[] { false, false, true, false }, Selection.guiCharacterList.Skip (1).Take (4).Select (g => g.isunlock));
	}

	[Fact]
	public void NextAndPreviousShowEachGunAndStopAtTheEnds ()
	{
		Play (OpenSelection, "Character_Selection_Screen OnNextButtonClick");
		Assert.Equal ("Revolver", TextOf ("Gun_Name"));
		Assert.Equal ("2", TextOf ("Gun_Price"));
		Assert.Equal (new[] { 0.4, 0.3, 0.8, 0.55 }, Bars ());
		Assert.True (Shown ("Gun1"));
		Assert.False (Shown ("Gun0"));
		// Nine presses from index 1 stop at index 6 with no wrap, and nine back presses stop at 0.
		Play (Enumerable.Repeat ("Character_Selection_Screen OnNextButtonClick", 9).ToArray ());
		Assert.Equal ("Minigun", TextOf ("Gun_Name"));
		Play (Enumerable.Repeat ("Character_Selection_Screen OnPreviousButtonClick", 9).ToArray ());
		Assert.Equal ("Pistol", TextOf ("Gun_Name"));
		Assert.Equal (new[] { 0.3, 0.2, 0.9, 0.6 }, Bars ());
	}

	[Fact]
	public void PickedGunIsTheWeaponInHandWhenPlayStarts ()
	{
		DataManager.Instance.SetCharacter ("Character3");
		// Three Next presses from the Pistol reach index 3, owned through Character3, so its buy
		// button starts play. The weapon id is the index plus 2, giving 5; SelectCharacter1, index
		// 0, gives 2.
		Play (OpenSelection, "Character_Selection_Screen OnNextButtonClick", "Character_Selection_Screen OnNextButtonClick",
			"Character_Selection_Screen OnNextButtonClick", "Character_Selection_Screen OnItemBuyButtonClick");
		Assert.True (Shown ("GamePlay_Screen"));
		Assert.Equal (5, WeaponInHand ());
		Play ("GamePlay_Screen On_GameOver_Button_Click", "GameOver_Screen OnBackButtonClick", OpenSelection, "Character_Selection_Screen SelectCharacter1");
		Assert.Equal (2, WeaponInHand ());
	}

	[Fact]
	public void LockedGunsBuyButtonAsksTheStoreAndStaysLockedUnpaid ()
	{
		// Two Next presses reach index 2, which is not owned, so the store is asked. Being unpaid,
		// it refuses, and the gun stays locked with its key unsaved.
		string output = Play (OpenSelection, "Character_Selection_Screen OnNextButtonClick", "Character_Selection_Screen OnNextButtonClick",
			"Character_Selection_Screen OnItemBuyButtonClick");
		Assert.Contains ("Store: purchase com.snuff.zombpixfarm.gun3", output);
		Assert.Contains ("was not paid", output);
		Assert.False (Selection.guiCharacterList [2].isunlock);
		Assert.False (DataManager.Instance.GetCharacter ("Character2"));
	}

	[Fact]
	public void PaidPurchasesReachTheScreenThatAsked ()
	{
		Store.Pays = true;
		// SelectCharacter3 is index 2, so the paid answer saves Character2. The gameplay buy with
		// 3 then saves Character3 and puts weapon 3 + 2 = 5 in hand.
		Play (OpenSelection, "Character_Selection_Screen SelectCharacter3");
		Assert.True (Selection.guiCharacterList [2].isunlock);
		Assert.True (DataManager.Instance.GetCharacter ("Character2"));
		Play ("Character_Selection_Screen SelectCharacter1", "GamePlay_Screen On_Buy_Character_Button_Click 3");
		Assert.True (DataManager.Instance.GetCharacter ("Character3"));
		Assert.Equal (5, WeaponInHand ());
	}

	[Fact]
	public void LockedBonusGunOpensTheBonusScreen ()
	{
		// SelectCharacter5 is index 4, the mystery gun. Opening the bonus screen this way leaves
		// isSpinMenu false.
		Play (OpenSelection, "Character_Selection_Screen SelectCharacter5");
		Assert.True (Shown ("Bonus_Screen"));
		Assert.False (DataManager.Instance.isSpinMenu);
	}

	[Fact]
	public void CoinGunUnlocksAt25CoinsElseBlinks ()
	{
		// Index 5 costs 25. With 24 coins the info text blinks "No More Coins"; with 25 the gun
		// unlocks and the second buy button replaces the first.
		DataManager.Instance.TotalCoin = 24;
		Play (OpenSelection, "Character_Selection_Screen SelectCharacter6");
		Assert.Equal ("No More Coins", Selection.guiCharacterList [5].textItemInfo.text);
		Assert.False (DataManager.Instance.GetCharacter ("Character5"));
		DataManager.Instance.TotalCoin = 25;
		Play ("Character_Selection_Screen SelectCharacter6");
		Assert.True (DataManager.Instance.GetCharacter ("Character5"));
		Assert.Equal ("Purchase Success", Selection.guiCharacterList [5].textItemInfo.text);
		Assert.True (Selection.guiCharacterList [5].SecondBuyButton.activeSelf);
		Assert.False (Selection.guiCharacterList [5].firstBuyButton.activeSelf);
	}

	[Fact]
	public void GrenadesAreBoughtWithCoinsElseTheMessageBlinks ()
	{
		// A grenade costs 10. Fifteen coins buy one and leave 5; the second try fails and changes
		// neither count.
		DataManager.Instance.TotalCoin = 15;
		Play (OpenSelection, "Character_Selection_Screen OnGernadeBuyButtonClick");
		Assert.Equal ("5", TextOf ("Coins"));
		Assert.Equal ("1", TextOf ("Grenades"));
		Play ("Character_Selection_Screen OnGernadeBuyButtonClick");
		Assert.Equal ("No more Coins", TextOf ("Grenade_Info"));
		Assert.Equal (5, DataManager.Instance.TotalCoin);
		Assert.Equal (1, WeaponManger.Instance.TotalGernades);
	}

	[Fact]
	public void ReviewUnlocksTheReviewGun ()
	{
		// SelectCharacter2 is index 1, the review gun. Answering Yes to both dialogs opens the
		// review URL, saves Character1 and hides the review sprite.
		string output = Play (OpenSelection, "Character_Selection_Screen SelectCharacter2", "press Yes", "press Yes");
		Assert.Contains ("Do you like this game", output);
		Assert.Contains ("Open URL:", output);
		Assert.True (DataManager.Instance.GetCharacter ("Character1"));
		Assert.False (Shown ("Review_Sprite"));
	}

	[Fact]
	public void SuggestionInsteadOfReviewLeavesTheGunToTheStore ()
	{
		// "press Send more guns" presses the prompt's Send button with "more guns" as the typed
		// text. Declining the review counts one cancel, and the gun then goes to the store.
		Play (OpenSelection, "Character_Selection_Screen SelectCharacter2", "press No", "press Send more guns", "press Close");
		Assert.Equal (1, DialogManager.Instance.ReviewProcessCanceled);
		Assert.Contains ("Store: purchase com.snuff.zombpixfarm.gun2", Play ("Character_Selection_Screen SelectCharacter2"));
		Assert.False (DataManager.Instance.GetCharacter ("Character1"));
	}

	[Fact]
	public void GameOverAsksForAReviewOnce ()
	{
		Assert.Contains ("Do you like this game", GameOverScene ());
		// The next launch builds the managers' scene again; its copies keep the saved flags.
		Capture (() => SceneManager.LoadScene ("Boot"));
		Assert.DoesNotContain ("Do you like this game", GameOverScene ());
	}

	[Fact]
	public void WatchedVideoAddsASpin ()
	{
		// Prefs were cleared, so spins start at 0. The video's Finished answer, queued for the
		// next frame, adds one spin within the same command and refreshes the bonus screen.
		Play ("Main_Menu_Screen OnSpinButtonClick");
		Assert.Equal ("0", TextOf ("Spins"));
		Play ("Bonus_Screen OnWatch_Vedio_ButtonClick");
		Assert.Equal ("1", TextOf ("Spins"));
	}

	[Fact]
	public void GoldenGunIsBoughtOnlyWithEnoughCoins ()
	{
		// The price of 50 is the GunPrice that the host sets when it builds the bonus screen.
		DataManager.Instance.TotalCoin = 49;
		Play ("Main_Menu_Screen OnSpinButtonClick", "Bonus_Screen OnBuy_GoldenGun_Button_Click");
		Assert.False (DataManager.Instance.GetCharacter ("Character4"));
		DataManager.Instance.TotalCoin = 50;
		Play ("Bonus_Screen OnBuy_GoldenGun_Button_Click");
		Assert.True (DataManager.Instance.GetCharacter ("Character4"));
		Assert.Equal ("Purchase Success", TextOf ("Prize"));
		Assert.False (Shown ("Golden_Gun_Buy_Button"));
	}

	[Fact]
	public void GamePlayPausesResumesAndBuysOrEquips ()
	{
		// Pausing hides the pause button and shows the panel; unpausing swaps them back.
		Play (OpenSelection, "Character_Selection_Screen SelectCharacter1", "GamePlay_Screen On_Pause_Button_Click");
		Assert.True (Shown ("Pause_Panel"));
		Assert.False (Shown ("Pause_Button"));
		Play ("GamePlay_Screen On_UnPause_Button_Click");
		Assert.False (Shown ("Pause_Panel"));
		Assert.True (Shown ("Pause_Button"));
		// Gun 2 is not owned, so the store is asked and the weapon stays 2. Once Character2 is
		// owned, the same button equips weapon 4.
		Assert.Contains ("Store: purchase com.snuff.zombpixfarm.gun3", Play ("GamePlay_Screen On_Buy_Character_Button_Click 2"));
		Assert.Equal (2, WeaponInHand ());
		DataManager.Instance.SetCharacter ("Character2");
		Play ("GamePlay_Screen On_Buy_Character_Button_Click 2");
		Assert.Equal (4, WeaponInHand ());
	}

	[Fact]
	public void GameOverShowsTheScoreAndKeepsTheHighScore ()
	{
		// score and totalKill are set as fields on the kept DataManager, whose methods cannot be
		// called. A score of 80 after 120 leaves the high score at 120.
		Play (OpenSelection, "Character_Selection_Screen SelectCharacter1", "DataManager score 120", "DataManager totalKill 7",
			"GamePlay_Screen On_GameOver_Button_Click");
		Assert.Equal ("TOTAL KILL : 7", TextOf ("Total_Kill"));
		Assert.Equal ("SCORE : 120", TextOf ("Score"));
		Assert.Equal ("HIGH SCORE : 120", TextOf ("High_Score"));
		Play ("GameOver_Screen OnBackButtonClick", OpenSelection, "Character_Selection_Screen SelectCharacter1", "DataManager score 80",
			"GamePlay_Screen On_GameOver_Button_Click");
		Assert.Equal ("HIGH SCORE : 120", TextOf ("High_Score"));
		Play ("GameOver_Screen OnBackButtonClick");
		Assert.True (Shown ("Main_Menu_Screen"));
	}
}
