/*
 * Creates a ring of ramp2PoolSize ramps once, parked at (-5, -1), and recycles them. Unless the
 * game is over, every spawnRate seconds it moves the current ramp to x 2.5 at a random height
 * between ramp2Min and ramp2Max and moves the index on.
 */
using UnityEngine;

public class Ramp2Pool : MonoBehaviour {

	public int ramp2PoolSize = 5;
	public GameObject ramp2Prefab;
	public float spawnRate = 4f;
	public float ramp2Min = -1f;
	public float ramp2Max = 3.5f;

	private GameObject[] ramps2;
	private Vector2 objectPoolPosition = new Vector2 (-5f,-1f);
	private float spawnXPosition = 2.5f;
	private float timeSinceLastSpawned;
	private int currentRamp2;

	// Use this for initialization
	void Start () {

		ramps2 = new GameObject[ramp2PoolSize];

		for (int i = 0 ; i < ramp2PoolSize ; i++) {			// script instantiates after time
			ramps2 [i] = (GameObject)Instantiate (ramp2Prefab, objectPoolPosition, Quaternion.identity);
		}
	}

	// Update is called once per frame
	void Update () {
		timeSinceLastSpawned += Time.deltaTime;
		if (!GameControl.instance.gameOver && timeSinceLastSpawned >= spawnRate) {
			timeSinceLastSpawned = 0;
			float spawnYPosition = Random.Range (ramp2Min, ramp2Max);
			ramps2 [currentRamp2].transform.position = new Vector2 (spawnXPosition, spawnYPosition);
			currentRamp2++;
			// With size 5 the index runs from 0 to 4, so a ramp comes back after five spawns, 20
			// seconds at the default rate.
			if (currentRamp2 >= ramp2PoolSize) {
				currentRamp2 = 0;
			}
		}
	}
}
