/*
 * Adds two points whenever a Surfer passes through this ramp's trigger.
 */
using UnityEngine;

public class Ramp : MonoBehaviour {
		void OnTriggerEnter2D (Collider2D other) {
			if (other.GetComponent<Surfer> () != null) {
				GameControl.instance.SurferTrickA ();
				Score.AddPoint ();
				Score.AddPoint ();
		}
	}
}
