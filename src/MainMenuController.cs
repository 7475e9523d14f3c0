using UnityEngine;

public class MainMenuController : MonoBehaviour {

	public void OnPlayButtonClick() {
		GameManager.Instance.ChangeState(GameManager.State.CHARACTER_SELECTION);
	}

	// isSpinMenu tells the bonus screen's back button to return here.
	public void OnSpinButtonClick() {
		DataManager.Instance.isSpinMenu = true;
		GameManager.Instance.ChangeState(GameManager.State.BONUS);
	}
}
