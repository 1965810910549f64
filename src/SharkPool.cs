/*
 * Creates sharkPoolSize sharks once, parked off screen, and reuses them in turn. Unless the game
 * is over, every spawnRate seconds it moves the current shark to x 2.5 at a random height between
 * sharkMin and sharkMax and advances the index, wrapping it to zero.
 */
using UnityEngine;

public class SharkPool : MonoBehaviour {

	public int sharkPoolSize = 5;
	public GameObject sharkPrefab;
	public float spawnRate = 4f;
	public float sharkMin = -1f;
	public float sharkMax = 3.5f;

	private GameObject[] sharks;
	private Vector2 objectPoolPosition = new Vector2 (-5f,-1f);
	private float spawnXPosition = 2.5f;
	private float timeSinceLastSpawned;
	private int currentShark;

	// Use this for initialization
	void Start () {

		sharks = new GameObject[sharkPoolSize];

		for (int i = 0 ; i < sharkPoolSize; i++) {			// script instantiates after time
			sharks [i] = (GameObject)Instantiate (sharkPrefab, objectPoolPosition, Quaternion.identity);
		}
	}

	// Update is called once per frame
	void Update () {
		timeSinceLastSpawned += Time.deltaTime;
		// Reads GameControl.instance each frame, so a GameControl must exist in the scene.
		if (!GameControl.instance.gameOver && timeSinceLastSpawned >= spawnRate) {
			timeSinceLastSpawned = 0;
			float spawnYPosition = Random.Range (sharkMin, sharkMax);
			sharks [currentShark].transform.position = new Vector2 (spawnXPosition, spawnYPosition);
			currentShark++;
			if (currentShark >= sharkPoolSize) {
				currentShark = 0;
			}
		}
	}
}
