/*
 * Holds the game-over flag, the scroll speed and the saved high score. Obstacle triggers call
 * SurferScored or SurferTrickA, the surfer calls SurferDied, and a tap after game over reloads the
 * scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameControl : MonoBehaviour {

	public static GameControl instance;
	public GameObject gameOverText;
	public Text scoreText;
	public bool gameOver = false;
	public float scrollSpeed = -1.5f;		//determines scroll speed of game, initialized at -1.5.
	private static int score = 0;
	private static int highScore = 0;

	void Awake() {
		Score.highScore = PlayerPrefs.GetInt ("highScore", 0);
		// A second GameControl destroys its own object, so the first stays as instance.
		if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
	}

	void Update () {
		if (gameOver && Input.GetMouseButtonDown(0)) {
			SceneManager.LoadScene (SceneManager.GetActiveScene().buildIndex);
			AdManager.Instance.ShowBanner ();
		}
	}

	/// <summary>
	/// Counts into this class's own static fields, not into Score's.
	/// </summary>
	public static void AddPoint()
	{
		++score;
		if (score > highScore)
		{
			highScore = score;
		}
	}

	public void SurferScored() {
		if (gameOver) {
			return;
		}
		instance = this;
		Score.highScore = PlayerPrefs.GetInt ("highScore", 0);
  }
	public void SurferTrickA() {
		if (gameOver) {
			return;
		}
		Score.highScore = PlayerPrefs.GetInt ("highScore", 0); 
	}

	public void SurferDied() {
		gameOverText.SetActive (true);
		gameOver = true;
		// Saves Score.highScore so that Awake reads it back after the scene reloads.
		PlayerPrefs.SetInt ("highScore", Score.highScore);
	}

}
