/*
 * Sets up gameplay by registering with GameManager, finding the scene's PlayerWeapons and
 * equipping the weapon chosen on the selection screen. The pause buttons swap the pause panel and
 * the pause button. Buy buttons switch to a weapon already owned or start an in-app purchase
 * flagged as coming from gameplay, remembering the index so PurchaseSucess can save the unlock and
 * equip weapon index + 2.
 */
using UnityEngine;

public class GamePlayController : MonoBehaviour {
	public GameObject PausePanel, PauseButton;
	int currentCharacterNumber = 0;
	public PlayerWeapons playerWeapon;

	// Use this for initialization
	void Start () {
		GameManager.Instance.GamePlayControllerGO = this.gameObject;
		// Start needs a PlayerWeapons in the loaded scene; the lines after it read currentWeapon
		// from what is found here.
		playerWeapon = GameObject.FindObjectOfType(typeof(PlayerWeapons)) as PlayerWeapons;
		// The weapon picked on the character selection screen is the one in hand at the start.
		if(playerWeapon.currentWeapon != WeaponManger.Instance.SelectedWeapon) {
			// SelectWeapon is run as a coroutine and only when the held weapon differs, so a
			// weapon already in hand is not selected again.
			StartCoroutine(playerWeapon.SelectWeapon(WeaponManger.Instance.SelectedWeapon, false, false));
		}

	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// Shows the pause panel and hides the pause button; On_UnPause_Button_Click reverses both.
	/// </summary>
	public void On_Pause_Button_Click() {
		Debug.Log ("Pause panel");
		PausePanel.SetActive (true);
		PauseButton.SetActive (false);
	}
	public void On_UnPause_Button_Click() {
		PausePanel.SetActive (false);
		PauseButton.SetActive (true);
	}
	public void On_GameOver_Button_Click() {
		GameManager.Instance.ChangeState(GameManager.State.LOADING); 
	}
	public void On_Buy_Character_Button_Click(int characterNum) {
		PurchaseNow (characterNum);
	}
	/// <summary>
	/// Index n uses save key "Character" + n and weapon n + 2. Index 0 is equipped without an
	/// ownership check, indices 1 to 5 equip when saved as owned and otherwise request product
	/// suffix n + 1, and other values do nothing.
	/// </summary>
	private void PurchaseNow (int num) {
		currentCharacterNumber = num;
		// Set before the switch to the opposite of the value the selection screen sets, so it
		// holds even when no purchase starts.
		DataManager.Instance.isPurchaseFromGamePlay = true;
		switch(currentCharacterNumber) {
		case 0:
			Debug.Log ("Buy Button press" + currentCharacterNumber);
			if(playerWeapon.currentWeapon != 2) {
				StartCoroutine(playerWeapon.SelectWeapon(2, false, false));
			}
			break;
		case 1:
			Debug.Log ("Buy Button press" + currentCharacterNumber);

			if( DataManager.Instance.GetCharacter("Character1")) {
				if(playerWeapon.currentWeapon != 3) {
					StartCoroutine(playerWeapon.SelectWeapon(3, false, false));
				}
			}else {
				 InAppManager .Instance.PurchaseItem ("com.snuff.zombpixfarm.gun2");
			}
			break;
		case 2:
			Debug.Log ("Buy Button press" + currentCharacterNumber);
			if( DataManager.Instance.GetCharacter("Character2")) {
				if(playerWeapon.currentWeapon != 4) {
					StartCoroutine(playerWeapon.SelectWeapon(4, false, false));
				}
			}else {
				InAppManager .Instance.PurchaseItem ("com.snuff.zombpixfarm.gun3");
			}
			break;
		case 3:
			Debug.Log ("Buy Button press" + currentCharacterNumber);
			if( DataManager.Instance.GetCharacter("Character3")) {
				if(playerWeapon.currentWeapon != 5) {
					StartCoroutine(playerWeapon.SelectWeapon(5, false, false));
				}
			}else {
				InAppManager .Instance.PurchaseItem ("com.snuff.zombpixfarm.gun4");
			}
			break;
		case 4:
			Debug.Log ("Buy Button press" + currentCharacterNumber);
			if( DataManager.Instance.GetCharacter("Character4")) {
				if(playerWeapon.currentWeapon != 6) {
					StartCoroutine(playerWeapon.SelectWeapon(6, false, false));
				}
			}else {
				InAppManager .Instance.PurchaseItem ("com.snuff.zombpixfarm.gun5");
			}
			break;
		case 5:
			Debug.Log ("Buy Button press" + currentCharacterNumber);
			if( DataManager.Instance.GetCharacter("Character5")) {
				if(playerWeapon.currentWeapon != 7) {
					StartCoroutine(playerWeapon.SelectWeapon(7, false, false));
				}
			}else {
				InAppManager .Instance.PurchaseItem ("com.snuff.zombpixfarm.gun6");
			}
			break;
			
		}
	}
	public void Init() {
		GameManager.Instance.GamePlayControllerGO = this.gameObject;
	}
	public void Exit() {
		
	}
	/// <summary>
	/// Uses the index remembered by PurchaseNow; buying index 3 saves "Character3", reads it back
	/// and equips weapon 5 if it is not already held.
	/// </summary>
	public void PurchaseSucess() {
		Debug.Log ("purchase success gun is " + currentCharacterNumber);
		DataManager.Instance.SetCharacter("Character" +currentCharacterNumber);
		if ( DataManager.Instance.GetCharacter("Character"+ currentCharacterNumber)) {
			if(playerWeapon.currentWeapon != (currentCharacterNumber+2)) {
				StartCoroutine(playerWeapon.SelectWeapon((currentCharacterNumber+2), false, false));
			}
		}
	}
}
