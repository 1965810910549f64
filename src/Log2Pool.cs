/*
 * Creates a fixed ring of log objects once, parked off screen, and reuses them. While the game
 * runs, every spawnRate seconds it moves the next log to x 2 at a random height between log2Min
 * and log2Max, then advances the index, wrapping it to zero.
 */
using UnityEngine;

public class Log2Pool : MonoBehaviour {

	public int log2PoolSize = 5;
	public GameObject log2Prefab;
	public float spawnRate = 4f;
	public float log2Min = -1f;
	public float log2Max = 3.5f;

	private GameObject[] logs2;
	private Vector2 objectPoolPosition = new Vector2 (-5f,-1f);
	private float spawnXPosition = 2f;
	private float timeSinceLastSpawned;
	private int currentLog2;

	// Use this for initialization
	void Start () {

		logs2 = new GameObject[log2PoolSize];

		for (int i = 0 ; i < log2PoolSize ; i++) {			// script instantiates after time
			logs2 [i] = (GameObject)Instantiate (log2Prefab, objectPoolPosition, Quaternion.identity);
		}
	}

	// Update is called once per frame
	void Update () {
		timeSinceLastSpawned += Time.deltaTime;
		// The timer keeps growing after game over, but once gameOver is set no spawn happens.
		if (!GameControl.instance.gameOver && timeSinceLastSpawned >= spawnRate) {
			timeSinceLastSpawned = 0;
			float spawnYPosition = Random.Range (log2Min, log2Max);
			logs2 [currentLog2].transform.position = new Vector2 (spawnXPosition, spawnYPosition);
			currentLog2++;
			if (currentLog2 >= log2PoolSize) {
				currentLog2 = 0;
			}
		}
	}
}
