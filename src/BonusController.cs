/*
 * Runs a bonus screen. Init fills the coin and spin-count labels from the shared DataManager and
 * clears the prize label. The button handlers then start a video ad, go back to a previous screen,
 * or unlock a character. Every handler reads or writes DataManager.Instance, so that singleton
 * must exist before this screen is used.
 */
using UnityEngine;
using UnityEngine.UI;

public class BonusController : MonoBehaviour {

    public Text TotalCoin;
    public Text totalSpin;
    public Text labelSpinWheelPrize;
    public GameObject buybutton;
    public GameObject GunSprite;
    public int GunPrice;
    // Use this for initialization
    void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Init()
    {
        TotalCoin.text = DataManager.Instance.TotalCoin.ToString();
        totalSpin.text = DataManager.Instance.SpinWheelChance.ToString();
        labelSpinWheelPrize.text = string.Empty;

        if (DataManager.Instance.GetCharacter("Character4"))
        {
        }
        else
        {
        }
    }

    public void Exit()
    {

    }

    public void OnWatch_Vedio_ButtonClick()
    {
        VedioRewardManager.Instance.DisplayUnityAds();
    }

    public void OnBackButtonClick()
    {
        
        // isSpinMenu records where the player came from: true returns to the main menu and false
        // returns to character selection.
        if (DataManager.Instance.isSpinMenu) {
            GameManager.Instance.ChangeState (GameManager.State.MAIN_MENU);
        } else if (!DataManager.Instance.isSpinMenu) {
            GameManager.Instance.ChangeState (GameManager.State.CHARACTER_SELECTION);
        }
    }

    public void OnBuy_GoldenGun_Button_Click()
    {
        // Having exactly the price is enough. With 100 coins and GunPrice 100 the unlock goes
        // through, but with 99 nothing changes and no message appears.
        if (DataManager.Instance.TotalCoin >= GunPrice)
        {

            // Records Character4 as owned, then hides the buy button and the gun image so this
            // screen stops offering the purchase.
            DataManager.Instance.SetCharacter("Character4");
            buybutton.SetActive(false);
            GunSprite.SetActive(false);
            labelSpinWheelPrize.text = "Purchase Success";


        }
    }
}
