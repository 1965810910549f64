/*
 * Adds two points whenever a GBSurfer passes through this ramp trigger.
 */
using UnityEngine;

public class GBRamp : MonoBehaviour {
	void OnTriggerEnter2D (Collider2D other) {
		if (other.GetComponent<GBSurfer> () != null) {
			GameControl.instance.SurferTrickA ();
			Score.AddPoint ();
			Score.AddPoint ();
		}
}
}
