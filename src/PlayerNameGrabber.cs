using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Keeps a top-ten table in PlayerPrefs under keys name0..9, score0..9 and level0..9, plus scratch
/// lists used for insertion.
/// </summary>
public class PlayerNameGrabber : MonoBehaviour {

	// componentes
	public GameObject myGameObject;
	public InputField myInputField;
	private string myHighScoreLevel;
	private Text myHighScoreText;
	private Text myMessage;

	// nombre del jugador actual
	public static string myName;

	// booleano para comprobar donde insertar datos
	public bool isInserted;
	private int MAX_HIGH_SCORES = 10;
	// strings for saving
	private string KEY_NAMES = "name";
	private string KEY_SCORES = "score";
	private string KEY_LEVELS = "level";

	// Listas para proteger los datos del score
	private List<string> highScoreNames = new List<string>();
	private List<int> highScorePoints = new List<int>();
	private List<int> highScoreLevels = new List<int> ();

	// almacena temporalmente el score actual
	private List<string> tempNames = new List<string>();
	private List<int> tempScores = new List<int>();
	private List<int> tempLevels = new List<int> ();

	void Awake () {
		// Display's children 1, 3 and 4 hold the score text, the name field and the message.
		myGameObject = GameObject.Find ("Display");
		myHighScoreText = myGameObject.transform.GetChild (1).GetComponent < Text > ();
		myInputField = myGameObject.transform.GetChild (3).GetComponent<InputField> ();
		myMessage = myGameObject.transform.GetChild (4).GetComponent<Text> ();
	}// ----- fin Awake

	// Use this for initialization
	void Start () {
		// The table counts as missing when key name9 reads empty.
		if (!CheckExistHighScoreFile ()) {
			// crea el archivo scores
			SetDefaultHighScores ();
		}
		// Fills both the stored and temp lists. SavePlayer indexes all ten, so this must run
		// first.
		GetHighScores();
		ShowScores ();
	}//--------- fin Start

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyUp (KeyCode.Space) ) {
			Debug.Log ("data saved");
			SavePlayer ();
			SaveHighScores ();
		}
	}//----------  fin Update

	//--------------metodos de interface--------------------//
	public void GetHeroName(string playerName) {
		// pasa el nombre que toco desde el imputfield hacia el campo de texto de la puntuación alta
		myName = playerName.ToUpper ();
		Debug.Log ("player name is " + myName);

		// The name is only locked in when Return was pressed in the same frame as the callback.
		if (Input.GetKeyDown (KeyCode.Return)) {
			// otorga al campo del imput field lo que tiene guardado la variable myName
			myInputField.text = myName;
			//prepara el imput field para desaparecer
			myInputField.enabled = false;
			myInputField.image.enabled = false;
			myMessage.text = "PLAYER SAVED!";
		}

	}//---------  fin GetHeroName

	// -----------metodos del script-------------//
	void ShowScores() {
		string levelText = string.Empty;
		int score = GameData.playerScore;
		int level = GameData.playerLevel;
		// Shows, for example, "1800    L3".
		levelText = levelText + score + "    L" + level;
		myHighScoreText.text = levelText;
	}//---------  fin ShowScores

	void SavePlayer() {
		// metodo para Extraer los valores del PlayerData
		int tNewScore = GameData.playerScore;
		int tNewLevel = GameData.playerLevel;
		isInserted = false;
		// Before insertion, each slot keeps its old entry unless the new score is strictly
		// greater; a tie ranks below. After insertion, each slot takes the previous old entry. Old
		// 900, 500, 100 and a new 600 give 900, 600, 500, and the old tenth drops off.
		for (int i = 0; i < MAX_HIGH_SCORES; i++) {
			bool levResInsert = isInserted;
			if (!levResInsert) {
					if (tNewScore > highScorePoints [i]) {
						isInserted = true;
						tempNames [i] = myName;
						tempScores [i] = tNewScore;
						tempLevels [i] = tNewLevel;
					} else {
						tempNames [i] = highScoreNames [i];
						tempScores [i] = highScorePoints [i];
						tempLevels [i] = highScoreLevels [i];
					}
			}	else if (levResInsert) {
					tempNames [i] = highScoreNames [i-1];
					tempScores [i] = highScorePoints [i-1];
					tempLevels [i] = highScoreLevels [i-1];
			}
			Debug.Log ("temp" + i + " : " + tempNames [i] + ":" + tempScores [i] + ":" + tempLevels[i] + "\n");
		}
	}//--------    fin SavePlayer

	/// <summary>
	/// All ten slots are written back, including unchanged ones.
	/// </summary>
	void SaveHighScores() {
		for (int i = 0; i < MAX_HIGH_SCORES; i++) {
			PlayerPrefs.SetString (KEY_NAMES + i, tempNames [i]);
			PlayerPrefs.SetInt (KEY_SCORES + i, tempScores [i]);
			PlayerPrefs.SetInt (KEY_LEVELS + i, tempLevels [i]);
		}
	}//------------- Fin Save

	void GetHighScores() {
		// obtenemos los 10 records uno detras de otro de PP
		for (int i = 0; i < MAX_HIGH_SCORES; i++) {
			string name = PlayerPrefs.GetString (KEY_NAMES + i);
			int pts = PlayerPrefs.GetInt (KEY_SCORES + i);
			int levs = PlayerPrefs.GetInt (KEY_LEVELS + i);
			highScoreNames.Add (name);
			tempNames.Add (name);
			highScorePoints.Add (pts);
			tempScores.Add (pts);
			highScoreLevels.Add (levs);
			tempLevels.Add (levs);
		}
	}//--------  fin GetHighScores
	bool CheckExistHighScoreFile() {
		// comprueba que el archivo de records ya existe o no
		if (PlayerPrefs.GetString ("name9") != string.Empty) {
			return true;
		}
		return false;
	}//------    fin CheckExistHighScoreFile

	void SetDefaultHighScores() {
		// establece los valores iniciales del score a todo 0 o a N/A
		for (int i = 0; i < MAX_HIGH_SCORES; i++) {
			PlayerPrefs.SetString (KEY_NAMES+i, GameData.DEFAULT_PLAYER_NAME);
			PlayerPrefs.SetInt (KEY_SCORES + i, GameData.MAX_SCORE_BRAND_NEW);
			// New tables start every slot at level 2 with MAX_SCORE_BRAND_NEW points.
			PlayerPrefs.SetInt (KEY_LEVELS + i, 2);
		}
	}//------    fin SetDefaultHighScores
}//------  fin PlayerNameGrabber
