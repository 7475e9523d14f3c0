/*
 * Shows the final kill count and score when the game-over screen starts, keeps the best score in
 * PlayerPrefs and shows it, and triggers the banner ad, the full-screen ad and the game-over
 * dialog. The back button loads the "MainMenu" scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverController : MonoBehaviour {
	public int totalScore;
	public Text totalKillText;
	public Text scoreText;
	public Text highScoreText;
	// Use this for initialization
	void Start () {
		DisplayScore ();
		AdsManager.Instance.DisplayBannerAds ();
		AdsManager.Instance.ShowFullScreenAds ();
		DialogManager.Instance.ShowDialogBoxOnGameOver ();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	public void Init() {
	}
	public void Exit() {
		
	}
	
	public void OnMAinMenuButtonClick() {
	}

	public void OnBackButtonClick() {
		SceneManager.LoadScene ("MainMenu");
	}
	public void DisplayScore() {
		// Writes both labels and then calls SaveHighScore, so the high score label is filled in
		// the same call.
		totalKillText.text = "TOTAL KILL : " + DataManager.Instance.totalKill.ToString();
		scoreText.text = "SCORE : " + DataManager.Instance.score.ToString();
		SaveHighScore ();
	}
	void SaveHighScore () {
		// GetInt returns 0 for a key never saved, so the first positive score becomes the high
		// score; with 120 stored, a score of 150 is saved and shown, while a score of 100 keeps
		// 120.
		int highScore = PlayerPrefs.GetInt ("sumHS");
		
		if (DataManager.Instance.score > highScore) {
			highScore = DataManager.Instance.score;
			
			PlayerPrefs.SetInt ("sumHS", DataManager.Instance.score);
			
		}
		highScoreText.text = "HIGH SCORE : " + highScore.ToString();
	}
}
