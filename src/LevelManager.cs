using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// When no pods are left to destroy, this raises the level, awards the bonus, raises the difficulty
/// and replaces the spawn plane.
/// </summary>
public class LevelManager : MonoBehaviour {
	// variables de componentes
	public GameObject theGameInfo;    // contenedor de playerData (score, lives, level)
	public GameObject theLevelLabel;   // prefab de anuncio de levl
	public GameObject theSpawnPlane;   // prefab del origen de las vainas
	public GameObject theLivesLocation; // ubicacion del prefab de lives
	public GameObject theLivePrefab;   // vida concreta
	public AudioSource myAudioSource;
	public GameObject thePlayer;
	public GameObject theCounter;
	// Use this for initialization
	void Awake () {
		theGameInfo = GameObject.Find ("GameInfo");
		theLivesLocation = GameObject.Find ("LivesLocation");
		// Reset runs in Awake so GameData holds start values before any Start in the scene reads
		// them.
		ResetGameStatus ();
	}//------   fin Awake
	void Start () {
		Instantiate (theSpawnPlane, new Vector3 (0f, 0f, 80), Quaternion.Euler (90, 0, 0));
	}//-----     fin Start

	// Update is called once per frame
	void Update () {
		// controlador de comienzo de un nuevo nivel
		if (CanCreateNewLevel ()) {
			// hay que añadir un nivel
			AddLevel ();
			// AddLevel has already incremented playerLevel, so the bonus uses the new level.
			// Clearing level 1 with no misses gives 2 * 150 = 300.
			AddLevelScore ();
			LevelDificultyIncrease ();
			CreateNewLevel ();
			// Extra life and extension launches are allowed again in the new level.
			GameData.inLevelLiveLaunched = false;
			GameData.inLevelExtensionLaunched = false;
		}
		if (GameData.isGameOver) {
		}
		if (Input.GetKeyUp (KeyCode.Escape)) {
		}
	} //--------   fin Update

	//----funciones generales del nivel-----------//
	void AddLevel() {
		// variables locales
		int data = GameData.playerLevel;
		data++;
		// componenetes
		Text myLevelText = theGameInfo.transform.GetChild(3).GetComponent<Text>();
		Text levelLabelText = theLevelLabel.transform.GetChild(0).GetComponent<Text>();
		Canvas levelLabelCanvas = theLevelLabel.GetComponent<Canvas> ();
		//prepara los textos y lo muestra
		levelLabelCanvas.enabled = true;
		myLevelText.text = "" + data;
		levelLabelText.text = "Level " + data;
		GameData.playerLevel = data;
		// instancia el texto del nivel
		Instantiate (theLevelLabel, new Vector3 (0f, 0f, 0f), Quaternion.identity);
		myAudioSource.Play ();
		for (int i = 0; i < 2000; i++) {
			// pequeña espera
		}
	} //-----------  fin AddLevel

	void LevelDificultyIncrease() {
		//metodo para incremetar estadisticas del juego
		// AUMENTAR LA VELOCIDAD DE LAS VAINAS
		float vainaData = GameData.vainaActualSpeed;
		vainaData += GameData.vainaSpeedIncrement;
		// The highest band is tested first: above 55 the speed is held at 55, above 40 it gains 0.1
		// more, above 35 0.3, above 30 0.4 and above 25 0.5, so 25.5 becomes 26.0. At or below 25,
		// only the increment applies.
		if (vainaData > 55) {
			vainaData = 55f;
		} else if (vainaData > 40) {
			vainaData += 0.1f;
		} else if (vainaData > 35) {
			vainaData += 0.3f;
		} else if (vainaData > 30) {
			vainaData += 0.4f;
		} else if (vainaData > 25 ) {
			vainaData += 0.5f;
		}
		GameData.vainaActualSpeed = vainaData;
		// DISMINUIR EL TIEMPO DE LANZAMIENTO DE LAS VAINAS
		// localiza los datos de tiempos
		float vainaTimeData = GameData.vainaActualTimer;
		vainaTimeData -= GameData.vainaTimeDecrement;
		// The spawn interval never drops below 0.3 seconds.
		if (vainaTimeData < 0.3f) {
			vainaTimeData = 0.3f;
		}
		GameData.vainaActualTimer = vainaTimeData;

		// INCREMENTAR EL NUMERO DE VAINAS A LANZAR
		// localiza el valor
		int numVainas = GameData.vainaLevelCount;
		// CanCreateNewLevel refilled vainasLeftToDestroy before this runs. The extra five pods
		// therefore count from the level after next: 10, 10, 15, 20.
		numVainas = numVainas + 5;
		GameData.vainaLevelCount = numVainas;
	}//--------   fin  LevelDificultyIncrease

