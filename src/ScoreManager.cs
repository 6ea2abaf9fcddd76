/*
 * Score entry behaviour built on ShowHighScores: Awake copies the player's score and level from
 * GameData, takes the score Text from child 1 of Display and focuses the player input field; each
 * frame in SCN7_SavePlayer it writes that score and logs typed characters.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ScoreManager : ShowHighScores {

	public int playerScore;
	public string playerName;

	public int playerLevel;

	public GameObject myDisplay;
	public Text myTextScore;

	public InputField myInputField;


	void Awake () {
		playerScore = GameData.playerScore;
		playerLevel = GameData.playerLevel;

		myDisplay = GameObject.Find("Display");

		myTextScore = myDisplay.transform.GetChild(1).GetComponent<Text>();

		myInputField = GameObject.Find("InputFieldPlayer").GetComponent<InputField>();
		myInputField.Select();
		myInputField.ActivateInputField();

	}

	void Start() {

	}

	void Update () {
		if(SceneManager.GetActiveScene().name == "SCN5_Scores")
		{
		}
		if(SceneManager.GetActiveScene().name == "SCN7_SavePlayer")
		{
			myTextScore.text = playerScore.ToString();
			GetPlayerName();
		}

	}

	void SavePlayerScore(string pName)
	{
		Debug.Log("player name : " + pName);
	}

	public void GetPlayerName()
	{
		// Input.inputString holds only the characters typed during this frame, so it is usually
		// empty.
		string inputString = Input.inputString;
		Debug.Log(inputString);
	}

	void LoadHighScores()
	{

	}

	void SortHighScores()
	{

	}

}
