using UnityEngine;

public class Toggle : MonoBehaviour {

	static Toggle instance = null;

	void Awake () {
		if (instance == null) {			// so the toggle doesn't create repeat copies
			instance = this;
			// Kept across scene reloads, so a restart does not create another one.
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}

	// Update is called once per frame 
	void Update () 
	{}
}
