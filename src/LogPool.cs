/*
 * Creates logPoolSize log objects once at (-5, -1) and then reuses them in turn. Every spawnRate
 * seconds, unless the game is over, it moves the current log to x 2 at a random height between
 * logMin and logMax and steps the index on, wrapping it to zero.
 */
using UnityEngine;

public class LogPool : MonoBehaviour {

	public int logPoolSize = 5;
	public GameObject logPrefab;
	public float spawnRate = 4f;
	public float logMin = -1f;
	public float logMax = 3.5f;

	private GameObject[] logs;
	private Vector2 objectPoolPosition = new Vector2 (-5f,-1f);
	private float spawnXPosition = 2f;
	private float timeSinceLastSpawned;
	private int currentLog;

	// Use this for initialization
	void Start () {

		logs = new GameObject[logPoolSize];

		for (int i = 0 ; i < logPoolSize; i++) {			// script instantiates after time
			logs [i] = (GameObject)Instantiate (logPrefab, objectPoolPosition, Quaternion.identity);
		}
	}

	// Update is called once per frame
	void Update () {
		timeSinceLastSpawned += Time.deltaTime;
		if (!GameControl.instance.gameOver && timeSinceLastSpawned >= spawnRate) {
			// Resetting to zero instead of subtracting drops any time beyond spawnRate.
			timeSinceLastSpawned = 0;
			float spawnYPosition = Random.Range (logMin, logMax);
			logs [currentLog].transform.position = new Vector2 (spawnXPosition, spawnYPosition);
			currentLog++;
			if (currentLog >= logPoolSize) {
				currentLog = 0;
			}
		}
	}
}
