using UnityEngine;

public class GBSurfer : MonoBehaviour {

	public AudioClip tap;
	public AudioClip die;
	public AudioClip trick;

	private bool isDead = false;
	public float upForce = 200f;

	private Rigidbody2D rb2d;
	public Animator anim;

	// Use this for initialization
	void Start () {
		rb2d = GetComponent<Rigidbody2D> ();
		anim = GetComponent<Animator> ();
	}

	// Update is called once per frame
	void Update () {
		// Input tap
		if (!isDead && Input.GetMouseButtonDown(0)) {
		// Clearing velocity first makes every tap give the same lift, whatever the current fall
		// speed.
		rb2d.velocity = Vector2.zero;
		rb2d.AddForce( new Vector2 (0, upForce));
		anim.SetTrigger ("Pump");				// Call pump anim animation for GBSurfer
		AudioSource.PlayClipAtPoint(tap, 
			transform.position);}    // Play audio file

	}                
	void OnTriggerEnter2D (Collider2D other) {
		// Matched by object name, so the ramp prefabs must keep their names; Unity appends (Clone)
		// to instantiated copies.
		if (other.gameObject.name == "GBRamps(Clone)") {
			rb2d.velocity = Vector2.zero;
			// Ramp lift is upForce minus 10, so 190 with the default 200.
			rb2d.AddForce (new Vector2 (0, upForce - 10));
			anim.SetTrigger ("TrickA");				// Call trickA animation for GBSurfer
			AudioSource.PlayClipAtPoint (trick,
				transform.position);
		} else if (other.gameObject.name == "GBRamps2(Clone)") {
			rb2d.velocity = Vector2.zero;
			rb2d.AddForce (new Vector2 (0, upForce - 10));
			anim.SetTrigger ("TrickB");				// Call trickB animation for GBSurfer
			AudioSource.PlayClipAtPoint (trick,
				transform.position);
		
		}
	}

	/// <summary>
	/// Any non-trigger collision kills; once isDead is set, taps are ignored.
	/// </summary>
	void OnCollisionEnter2D () {
		if (isDead) {
			return;
		}
		rb2d.velocity = Vector2.zero;
		rb2d.AddForce (Vector2.zero);							
		isDead = true;												// if hits anything ends game
		anim.SetTrigger ("Die");
		AudioSource.PlayClipAtPoint(die, 
			transform.position);
		GameControl.instance.SurferDied ();
	}

}
