// The host's part, as Unity does it, and no more: it builds the scenes in code, sets the fields
// that the Inspector would set, then turns each line of standard input into a click or an
// Inspector change, runs one frame and prints what the screen shows.
//   <object> <member> [value]   calls a public method of a script on that object (a button's
//                               click) or sets a public field or property (the Inspector)
//   press <label> [text]        presses a button of the open native dialog
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public static class Host
{
	/// <summary>
	/// Reads standard input to its end. Each line is echoed after "&gt; " before its output, so the
	/// transcript pairs every command with what it printed and with the screen after it.
	/// </summary>
	public static void Main ()
	{
		Start ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			Console.WriteLine ("> " + line);
			Command (line);
		}
	}

	/// <summary>Creates the managers that live across scenes once, then opens the main menu.</summary>
	public static void Start ()
	{
		// Builders are registered first because Engine.Load looks the scene name up in this table;
		// loading a name that was never registered throws KeyNotFoundException.
		Engine.Register ("Boot", Boot);
		Engine.Register ("MainMenu", MainMenu);
		Engine.Register ("GamePlay", GamePlay);
		Engine.Register ("GameOver", GameOver);
		// Boot loads before MainMenu. Its managers mark themselves kept in Awake, so the MainMenu
		// load, which removes every object that is not kept, leaves them alone. GameManager.Start
		// in MainMenu can then already reach AdsManager.Instance.
		SceneManager.LoadScene ("Boot");
		SceneManager.LoadScene ("MainMenu");
		// This frame delivers the callbacks that the loads queued with Engine.NextFrame, before
		// the first screen is printed.
		Engine.Frame ();
		Show ();
	}

	public static void Command (string line)
	{
		// The line splits into at most three parts, so the value keeps its inner spaces: "press
		// Send more guns" gives the label "Send" and the text "more guns". RemoveEmptyEntries
		// drops doubled spaces.
		string[] words = line.Split (' ', 3, StringSplitOptions.RemoveEmptyEntries);
		string value = words.Length > 2 ? words [2] : null;
		try {
			// An empty line has no words and a single word names no member, so both print the
			// usage line.
			if (words.Length < 2)
				Console.WriteLine ("Usage: <object> <member> [value], or press <label> [text]");
			else if (words [0] == "press")
				NativeDialogs.Instance.Press (words [1], value ?? string.Empty);
			else
				Apply (words [0], words [1], value);
		} catch (Exception e) {
			// MethodInfo.Invoke wraps a script's exception in TargetInvocationException, so the
			// inner message is printed. A failed Convert.ChangeType arrives unwrapped and prints
			// as it is.
			Console.WriteLine ("ERROR: " + (e.InnerException ?? e).Message);
		}
		// The frame and the screen print also run after errors and usage lines, so each command's
		// output ends with a [screen] block.
		Engine.Frame ();
		Show ();
	}

	static void Apply (string objectName, string member, string value)
	{
		// Find skips objects that are not active in the hierarchy, so a hidden screen or any of
		// its children answers "is not found".
		GameObject target = GameObject.Find (objectName);
		if (target == null) {
			Console.WriteLine (objectName + " is not found");
			return;
		}
		// DeclaredOnly matches only members declared by the script's own class, so inherited ones
		// such as StartCoroutine cannot be reached. Scripts are tried in the order they were
		// added, and in each one a method wins over a field and a field over a property.
		const BindingFlags Declared = BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly;
		foreach (MonoBehaviour script in target.GetComponents<MonoBehaviour> ()) {
			Type type = script.GetType ();
			MethodInfo method = type.GetMethod (member, Declared);
			FieldInfo field = type.GetField (member, Declared);
			PropertyInfo property = type.GetProperty (member, Declared);
			if (method != null) {
				// A player clicks the buttons of the screen; the store's answers are no buttons.
				if (!Engine.Shown ().Contains (target) || member.StartsWith ("PurchaseSuc")) {
					Console.WriteLine (objectName + " " + member + " is not a button on the screen");
					return;
				}
				ParameterInfo[] parameters = method.GetParameters ();
				// Every parameter is converted from the same value: "On_Buy_Character_Button_Click
				// 3" passes the int 3. A missing value is null, and converting null to a value
				// type throws.
				method.Invoke (script, parameters.Select (p => Convert.ChangeType (value, p.ParameterType)).ToArray ());
				return;
			}
			if (field != null) {
				field.SetValue (script, Convert.ChangeType (value, field.FieldType));
				return;
			}
			// GetSetMethod returns only a public setter, so a property with a private setter is
			// passed over as if it were absent.
			if (property != null && property.GetSetMethod () != null) {
				property.SetValue (script, Convert.ChangeType (value, property.PropertyType));
				return;
			}
		}
		Console.WriteLine (objectName + " has no " + member);
	}

	static void Show ()
	{
		Console.WriteLine ("[screen]");
		foreach (GameObject shown in Engine.Shown ()) {
			Text text = shown.GetComponent<Text> ();
			Slider bar = shown.GetComponent<Slider> ();
			// Text is checked before Slider. A slider prints with at most two decimals, so 0.55
			// prints "0.55" and 0.3 prints "0.3".
			Console.WriteLine ("  " + shown.name + (text != null ? " \"" + text.text + "\"" : bar != null ? " " + bar.value.ToString ("0.##") : ""));
		}
	}

	static void Boot ()
	{
		new GameObject ("DataManager").AddComponent<DataManager> ();
		new GameObject ("WebManager").AddComponent<WebManager> ().GameID = 1;
		new GameObject ("VideoRewardDataBaseManager").AddComponent<VideoRewardDataBaseManager> ().GameID = 1;
		new GameObject ("AdsManager").AddComponent<AdsManager> ();
		new GameObject ("DialogManager").AddComponent<DialogManager> ();
		new GameObject ("InAppManager").AddComponent<InAppManager> ();
		new GameObject ("VedioRewardManager").AddComponent<VedioRewardManager> ();
		new GameObject ("WeaponManger").AddComponent<WeaponManger> ();
	}

	/// <summary>
	/// The screens are built hidden, and GameManager.Start later shows the main menu through
	/// ChangeState. The fields are set here, before the load makes its Awake and Start calls.
	/// </summary>
	static void MainMenu ()
	{
		GameManager manager = new GameObject ("GameManager").AddComponent<GameManager> ();
		manager.nextSceneName = "GamePlay";
		manager.mainMenuScreen = Hidden ("Main_Menu_Screen", null);
		manager.mainMenuScreen.AddComponent<MainMenuController> ();
		manager.characterSelectionScreen = CharacterSelection ();
		manager.bonusScreen = Hidden ("Bonus_Screen", null);
		BonusController bonus = manager.bonusScreen.AddComponent<BonusController> ();
		bonus.TotalCoin = Label ("Bonus_Coins", manager.bonusScreen);
		bonus.totalSpin = Label ("Spins", manager.bonusScreen);
		bonus.labelSpinWheelPrize = Label ("Prize", manager.bonusScreen);
		bonus.buybutton = new GameObject ("Golden_Gun_Buy_Button", manager.bonusScreen);
		bonus.GunSprite = new GameObject ("Golden_Gun_Sprite", manager.bonusScreen);
		bonus.GunPrice = 50;
	}

	static GameObject CharacterSelection ()
	{
		GameObject screen = Hidden ("Character_Selection_Screen", null);
		CharacterSelectionController selection = screen.AddComponent<CharacterSelectionController> ();
		selection.screenName = ScreenName.BUTTON_SCREEN;
		selection.panelButtonScreen = new GameObject ("Button_Panel", screen);
		selection.textTotalCoin = Label ("Coins", screen);
		selection.textTotalGernade = Label ("Grenades", screen);
		selection.gernadeInfoText = Flicker ("Grenade_Info", screen);
		selection.GernadePrice = 10;
		selection.characterName = Label ("Gun_Name", screen);
		selection.labelCharacterPrice = Label ("Gun_Price", screen);
		selection.isProgressBar = true;
		selection.accuracyProgressBar = new GameObject ("Accuracy_Bar", screen).AddComponent<Slider> ();
		selection.demageProgressBar = new GameObject ("Damage_Bar", screen).AddComponent<Slider> ();
		selection.fireRateProgressBar = new GameObject ("Fire_Rate_Bar", screen).AddComponent<Slider> ();
		selection.reloadeProgressBar = new GameObject ("Reload_Bar", screen).AddComponent<Slider> ();
		// Each gun's bars are computed from its index i. For the Revolver, i = 1: accuracy 0.3 +
		// 0.1 = 0.4, damage 0.3, fire rate 0.8, reload 0.6 - 0.05 = 0.55.
		string[] names = { "Pistol", "Revolver", "Shotgun", "Rifle", "Golden Gun", "Uzi", "Minigun" };
		int[] prices = { 0, 2, 3, 4, 50, 25, 9 };
		for (int i = 0; i < names.Length; i++) {
			selection.guiCharacterList.Add (new CharacterSelectionController.GUICharacter {
				CharacterName = names [i],
				characterPrice = prices [i],
				charaterGameObject = new GameObject ("Gun" + i, selection.panelButtonScreen),
				AccValue = 0.3f + i / 10f,
				demageValue = 0.2f + i / 10f,
				fireRateValue = 0.9f - i / 10f,
				reloadValue = 0.6f - i / 20f,
			});
		}
		// Index 0 is the free gun, 1 the review gun, 4 the gun behind the mystery sprite, and 5
		// the gun with a second buy button and its own blinking info text.
		selection.guiCharacterList [0].isFree = true;
		CharacterSelectionController.GUICharacter gun = selection.guiCharacterList [1];
		gun.isplaceReview = true;
		gun.ReviewSprite = new GameObject ("Review_Sprite", gun.charaterGameObject);
		gun = selection.guiCharacterList [4];
		gun.isMystricDisableItem = true;
		gun.MystryNguiSprite = new GameObject ("Mystery_Sprite", selection.panelButtonScreen);
		gun = selection.guiCharacterList [5];
		gun.isSecodBuyButton = true;
		gun.firstBuyButton = new GameObject ("Gun5_Buy_Button", gun.charaterGameObject);
		gun.SecondBuyButton = new GameObject ("Gun5_Select_Button", gun.charaterGameObject);
		gun.isItemInfo = true;
		gun.textItemInfo = Flicker ("Gun5_Info", gun.charaterGameObject);
		return screen;
	}

	static void GamePlay ()
	{
		// This scene's GameManager becomes Instance in its Awake. Its screen fields stay null, so
		// ChangeState from its Start only hides the banner, and LOADING opens GameOver.
		new GameObject ("GameManager").AddComponent<GameManager> ().nextSceneName = "GameOver";
		new GameObject ("Player").AddComponent<PlayerWeapons> ();
		GameObject screen = new GameObject ("GamePlay_Screen");
		GamePlayController gamePlay = screen.AddComponent<GamePlayController> ();
		gamePlay.PauseButton = new GameObject ("Pause_Button", screen);
		gamePlay.PausePanel = Hidden ("Pause_Panel", screen);
	}

	static void GameOver ()
	{
		GameObject screen = new GameObject ("GameOver_Screen");
		GameOverController gameOver = screen.AddComponent<GameOverController> ();
		gameOver.totalKillText = Label ("Total_Kill", screen);
		gameOver.scoreText = Label ("Score", screen);
		gameOver.highScoreText = Label ("High_Score", screen);
	}

	static GameObject Hidden (string name, GameObject parent)
	{
		// The object has no components yet, so SetActive(false) makes no OnDisable call.
		GameObject hidden = new GameObject (name, parent);
		hidden.SetActive (false);
		return hidden;
	}

	static Text Label (string name, GameObject parent)
	{
		return new GameObject (name, parent).AddComponent<Text> ();
	}

	static Text Flicker (string name, GameObject parent)
	{
		Text label = Label (name, parent);
		// TextFlicker goes on the same object because StartBlinking finds its Text with
		// GetComponent on its own object.
		label.gameObject.AddComponent<TextFlicker> ();
		return label;
	}
}
