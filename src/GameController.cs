using UnityEngine;
using System.Collections; // for permission to use coroutines, etc.
using System.Collections.Generic; // lists
using System.Linq; // min/max on intlists
using UnityEngine.SceneManagement;
using UnityEngine.UI;


/// <summary>
/// Handles cursor visibility, Escape pause in the play scene, game over when lives reach zero, and
/// the high score check.
/// </summary>
public class GameController : MonoBehaviour {

	// level and game state references

	public AudioClip pressSpacebar, pressMenuKey;
	public GameObject thePlayer, thePausedText;

	// other local variables
	bool pauseUnpause;
	List<int> highScorePoints = new List<int>();
	// to look into directory for HSS
	string KEY_SCORES = "score";
	int MAX_HIGH_SCORES = 10;

	// Use this for initialization
	void Start () {

		// hide the cursor on first scene
		Cursor.visible = false;
		pauseUnpause = false;
		thePausedText.SetActive(false);

	}
	
	// Update is called once per frame
	void Update () {

		// Scene names are matched as literal strings; renaming a scene breaks these checks.
		if (SceneManager.GetActiveScene().name == "SCN2_Menu")
		{
			Cursor.visible = true;

		} else {

			Cursor.visible = false;
		}

		if (SceneManager.GetActiveScene().name == "SCN3_Play")
		{
			if (pauseUnpause == false)
			{
				if (Input.GetKeyUp(KeyCode.Escape))
				{
					Time.timeScale = 0f;
					pauseUnpause = true;
					GameData.isGamePaused = true;
					thePausedText.SetActive(true);
				}
			} else if (pauseUnpause == true)
			{
				if (Input.GetKeyUp(KeyCode.Escape))
				{
					Time.timeScale = 1f;
					pauseUnpause = false;
					thePausedText.SetActive(false);
					GameData.isGamePaused = false;
				}

			}
		
			// Return and Space are read in the same frame as Escape, so these only act while
			// already paused.
			if(pauseUnpause == true && Input.GetKeyUp(KeyCode.Return))
			{

				QuitOnPause();
			}
			
			if(pauseUnpause == true && Input.GetKeyUp(KeyCode.Space))
			{
				thePausedText.SetActive(false);
				pauseUnpause = false;
				GameData.isGamePaused = false;
				
				Time.timeScale = 1f;
				
			}


		} // end in play mode pause knob


		// Runs every frame once lives hit zero, so GameOver and the score check repeat each frame.
		if (GameData.playerLives == 0)
		{
			GameData.isGameOver= true;
			if (SceneManager.GetActiveScene().name == "SCN3_Play")
			{
				GameOver();
			}
			
		}

		if (GameData.isGameOver)
		{
			NewHighScoreSet();
		}	

	} // end update

	void GameOver()
	{
		// delete plane if for some reason in scene,
		thePlayer = GameObject.Find("Player");
		if (thePlayer == null)
		{

			// do nothing
			
		} else {
			thePlayer.SetActive(false);
		}
	

		GameObject levelLabelGameO = GameObject.Find("LevelLabel");
		Text levelLabelText = levelLabelGameO.transform.GetChild(0).GetComponent<Text>();
		Text levelNumText = levelLabelGameO.transform.GetChild(1).GetComponent<Text>();
		Canvas levelCanvasO = levelLabelGameO.GetComponent<Canvas>();

		levelCanvasO.enabled = true;

		levelLabelText.text = "Game Over";
		levelNumText.enabled = true;


	}	
	
	void NewHighScoreSet()
	{
		// bring scores
		int lowestHS =LowestHighScoreSaved();

		// compare thisHS

		if (GameData.playerScore > lowestHS)
		{
			GameData.isNewHighScore = true;
		}

	}
	
	/// <summary>
	/// Returns the lowest of the ten saved scores, or MAX_SCORE_BRAND_NEW when slot "name9" is
	/// empty, meaning the table is not full.
	/// </summary>
	int LowestHighScoreSaved()
	{
		// highest scores 
		int lowestScore;
		if (PlayerPrefs.GetString("name9")!= string.Empty)
		{

			for (int i =0; i < MAX_HIGH_SCORES; i++)
			{
				// The list is never cleared, so repeated calls keep appending; Min is still the
				// table's lowest value.
				highScorePoints.Add(PlayerPrefs.GetInt(KEY_SCORES + i.ToString()));
	
			}
		
			lowestScore= highScorePoints.Min();
		} else { 
			lowestScore = GameData.MAX_SCORE_BRAND_NEW;



		}

		return lowestScore;
	}


	void QuitOnPause()
	{
		Debug.Log("quit on pause selected");
	}
}
