/*
 * Creates rampPoolSize ramps up front and recycles them instead of making new ones. Every
 * spawnRate seconds while the game is not over, it places the current ramp at x 2.5 at a random
 * height between rampMin and rampMax, then moves to the next one.
 */
using UnityEngine;

public class RampPool : MonoBehaviour {

	public int rampPoolSize = 5;
	public GameObject rampPrefab;
	public float spawnRate = 4f;
	public float rampMin = -1f;
	public float rampMax = 3.5f;

	private GameObject[] ramps;
	private Vector2 objectPoolPosition = new Vector2 (-5f,-1f);
	private float spawnXPosition = 2.5f;
	private float timeSinceLastSpawned;
	private int currentRamp;

	// Use this for initialization
	void Start () {

		ramps = new GameObject[rampPoolSize];

		// Every ramp starts at (-5, -1), away from the spawn point at x 2.5.
		for (int i = 0 ; i < rampPoolSize ; i++) {			// script instantiates after time
			ramps [i] = (GameObject)Instantiate (rampPrefab, objectPoolPosition, Quaternion.identity);
		}
	}

	// Update is called once per frame
	void Update () {
		timeSinceLastSpawned += Time.deltaTime;
		if (!GameControl.instance.gameOver && timeSinceLastSpawned >= spawnRate) {
			timeSinceLastSpawned = 0;
			float spawnYPosition = Random.Range (rampMin, rampMax);
			ramps [currentRamp].transform.position = new Vector2 (spawnXPosition, spawnYPosition);
			currentRamp++;
			if (currentRamp >= rampPoolSize) {
				currentRamp = 0;
			}
		}
	}
}
