/*
 * Adds one point whenever a Surfer passes through this shark trigger.
 */
using UnityEngine;

public class Shark : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other) {
		if (other.GetComponent<Surfer> () != null) {
			GameControl.instance.SurferScored ();
			Score.AddPoint ();
		}
	}
}
