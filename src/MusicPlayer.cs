using UnityEngine;

public class MusicPlayer : MonoBehaviour {

	static MusicPlayer instance = null;

	void Awake () {
		if (instance == null) {			// so the music player doesn't create repeat copies to avoid stutter ^
			instance = this;
			// The first copy survives scene reloads; copies in reloaded scenes destroy themselves.
			DontDestroyOnLoad (gameObject);
		} else {
			Destroy (gameObject);
		}
	}

	public void Toggle_Changed( bool newValue)
	{
		GetComponent<AudioSource> ().mute = !newValue;
	}

	// Update is called once per frame 
	void Update () 
	{
	}
}
