using UnityEngine;
using UnityEngine.UI;

public class Score : MonoBehaviour {

	private static int score = 0;
	public static int highScore = 0;

	public static void AddPoint()
	{
		++score;
		if (score > highScore)
		{
			highScore = score;
		}
	}
	// Use this for initialization
	void Start ()
	{
		// Only score resets on scene load; the static high score carries over.
		score = 0;
	}

	//Update is called once per frame
	void Update () 
	{
		GetComponent<Text>().text =
		"Score: " + score + "\nHigh Score: " + highScore;
	}	
}
