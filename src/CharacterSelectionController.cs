/*
 * Drives a weapon selection screen built from the entries in guiCharacterList, where an entry's
 * list index is also its save key suffix ("Character" + index) and maps to weapon number index +
 * 2. Init reads the stored selection from DataManager, then SetAllItemData loads unlock flags,
 * activates the panel chosen by screenName and sets which models, mystery sprites, review sprites
 * and buy buttons are visible. The selection handlers either start loading with the chosen weapon
 * when the entry is free or unlocked, or fall back to an in-app purchase, a review dialog, the
 * bonus menu or a coin purchase. PurchaseSucess, PurchaseSuccess5 and PurchaseSuccess6 then
 * persist the unlock, Next/Previous step currentCharacterNumber and swap the shown entry, and
 * Update keeps the stat sliders on the current entry.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Picks which of the three panels SelectScreen activates; BUTTON_SCREEN also makes SetAllItemData
/// show only the selected entry's model.
/// </summary>
public enum ScreenName {BUTTON_SCREEN, SLIDER_SCREEN, ONE_SCREEN}

public class CharacterSelectionController : MonoBehaviour {
	public ScreenName screenName;
	/// <summary>
	/// Index into guiCharacterList used by the buy, purchase and slider code; Init overwrites the
	/// initial 1, and callers must keep it within the list's bounds.
	/// </summary>
	int currentCharacterNumber = 1;
	/// <summary>
	/// Entry shown before the last Next/Previous step, so SetValueForButtonScreen knows which
	/// object to hide.
	/// </summary>
	int PreviousCharacterNumber;
	/// <summary>
	/// An entry's position in this list is its save key suffix and, plus one, its purchase product
	/// suffix, so reordering changes which saved unlock an entry reads.
	/// </summary>
	public List<GUICharacter> guiCharacterList = new List<GUICharacter>(1);
	public List<string> strings = new List<string>();

	public bool isProgressBar = false;
	/// <summary>
	/// Filled from the current entry's stat values when isProgressBar is set; all four must be
	/// assigned in that case.
	/// </summary>
	public Slider accuracyProgressBar, demageProgressBar, fireRateProgressBar, reloadeProgressBar;

	public Text buyBulletPrice, labelCharacterPrice, textTotalCoin, gernadeInfoText, textTotalGernade,characterName;
	/// <summary>
	/// Coin cost of one grenade, compared against DataManager.Instance.TotalCoin by
	/// OnGernadeBuyButtonClick.
	/// </summary>
	public int GernadePrice;

	/// <summary>
	/// Per-entry settings edited in the inspector; isunlock and isItemSelected are overwritten at
	/// run time from saved data.
	/// </summary>
	[System.Serializable]
	public class GUICharacter
	{
		public string CharacterName;
		public GameObject charaterGameObject;

		public GameObject firstBuyButton;
		public GameObject SecondBuyButton;

		public int characterPrice;
		public int bulletPrice;

		/// <summary>
		/// When set, SetAllItemData shows firstBuyButton while the entry is locked and
		/// SecondBuyButton once it is free or unlocked.
		/// </summary>
		public bool isSecodBuyButton;

		public bool isFree;
		public bool isMystric;
		/// <summary>
		/// Entries with this flag show MystryNguiSprite in place of the model while they are
		/// locked.
		/// </summary>
		public bool isMystricDisableItem;
		/// <summary>
		/// Read from DataManager for entries that are not free; the purchase success methods set it
		/// to true.
		/// </summary>
		public bool isunlock;
		public bool isBuyBullet;

		public bool isProgressBars;
		public bool isSliderMenu;
		public bool isSliderAdvanveMenu;
		public bool isButtonSlideMenu;


		public bool isDisplayName;
		public bool isDisplayPrice;

		public Texture2D MystryTexture;
		public GameObject MystryNguiSprite;
		public Material []defaultCharaterMaterial = new Material[0];
		public Texture2D [] DefaultTexture = new Texture2D[0];	



		public float demageValue;
		public float AccValue;
		public float fireRateValue;
		public float reloadValue;

		public Vector3 characterRotation;

		/// <summary>
		/// Entries with this flag show ReviewSprite while locked, and SelectCharacter2 routes them
		/// through the review or purchase path.
		/// </summary>
		public bool isplaceReview;
		public GameObject ReviewSprite;
		public string reviewPlaceId;

		public Text textItemName;
		public Text textItemPrice;

		public bool isFoldmenu;

		public bool isItemInfo;
		public Text textItemInfo;
		/// <summary>
		/// Set true only for the entry whose index equals DataManager.Instance.SelectedItem during
		/// SetAllItemData.
		/// </summary>
		public bool isItemSelected;

	}
	void Start(){
	}
	/// <summary>
	/// SelectedItem is reset to 0 before SetAllItemData runs, and that pass marks the entry
	/// matching SelectedItem as selected and current, so a stored selection of 3 still ends with
	/// entry 0 selected and currentCharacterNumber 0.
	/// </summary>
	public void Init() {
		
		currentCharacterNumber = 0;
		currentCharacterNumber = DataManager.Instance.SelectedItem;
		// SetAllItemData uses currentItemIndex as its running list index and resets it to 0 when done.
		currentItemIndex = 0;
		DataManager.Instance.SelectedItem = 0;
		DataManager.Instance.charaterSelection = this.gameObject;
		SetAllItemData ();
		AdsManager.Instance.DisplayBannerAds ();
	}
	/// <summary>
	/// Leaving the screen deactivates every entry's model.
	/// </summary>
	public void Exit() {
		HideCharacter ();
	}

	// Update is called once per frame
	void Update () {
		// Runs each frame so the sliders follow currentCharacterNumber after any selection change
		// without further calls.
		SetProgressBarValue ();
	}
	// it open bonus Menu after click on vedio

	public void OnBonusButtonClick() {
		DataManager.Instance.isSpinMenu	= false;
		GameManager.Instance.ChangeState(GameManager.State.BONUS);
	}
	public void OnGunSelectedButton(int selectedCharacterNumber) {
		// Weapon numbers are list indices offset by 2: index 0 selects weapon 2, index 5 selects
		// weapon 7.
		WeaponManger.Instance.SelectedWeapon = selectedCharacterNumber + 2;
		GameManager.Instance.ChangeState(GameManager.State.LOADING);
		Debug.Log ("Hello button is Pressed"+currentCharacterNumber);
	}

	public void StartGame() {
		GameManager.Instance.ChangeState(GameManager.State.LOADING);
	}
	public void buyBulletButtonClick() {
		BuyItem();
	}
	public void OnItemBuyButtonClick() {
		BuyItem();
	}
	public void OnBackButtonClick() {
		GameManager.Instance.ChangeState(GameManager.State.MAIN_MENU);
	}
	public void OnGernadeBuyButtonClick() {
		
		// A purchase needs TotalCoin at least GernadePrice; with 30 coins and a price of 25, 5
		// coins remain and one grenade is added, while with 20 coins the info text blinks instead.
		// The labels refresh only when assigned.
		if (GernadePrice <= DataManager.Instance.TotalCoin) {
			DataManager.Instance.TotalCoin = DataManager.Instance.TotalCoin - GernadePrice;
			WeaponManger.Instance.TotalGernades++;
			Debug.Log ("Gernade Price" + GernadePrice);
			if (textTotalCoin != null) {
				textTotalCoin.text = DataManager.Instance.TotalCoin.ToString();
			}
			if (textTotalGernade != null) {
				textTotalGernade.text = WeaponManger.Instance.TotalGernades.ToString();
			}
		} else {
			gernadeInfoText.GetComponent<TextFlicker> ().StartBlinking ("No more Coins");
		}
	}
	/// <summary>
	/// Deactivates every entry's model, logging the index of any entry whose model is missing.
	/// </summary>
	private void HideCharacter() {
		if(guiCharacterList.Count > 0) {
			for(int i = 0; i < guiCharacterList.Count; i++) {
				if(guiCharacterList[i].charaterGameObject == null) {
					Debug.LogError("Please Add Character at Index :   "+i);
				}
				guiCharacterList[i].charaterGameObject.SetActive(false);
			}
		}
	}
	/// <summary>
	/// Counterpart of HideCharacter that activates every entry's model.
	/// </summary>
	private void ShowCharacter() {
		if (guiCharacterList.Count > 0) {
			for (int i = 0; i < guiCharacterList.Count; i++) {
				if (guiCharacterList [i].charaterGameObject == null) {
					Debug.LogError ("Please Add Character at Index :   " + i);
				}
				guiCharacterList [i].charaterGameObject.SetActive (true);
			}
		}
	}
	/// <summary>
	/// Entries without isMystricDisableItem are left unchanged. A mystery entry that is free or
	/// unlocked shows its model and hides its sprite; otherwise the first test returned nothing and
	/// the second matches, so the sprite replaces the model.
	/// </summary>
	public void SetDirectMystryCharacter(int num) {
		if ((guiCharacterList[num].isMystricDisableItem) && ((guiCharacterList[num].isunlock) || (guiCharacterList[num].isFree))) {

			guiCharacterList[num].MystryNguiSprite.gameObject.SetActive(false);
			guiCharacterList[num].charaterGameObject.SetActive(true);
			return;
		}
		if ((guiCharacterList[num].isMystricDisableItem) && (!guiCharacterList[num].isunlock || !guiCharacterList[num].isFree)) {
			guiCharacterList[num].MystryNguiSprite.gameObject.SetActive(true);
			guiCharacterList[num].charaterGameObject.SetActive(false);
			Debug.Log ("mystry Disable ");
			return;
		}



	}
	/// <summary>
	/// A free or unlocked current entry is equipped and the game starts loading; any other entry
	/// goes to the in-app purchase.
	/// </summary>
	private void BuyItem() {
		if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock)
		{
			OnGunSelectedButton(currentCharacterNumber);
			Debug.Log ("Selected Gun Is ------------>"+DataManager.Instance.SelectedItem);


		}
		else {
			PurchaseNow();
		}
	}
	private void PurchaseNow() {
		// Marks the purchase as started from this screen; the product id ends in index + 1, so
		// entry 2 requests suffix 3.
		DataManager.Instance.isPurchaseFromGamePlay = false;
		InAppManager .Instance.PurchaseItem ("com.snuff.zombpixfarm.gun" + (currentCharacterNumber + 1));
	}
	/// <summary>
	/// Depends on currentCharacterNumber still pointing at the bought entry; the key written here
	/// is the same one SetAllItemData reads back on the next pass.
	/// </summary>
	public void PurchaseSucess() {
		Debug.Log ("Buy Character " + guiCharacterList[currentCharacterNumber].CharacterName);
		DataManager.Instance.SetCharacter("Character" +currentCharacterNumber);
		guiCharacterList[currentCharacterNumber].isunlock = true;
		if (guiCharacterList [currentCharacterNumber].isplaceReview) {
			guiCharacterList[currentCharacterNumber].ReviewSprite.SetActive(false);
		}

	}
	/// <summary>
	/// Each case from 1 to 6 refreshes the sliders; any other index, including 0, leaves them as
	/// they are.
	/// </summary>
	public void SetValueForCharacter() {
		switch(currentCharacterNumber) {
		case 1 :
			SetProgressBarValue();
			break;
		case 2 :
			SetProgressBarValue();
			break;
		case 3 :
			SetProgressBarValue();
			break;
		case 4 :
			SetProgressBarValue();
			break;
		case 5 :
			SetProgressBarValue();
			break;
		case 6 :
			SetProgressBarValue();
			break;
		}
	}
	/// <summary>
	/// Running list position shared by SetItemData and SetAllItemData; both reset it to 0 after
	/// their loop so the next pass starts at the first entry.
	/// </summary>
	int currentItemIndex = 0;
	/// <summary>
	/// Reloads only the unlock flags; free entries keep the isunlock value set in the inspector.
	/// </summary>
	public void SetItemData() {
		foreach (GUICharacter guiCharacter in guiCharacterList) {
			if(!guiCharacter.isFree) {
				Debug.Log ("DataManager.Instance.GetCharacter" + DataManager.Instance.GetCharacter("Character" + currentItemIndex));
				guiCharacter.isunlock = DataManager.Instance.GetCharacter("Character" +currentItemIndex);
			}
			currentItemIndex++;
		}
		currentItemIndex = 0;
	}
	private void SetMystryItem () {
	}
	/// <summary>
	/// Does nothing unless isProgressBar is set.
	/// </summary>
	void SetProgressBarValue() {
		if (isProgressBar) {
			accuracyProgressBar.value = guiCharacterList[currentCharacterNumber].AccValue;
			demageProgressBar.value = guiCharacterList[currentCharacterNumber].demageValue;
			fireRateProgressBar.value = guiCharacterList[currentCharacterNumber].fireRateValue;
			reloadeProgressBar.value = guiCharacterList[currentCharacterNumber].reloadValue;
		}
	}

	/// <summary>
	/// Appends an entry with default values at the end, so existing indices and save keys stay the
	/// same.
	/// </summary>
	private void AddNew () {
		guiCharacterList.Add (new GUICharacter ());
	}
	// function of remove list;
	private void Remove (int index) {
		// Later entries shift down one place, which changes the save key and product suffix they
		// use.
		guiCharacterList.RemoveAt (index);
	}
	/// <summary>
	/// SelectCharacterN sets index N - 1 and weapon N + 1 when the entry is free or unlocked; when
	/// locked, this handler and SelectCharacter7 do nothing.
	/// </summary>
	public void SelectCharacter1() {
		currentCharacterNumber = 0;
		if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock) {
			WeaponManger.Instance.SelectedWeapon = 2;
			StartGame();
		}
		else {
		}
	}
	public void SelectCharacter2() {
		currentCharacterNumber = 1;
		if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock) {
			WeaponManger.Instance.SelectedWeapon = 3;
			StartGame();
		}
		else if (guiCharacterList[currentCharacterNumber].isplaceReview) {
			// Islive 0 goes straight to the purchase. With Islive 1, a placed and not canceled
			// review unlocks through PurchaseSucess, a placed but canceled one goes to the
			// purchase, and otherwise the like dialog is shown. Other Islive values do nothing.
			if (WebManager.Instance.CurrentGameData.Islive == 0) {
				InAppManager .Instance.PurchaseItem ("com.snuff.zombpixfarm.gun2");
				DataManager.Instance.isPurchaseFromGamePlay = false;	
			} else if (WebManager.Instance.CurrentGameData.Islive ==1) {
				if (DialogManager.Instance.IsReviewPlaced == 1 && DialogManager.Instance.ReviewProcessCanceled == 0) {
					PurchaseSucess ();
				} else if (DialogManager.Instance.IsReviewPlaced == 1 && DialogManager.Instance.ReviewProcessCanceled == 1) {
					DataManager.Instance.isPurchaseFromGamePlay = false;
					InAppManager .Instance.PurchaseItem ("com.snuff.zombpixfarm.gun2");
				} else {
					DialogManager.Instance.DisplayLikeGameDialogs ();
				}
			}
		}
	}
	/// <summary>
	/// Locked entries 2 and 3 go straight to their in-app purchase.
	/// </summary>
	public void SelectCharacter3() {
		currentCharacterNumber = 2;
		if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock) {
			WeaponManger.Instance.SelectedWeapon = 4;
			StartGame();
		}else {
			DataManager.Instance.isPurchaseFromGamePlay = false;
			InAppManager .Instance.PurchaseItem ("com.snuff.zombpixfarm.gun3");
		}
	}
	public void SelectCharacter4() {
		currentCharacterNumber = 3;
		if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock) {
			WeaponManger.Instance.SelectedWeapon = 5;
			StartGame();
		}else {
			DataManager.Instance.isPurchaseFromGamePlay = false;
			InAppManager .Instance.PurchaseItem ("com.snuff.zombpixfarm.gun4");
		}
	}
	public void SelectCharacter5() {
		currentCharacterNumber = 4;
		if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock) {
			WeaponManger.Instance.SelectedWeapon = 6;
			StartGame();
		}
		else {
				// A locked entry 4 opens the bonus menu; PurchaseSuccess5 is what later unlocks
				// it.
				OnBonusButtonClick();
		}
	}
	public void SelectCharacter6() {
		currentCharacterNumber = 5;
		if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock) {
			WeaponManger.Instance.SelectedWeapon = 7;
			StartGame();
		}
		else {
				// With 25 coins or more, entry 5 is unlocked by PurchaseSuccess6; below that the
				// entry's info text blinks.
				if(DataManager.Instance.TotalCoin >= 25) {
					PurchaseSuccess6();	
				}
				else {
					guiCharacterList[currentCharacterNumber].textItemInfo.GetComponent<TextFlicker> ().StartBlinking ("No More Coins");
				}
		}
	}
	public void SelectCharacter7() {
		currentCharacterNumber = 6;
		if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock) {
			WeaponManger.Instance.SelectedWeapon = 8;
			StartGame();
		}
		else {
		}
	}
	/// <summary>
	/// Unlocks entry 4 under "Character4" and refreshes its model or mystery sprite through
	/// SetDirectMystryCharacter.
	/// </summary>
	public void PurchaseSuccess5() {
		DataManager.Instance.SetCharacter("Character4");
		guiCharacterList[4].isunlock = true;
		SetDirectMystryCharacter (4);
		Debug.Log ("4 Number Character unlock ");
	}
	/// <summary>
	/// Unlocks entry 5, shows its second buy button in place of the first and blinks a
	/// confirmation; both buttons and textItemInfo must be assigned.
	/// </summary>
	private void PurchaseSuccess6() {
		DataManager.Instance.SetCharacter("Character5");
		guiCharacterList[5].isunlock = true;
		guiCharacterList[5].firstBuyButton.SetActive(false);
		guiCharacterList[5].SecondBuyButton.SetActive(true);
		guiCharacterList[5].textItemInfo.GetComponent<TextFlicker> ().StartBlinking ("Purchase Success");
		Debug.Log ("5 Number Character Purchase ");
	}
	/// <summary>
	/// Refreshes the coin and grenade labels and activates the panel, then for each entry in list
	/// order loads its unlock flag, marks the selection, sets model and sprite visibility, the
	/// review sprite, the buy buttons, the name and price labels and clears the info text. UI
	/// fields behind a set flag must be assigned.
	/// </summary>
	public void	SetAllItemData() {
		if (textTotalCoin != null) {
			textTotalCoin.text = DataManager.Instance.TotalCoin.ToString();
		}
		if (textTotalGernade != null) {
			textTotalGernade.text = WeaponManger.Instance.TotalGernades.ToString();
		}
		SelectScreen ();
		// Each item's save key and list position come from currentItemIndex, which starts at 0.
		foreach (GUICharacter guiCharacter in guiCharacterList) {
			if(!guiCharacter.isFree) {
				Debug.Log ("DataManager.Instance.GetCharacter" + DataManager.Instance.GetCharacter("Character" + currentItemIndex));
				guiCharacter.isunlock = DataManager.Instance.GetCharacter("Character" +currentItemIndex);
				// Outside BUTTON_SCREEN the unlock state alone decides between model and mystery
				// sprite here; on BUTTON_SCREEN the selection test below decides instead.
				if (guiCharacter.isMystricDisableItem && screenName != ScreenName.BUTTON_SCREEN) {
					SetMystryItemForCharacter (currentItemIndex);
				}
			}

			// On BUTTON_SCREEN only the selected entry is shown (as its mystery sprite when
			// locked), and every other entry's model is hidden.
			if (currentItemIndex == DataManager.Instance.SelectedItem) {
				guiCharacter.isItemSelected = true;
				currentCharacterNumber = currentItemIndex;
				if (screenName == ScreenName.BUTTON_SCREEN) {
					if (guiCharacter.isMystricDisableItem && guiCharacter.isunlock) {
						guiCharacter.charaterGameObject.SetActive (true);
						guiCharacter.MystryNguiSprite.SetActive(false);
					}
					else if(guiCharacter.isMystricDisableItem && !guiCharacter.isunlock) {
						guiCharacter.charaterGameObject.SetActive (false);
						guiCharacter.MystryNguiSprite.SetActive(true);
					}
					else {
						guiCharacter.charaterGameObject.SetActive (true);
					}
				}
			} else {
				guiCharacter.isItemSelected = false;
				if (screenName == ScreenName.BUTTON_SCREEN) {
					guiCharacter.charaterGameObject.SetActive (false);
				}
			}
			// This groups as (isplaceReview && isunlock) || isFree, so a free entry also hides its
			// review sprite and only a locked review entry shows it.
			if (guiCharacter.isplaceReview && guiCharacter.isunlock ||guiCharacter.isFree) {
				if (guiCharacter.ReviewSprite != null) {
					guiCharacter.ReviewSprite.SetActive(false);
				}
			} else if (guiCharacter.isplaceReview && !guiCharacter.isunlock) {
				if (guiCharacter.ReviewSprite != null) {
					guiCharacter.ReviewSprite.SetActive(true);
				}
			}else { 
				if (guiCharacter.ReviewSprite != null) {
					guiCharacter.ReviewSprite.SetActive(false);
				}
			}

			// Each entry with isSecodBuyButton has exactly one of its two buttons active.
			if (guiCharacter.isSecodBuyButton ) {
				if ( guiCharacter.isunlock ||guiCharacter.isFree) {
					guiCharacter.firstBuyButton.SetActive(false);
					guiCharacter.SecondBuyButton.SetActive(true);
				} else {
					guiCharacter.firstBuyButton.SetActive(true);
					guiCharacter.SecondBuyButton.SetActive(false);
				}
			}

			if (guiCharacter.isDisplayName ) {
				guiCharacter.textItemName.text = guiCharacter.CharacterName;
			}
			if (guiCharacter.isDisplayPrice ) {
				guiCharacter.textItemPrice.text = guiCharacter.characterPrice.ToString();
			}
			// Every branch leaves the info text empty.
			if (guiCharacter.isItemInfo) {
				if (guiCharacter.isunlock || guiCharacter.isFree) {
					if (!guiCharacter.isItemSelected) {
						guiCharacter.textItemInfo.text = string.Empty;
					} else {
						guiCharacter.textItemInfo.text = string.Empty;
					}
				}
				else {
					guiCharacter.textItemInfo.text = string.Empty;
				}
			} 
			// Runs after the selection logic, so for mystery entries it decides last; an unlocked
			// mystery entry that is not selected still ends with its model active.
			SetDirectMystryCharacter(currentItemIndex);
			currentItemIndex++;
		}
		currentItemIndex = 0;
	}
	public void onSelectCharacterButtonClick(int currentNumber) {
		SelectCharacter (currentNumber);
	}
	/// <summary>
	/// Only changes currentCharacterNumber, which BuyItem and the sliders then use.
	/// </summary>
	private void SelectCharacter(int itemNum) {
		currentCharacterNumber = itemNum;
		if (guiCharacterList[currentCharacterNumber].isFree || guiCharacterList[currentCharacterNumber].isunlock) {
		}
		else if (guiCharacterList[currentCharacterNumber].isplaceReview) {
		}
	}
	/// <summary>
	/// Chooses between model and sprite by isunlock alone; isFree is not considered here.
	/// </summary>
	private void SetMystryItemForCharacter(int characterNum) {
		if((guiCharacterList[characterNum].isunlock)) {
			guiCharacterList[characterNum].MystryNguiSprite.SetActive(false);
			guiCharacterList[characterNum].charaterGameObject.SetActive(true);
		}
		else {
			guiCharacterList[characterNum].MystryNguiSprite.SetActive(true);
			guiCharacterList[characterNum].charaterGameObject.SetActive(false);

		}


	}
	public void OnNextButtonClick() {
		// Stops at the last entry: with six entries, index 5 ignores Next.
		if(currentCharacterNumber < guiCharacterList.Count-1) {
			PreviousCharacterNumber = currentCharacterNumber;
			currentCharacterNumber++;
			SetValueForButtonScreen ();
		}
	}
	public void OnPreviousButtonClick() {
		// Stops at index 0.
		if(currentCharacterNumber >= 1) {
			PreviousCharacterNumber = currentCharacterNumber;
			currentCharacterNumber--;
			SetValueForButtonScreen ();
		}
	}
	/// <summary>
	/// Hides the previous entry's visible object (its sprite if it is a locked mystery entry, else
	/// its model), shows the current one and then updates the name and price labels; the caller
	/// sets PreviousCharacterNumber first.
	/// </summary>
	private void SetValueForButtonScreen() {
		if (guiCharacterList.Count > 0) {
			if ((guiCharacterList [PreviousCharacterNumber].isMystricDisableItem) && !guiCharacterList [PreviousCharacterNumber].isunlock) {
				guiCharacterList [PreviousCharacterNumber].MystryNguiSprite.SetActive (false);
			} else {
				guiCharacterList [PreviousCharacterNumber].charaterGameObject.SetActive (false);

			}
			if ((guiCharacterList [currentCharacterNumber].isMystricDisableItem) && !guiCharacterList [currentCharacterNumber].isunlock) {
				guiCharacterList [currentCharacterNumber].charaterGameObject.SetActive (false);
				guiCharacterList [currentCharacterNumber].MystryNguiSprite.SetActive (true);
			}
			else {
				guiCharacterList [currentCharacterNumber].charaterGameObject.SetActive (true);
				if(guiCharacterList [currentCharacterNumber].MystryNguiSprite != null) {
					guiCharacterList [currentCharacterNumber].MystryNguiSprite.SetActive (false);
				}
			}
			SetCharacterForButtonScreen ();
		}
	}
	private void SetCharacterForButtonScreen() {
		characterName.text = guiCharacterList[currentCharacterNumber].CharacterName;
		labelCharacterPrice.text = guiCharacterList[currentCharacterNumber].characterPrice.ToString();
	}
	#region Ui Screen
	/// <summary>
	/// Panels may be left unassigned; ActivatePanel skips null ones.
	/// </summary>
	public GameObject panelSliderScreen, panelOneScreen, panelButtonScreen;
	private void SelectScreen() {
		// Exactly one assigned panel ends active for each ScreenName value.
		switch(screenName)
		{
		case ScreenName.BUTTON_SCREEN :
			ActivatePanel (true, false, false);

			break;
		case ScreenName.SLIDER_SCREEN :
			ActivatePanel (false, true, false);
			break;
		case ScreenName.ONE_SCREEN :
			ActivatePanel (false, false, true);
			break;
		}
		
	}
	private void ActivatePanel(bool isButtonScreen, bool isSliderScreen, bool isOneScreen) {
		if (panelButtonScreen != null) {
			panelButtonScreen.SetActive (isButtonScreen);
		}
		if (panelSliderScreen != null) {
			panelSliderScreen.SetActive (isSliderScreen);
		}
		if (panelOneScreen != null) {
			panelOneScreen.SetActive (isOneScreen);
		}
	}
	#endregion
}
