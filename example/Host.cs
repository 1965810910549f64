// The host's part, in place of the Unity editor and player: builds scene 0 (Surfer) or, with `gb`,
// scene 1 (GB) as the editor would, then turns typed commands into frames, taps and contacts.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Host {

	public static void Main (string[] args) {
		// Engine.Start only marks the scene as pending. This first frame is what calls BuildScene
		// and runs each new behaviour's Start and first Update, so the scene exists before the
		// first score is printed.
		Engine.Start (args.Contains ("gb") ? 1 : 0, BuildScene);
		Engine.Frame ();
		PrintScore ();
		string line;
		while ((line = Console.ReadLine ()) != null) {
			// The line is split into at most two words, so a name stays whole. "hit Ramps(Clone)"
			// gives ["hit", "Ramps(Clone)"], and an empty line gives [""], which falls to the help
			// text.
			Command (line.Trim ().Split (' ', 2));
			PrintScore ();
		}
	}

	static void BuildScene (int buildIndex) {
		// The prefix picks the scene's script types and prefab names. With "GB", Type.GetType
		// looks up GBSurfer, and the log prefab is named GBLogs, so its copies are GBLogs(Clone).
		string gb = buildIndex == 1 ? "GB" : "";
		GameObject gameOverText = new GameObject ("GameOverText");
		gameOverText.SetActive (false);
		GameObject scoreText = new GameObject ("ScoreText");
		scoreText.AddComponent<Text> ();
		scoreText.AddComponent<Score> ();
		GameControl gameControl = new GameObject ("GameControl").AddComponent<GameControl> ();
		gameControl.gameOverText = gameOverText;
		gameControl.scoreText = scoreText.GetComponent<Text> ();

		GameObject surfer = new GameObject ("Surfer");
		surfer.AddComponent<Rigidbody2D> ();
		surfer.AddComponent<Collider2D> ();
		surfer.AddComponent<Animator> ();
		// The script type is chosen at run time, so the clip fields are set through dynamic
		// binding. A type without these fields fails here at run time.
		dynamic surferScript = surfer.AddComponent (Type.GetType (gb + "Surfer"));
		surferScript.tap = new AudioClip { name = "tap" };
		surferScript.die = new AudioClip { name = "die" };
		surferScript.trick = new AudioClip { name = "trick" };

		// Both log pools get the Log script and both ramp pools get the Ramp script; only the
		// prefab names differ.
		new GameObject ("LogPool").AddComponent<LogPool> ().logPrefab = Prefab (gb + "Logs", gb + "Log");
		new GameObject ("Log2Pool").AddComponent<Log2Pool> ().log2Prefab = Prefab (gb + "Logs2", gb + "Log");
		new GameObject ("RampPool").AddComponent<RampPool> ().rampPrefab = Prefab (gb + "Ramps", gb + "Ramp");
		new GameObject ("Ramp2Pool").AddComponent<Ramp2Pool> ().ramp2Prefab = Prefab (gb + "Ramps2", gb + "Ramp");
		new GameObject ("SharkPool").AddComponent<SharkPool> ().sharkPrefab = Prefab (gb + "Sharks", gb + "Shark");

		GameObject musicPlayer = new GameObject ("MusicPlayer");
		musicPlayer.AddComponent<AudioSource> ();
		musicPlayer.AddComponent<MusicPlayer> ();
		new GameObject ("Toggle").AddComponent<Toggle> ();
	}

	// A prefab is an asset, not part of the scene: it stays out of the frame loop.
	static GameObject Prefab (string name, string script) {
		GameObject prefab = new GameObject (name);
		// The GameObject constructor registers every object in Engine.objects. Removing the prefab
		// keeps it out of Frame, Find and show, while each copy made by Instantiate registers
		// itself again.
		Engine.objects.Remove (prefab);
		prefab.AddComponent<Collider2D> ();
		prefab.AddComponent<Rigidbody2D> ();
		prefab.AddComponent<ScrollingObject> ();
		prefab.AddComponent (Type.GetType (script));
		return prefab;
	}

	static void Command (string[] words) {
		GameObject surfer = Find ("Surfer");
		switch (words[0]) {
		case "tap":
			Engine.Tap ();
			break;
		case "wait":
			// Seconds become frames at the fixed 0.02 step, so "wait 4.1" gives 205 frames.
			// Math.Round rounds halves to even, so "wait 0.01" gives 0.5, which rounds to 0 and
			// runs nothing.
			int frames = (int)Math.Round (float.Parse (words[1], CultureInfo.InvariantCulture) / Time.deltaTime);
			for (int i = 0; i < frames; i++) {
				Engine.Frame ();
			}
			break;
		case "hit":
			GameObject other = Find (words[1]);
			if (other == null) {
				Console.WriteLine ("no " + words[1] + " here");
				break;
			}
			// Each side gets OnTriggerEnter2D with the other's collider, then one frame runs so
			// that Update sees the result.
			surfer.SendMessage ("OnTriggerEnter2D", other.GetComponent<Collider2D> ());
			other.SendMessage ("OnTriggerEnter2D", surfer.GetComponent<Collider2D> ());
			Engine.Frame ();
			break;
		case "crash":
			surfer.SendMessage ("OnCollisionEnter2D");
			Engine.Frame ();
			break;
		case "music":
			Find ("MusicPlayer").SendMessage ("Toggle_Changed", words[1] == "on");
			break;
		case "show":
			foreach (GameObject obj in Engine.objects) {
				Rigidbody2D body = obj.GetComponent<Rigidbody2D> ();
				AudioSource audio = obj.GetComponent<AudioSource> ();
				Console.WriteLine (obj.name + (obj.activeSelf ? "" : " hidden") + " at " + obj.transform.position
					+ (body == null ? "" : " velocity " + body.velocity) + (audio != null && audio.mute ? " muted" : ""));
			}
			break;
		default:
			Console.WriteLine ("commands: tap, wait SECONDS, hit NAME, crash, music on|off, show");
			break;
		}
	}

	static GameObject Find (string name) {
		return Engine.objects.FirstOrDefault (obj => obj.name == name);
	}

	static void PrintScore () {
		// The score text holds two lines, and joining them keeps each print on one line: "Score:
		// 2\nHigh Score: 2" becomes "Score: 2 High Score: 2".
		Console.WriteLine (GameControl.instance.scoreText.text.Replace ("\n", " "));
		if (GameControl.instance.gameOver) {
			Console.WriteLine ("game over");
		}
	}
}
