using UnityEngine;

/// <summary>
/// The player's saved data and the values that the screens hand to each other. It lives across
/// scenes, so the game-over scene reads the score of the game that ended.
/// </summary>
public class DataManager : MonoBehaviour
{

	private static bool instanceFound = false;

	public static DataManager Instance { get; private set; }

	public bool isSpinMenu;
	public bool isPurchaseFromGamePlay;
	public GameObject charaterSelection;
	public int score;
	public int totalKill;

	// Nothing in the game sets it: it is 1 only once the ads removal is bought.
	public int IsAdsPurchased {
		get { return PlayerPrefs.GetInt ("IsAdsPurchased"); }
	}

	public int TotalCoin {
		get { return PlayerPrefs.GetInt ("TotalCoin"); }
		set {
			PlayerPrefs.SetInt ("TotalCoin", value);
		}
	}

	public int SpinWheelChance {
		get { return PlayerPrefs.GetInt ("SpinWheelChance"); }
		set {
			PlayerPrefs.SetInt ("SpinWheelChance", value);
		}
	}

	public int SelectedItem {
		get { return PlayerPrefs.GetInt ("SelectedItem"); }
		set {
			PlayerPrefs.SetInt ("SelectedItem", value);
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

	/// <summary>
	/// A gun is owned once its key ("Character" + n) is saved as 1.
	/// </summary>
	public bool GetCharacter (string key)
	{
		return PlayerPrefs.GetInt (key) == 1;
	}

	public void SetCharacter (string key)
	{
		PlayerPrefs.SetInt (key, 1);
	}
}
