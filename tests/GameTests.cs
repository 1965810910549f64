/*
 * Runs the game end to end under xUnit. Play swaps standard input and output, feeds the commands
 * to Host.Main and returns everything printed. The tests then check both that text and the objects
 * left in Engine.objects. Each Host.Main call restarts the engine and destroys the earlier
 * objects, so All and Velocity see only the last run's scene. The constructor removes the saved
 * preferences file before every test.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine state is static: the tests run one at a time (one class), each from a fresh scene.
public class GameTests {

	public GameTests () {
		// File.Delete raises no error when the file is missing, so a first run needs no setup.
		File.Delete ("PlayerPrefs.txt");
	}

	// Starts the game as the README does, types the commands and returns what it printed.
	static string Play (string scene, params string[] commands) {
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		// Once the commands run out, ReadLine gives null and Main returns. Play("gb") with no
		// commands only builds the scene and prints the first score.
		Console.SetIn (new StringReader (string.Join ("\n", commands)));
		Host.Main (new[] { scene });
		return output.ToString ();
	}

	static GameObject[] All (string name) {
		return Engine.objects.Where (obj => obj.name == name).ToArray ();
	}

	static Vector2 Velocity (GameObject obj) {
		return obj.GetComponent<Rigidbody2D> ().velocity;
	}

	[Fact]
	public void TapPumpsTheSurferUnlessDead () {
		Assert.Contains ("anim: Pump\nsound: tap\n", Play ("", "tap"));
		Assert.Equal (4f, Velocity (All ("Surfer")[0]).y, 3);
		Assert.DoesNotContain ("Pump", Play ("", "crash", "tap"));
	}

	[Fact]
	public void RampsGiveTricksAndTwoPoints () {
		string output = Play ("", "hit Ramps(Clone)", "hit Ramps2(Clone)");
		Assert.Contains ("anim: TrickA\nsound: trick\nScore: 2 High Score: 2\n", output);
		Assert.Contains ("anim: TrickB\nsound: trick\nScore: 4 High Score: 4\n", output);
		Assert.Equal (3.8f, Velocity (All ("Surfer")[0]).y, 3);
	}

	[Fact]
	public void LogsAndSharksScoreOnlyForTheirSurfer () {
		Play ("", "hit Logs(Clone)", "hit Sharks(Clone)", "hit Logs2(Clone)");
		Assert.Equal ("Score: 3\nHigh Score: 3", GameControl.instance.scoreText.text);

		Play ("gb");
		GameObject log = new GameObject ("Logs");
		// AddComponent runs the plain Log script's Awake at once, and the frame below runs its
		// Start and Update. Touching the GB surfer must leave the score at 0.
		log.AddComponent<Log> ();
		log.SendMessage ("OnTriggerEnter2D", All ("Surfer")[0].GetComponent<Collider2D> ());
		Engine.Frame ();
		Assert.StartsWith ("Score: 0", GameControl.instance.scoreText.text);
	}

	[Fact]
	public void CrashEndsTheRunAndStopsTheSea () {
		// Each "wait 4.1" is 205 frames at 0.02 seconds, so the crash comes after 4.1 seconds of
		// play.
		string output = Play ("", "wait 4.1", "crash", "wait 4.1");
		Assert.Contains ("anim: Die\nsound: die\n", output);
		Assert.EndsWith ("game over\n", output);
		Assert.True (All ("GameOverText")[0].activeSelf);
		Assert.All (All ("Logs(Clone)"), log => Assert.Equal (Vector2.zero, Velocity (log)));
		Assert.Single (All ("Logs(Clone)"), log => log.transform.position.x > 0);
	}

	[Fact]
	public void PoolsSpawnInTurnAndObjectsScrollLeft () {
		Play ("", "wait 4.1", "wait 4");
		// All keeps the order of Engine.objects, which is creation order, so logs[0] is the oldest
		// copy after 405 frames.
		GameObject[] logs = All ("Logs(Clone)");
		Assert.InRange (logs[0].transform.position.x, -4.5f, -4f);
		Assert.InRange (logs[1].transform.position.x, 1.5f, 2f);
		Assert.InRange (logs[1].transform.position.y, -1f, 3.5f);
		Assert.Equal (-1.5f, Velocity (logs[1]).x);
		Assert.All (logs.Skip (2), log => Assert.True (log.transform.position.x < -5));
	}

	[Fact]
	public void TapAfterGameOverRestarts () {
		// BuildScene adds a MusicPlayer and a Toggle on every load, so the Single checks require
		// exactly one of each after the restart.
		string output = Play ("", "hit Logs(Clone)", "crash", "tap", "tap");
		Assert.Contains ("game over\nad: banner\n", output);
		Assert.EndsWith ("Score: 0 High Score: 1\n", output);
		Assert.Single (All ("MusicPlayer"));
		Assert.Single (All ("Toggle"));
	}

	[Fact]
	public void GBSurferPumpsTricksAndScoresOnGBObjects () {
		string output = Play ("gb", "tap", "hit GBRamps(Clone)", "hit GBRamps2(Clone)", "hit GBLogs(Clone)", "hit GBSharks(Clone)");
		Assert.Contains ("anim: Pump\nsound: tap\n", output);
		Assert.Contains ("anim: TrickA\nsound: trick\nScore: 2", output);
		Assert.Contains ("anim: TrickB\nsound: trick\nScore: 4", output);
		Assert.EndsWith ("Score: 6 High Score: 6\n", output);
	}

	[Fact]
	public void TheBestScoreIsSavedOnDeathAndLoadedAtLaunch () {
		Play ("", "hit Ramps(Clone)", "hit Logs(Clone)", "crash");
		Assert.Equal (3, PlayerPrefs.GetInt ("highScore", 0));
		// A new launch starts with Score's static high score at 0.
		Score.highScore = 0;
		Assert.StartsWith ("Score: 0 High Score: 3\n", Play ("", "crash"));
		Score.highScore = 0;
		Assert.StartsWith ("Score: 0 High Score: 3\n", Play ("gb"));
		Assert.Equal (3, PlayerPrefs.GetInt ("highScore", 0));
	}

	[Fact]
	public void MusicToggleMutesAcrossRestarts () {
		// "music on" runs no frame, so the second show reflects the message alone. The first show
		// comes after a restart, so the mute must survive it.
		string[] lines = Play ("", "music off", "crash", "tap", "tap", "show", "music on", "show").Split ('\n');
		Assert.Equal (new[] { true, false }, lines.Where (line => line.StartsWith ("MusicPlayer")).Select (line => line.EndsWith (" muted")));
	}
}
