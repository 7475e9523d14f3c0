using UnityEngine;

/// <summary>
/// Keeps the weapon picked on the character selection screen for the gameplay scene, and the
/// grenades bought.
/// </summary>
public class WeaponManger : MonoBehaviour
{

	private static bool instanceFound = false;

	public static WeaponManger Instance { get; private set; }

	// Weapon id is the list index plus 2, so the free gun is 2.
	public int SelectedWeapon = 2;

	public int TotalGernades {
		get { return PlayerPrefs.GetInt ("TotalGernades"); }
		set {
			PlayerPrefs.SetInt ("TotalGernades", value);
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
}
