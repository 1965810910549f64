/*
 * Adds one point whenever a GBSurfer passes through this shark trigger.
 */
using UnityEngine;

public class GBShark : MonoBehaviour {

	void OnTriggerEnter2D (Collider2D other) {
		if (other.GetComponent<GBSurfer> () != null) {
			GameControl.instance.SurferScored ();
			Score.AddPoint ();
		}
	}
}
