/*
 * Adds one point whenever a Surfer passes through this log's trigger.
 */
using UnityEngine;

public class Log : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other) {
		if (other.GetComponent<Surfer> () != null) {
			GameControl.instance.SurferScored ();
			Score.AddPoint ();
	 }
	}
}
