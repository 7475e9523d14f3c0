using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// One a scene. Switches between the screens of the scene; LOADING loads the next scene.
/// </summary>
public class GameManager : MonoBehaviour
{

	public enum State
	{
		MAIN_MENU,
		CHARACTER_SELECTION,
		BONUS,
		LOADING
	}

	public static GameManager Instance { get; private set; }

	public GameObject mainMenuScreen, characterSelectionScreen, bonusScreen;
	// The scene that LOADING opens: the gameplay scene from the main menu, then the game over scene.
	public string nextSceneName;
	public GameObject GamePlayControllerGO;

	private State currentState;

	private void Awake ()
	{
		Instance = this;
	}

	private void Start ()
	{
		ChangeState (State.MAIN_MENU);
	}

	/// <summary>
	/// Leaves the current screen (its controller's Exit, then hidden) and shows the new one (shown,
	/// then its controller's Init). The banner is hidden on the way: the screens that show it do so
	/// in their Init.
	/// </summary>
	public void ChangeState (State state)
	{
		GameObject screen = Screen (currentState);
		if (screen != null && screen.activeSelf) {
			screen.SendMessage ("Exit");
			screen.SetActive (false);
		}
		AdsManager.Instance.HideBannner ();
		currentState = state;
		if (state == State.LOADING) {
			SceneManager.LoadScene (nextSceneName);
			return;
		}
		screen = Screen (state);
		if (screen != null) {
			screen.SetActive (true);
			screen.SendMessage ("Init");
		}
	}

	private GameObject Screen (State state)
	{
		switch (state) {
		case State.MAIN_MENU:
			return mainMenuScreen;
		case State.CHARACTER_SELECTION:
			return characterSelectionScreen;
		case State.BONUS:
			return bonusScreen;
		}
		return null;
	}
}