	/// <summary>
	/// The old spawner tagged "origen" is removed first, and the new one gets the same pose as in
	/// Start.
	/// </summary>
	void CreateNewLevel() {
		// destruye el origen actual
		GameObject spawner = GameObject.FindGameObjectWithTag("origen");
		if (spawner != null) {
			// existe el objeto origen
			Destroy (spawner);
		}
		// instancia de nuevo un origen
		Instantiate (theSpawnPlane, new Vector3 (0f, 0f, 80f), Quaternion.Euler (90f, 0, 0));
	}//---   fin CreateNewLevel

	/// <summary>
	/// Returning true also refills the counter, so a second call in the same frame returns false.
	/// </summary>
	bool CanCreateNewLevel() {
		// control para actualizar el nivel actual y los datos del score
		int vainasPorDestruir = GameData.vainasLeftToDestroy;
		if (vainasPorDestruir == 0) {
			// reiniciar el numero de vainas por destruir
			GameData.vainasLeftToDestroy = GameData.vainaLevelCount;
			return true;
		}
		return false;
	} //-----   fin  CanCreateNewLevel

	void AddLevelScore() {
		// incrementar los puntos que otorga el nivel superado
		Text theScoreText = theGameInfo.transform.GetChild(4).GetComponent<Text>();
		int data = GameData.playerLevel;
		int vainasNoAlanzadas = GameData.vainasMissed;
		int totalVidas = GameData.playerLives;
		int levelBonus, livesBonus;
		// The bonus is level * 150 with no missed pods, otherwise level * 50. Six lives add triple
		// that on top, so level 3 with no misses gives 450 + 1350 = 1800.
		if (vainasNoAlanzadas == 0) {
			levelBonus = data * 150;
		} else {
			levelBonus = data * 50;
		}
		if (totalVidas == 6) {
			livesBonus = levelBonus * 3;
		} else {
			livesBonus = 0;
		}
		int score = GameData.playerScore;
		score = score + levelBonus + livesBonus;
		GameData.playerScore = score;
		theScoreText.text = "" + score;
	}//-------  fin AddLevelScore

	void ResetGameStatus() {
		// resetea todos los parametros del juego, por si se acaba la partida y se vuelve a intentar resetear a
		// los valores por defecto
		thePlayer.SetActive (true);
		theCounter.SetActive (true);
		GameData.playerLives = GameData.playerLivesStarted;
		GameData.playerScore = GameData.startScore;
		GameData.playerLevel = GameData.startLevel;
		GameData.vainaActualSpeed = GameData.vainaStartSpeed;
		GameData.vainaActualTimer = GameData.vainaStartTimeSpace;
		// The pod count always restarts at 10, whatever GameData's defaults hold.
		GameData.vainaLevelCount = 10;
		GameData.vainasLeftToDestroy = GameData.vainaLevelCount;
		GameData.isGameOver = false;
		GameData.isGamePaused = false;
		GameData.isNewHighScore = false;
		GameData.vainasMissed = 0;
	} //--------   fin   ResetGameStatus

}//------------     fin clase LevelManager
