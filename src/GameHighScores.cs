using UnityEngine;


/// <summary>
/// Holds a canvas field but shows nothing yet.
/// </summary>
public class GameHighScores : MonoBehaviour {
	private	Canvas myCanvas;
	


	// Use this for initialization
	void Start () {



	}
	
	// Update is called once per frame
	void Update () {

	}

	void DisplayHighScores()
	{
	}


}
