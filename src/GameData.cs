using UnityEngine;

/// <summary>
/// Static game state shared by all scripts and carried across scenes; Awake resets lives, score,
/// level and vaina settings.
/// </summary>
public class GameData : MonoBehaviour {

	// this is for game options call-up, follows player across screens
	public static int playerLivesStarted = 6;
	public static int MAX_SCORE_BRAND_NEW = 100;
	public static string DEFAULT_PLAYER_NAME = "RED";
	// speed
	public static float vainaStartSpeed = 20F;
	public static float vainaStartTimeSpace = 2F;
	public static float vainaTimeDecrement = 0.1f;
	public static float vainaSpeedIncrement = 1f;
	public static int vainaLevelCount = 10;

	public GameObject valretraLogoSolo, valretraLogo, aroLogo;

	// game dynamic properties
	public static int startScore, startLevel;
	public static int playerLives, playerScore, playerLevel;
	public static string playerName;
	public static bool isGameOver, isGameReadyToStart, isIntroOver;
	public static float vainaActualSpeed,  vainaActualTimer;
	public static int vainasLeftToDestroy,

	vainasMissed; // if high enough, take off lives

	// intro-specific

	public static bool introHasBeenViewed;
	
	// for exiting game feature
	
	public static bool isQuit;
	public static bool isThanksOver;
	public static bool isNewHighScore; // sets off gameobjects in HSS scene that are sleeping

	// start level configs for player aid objects
	public static int extensionType;
	public static bool isExtensionLaunched;

	// aid script triggers
	public static bool inLevelLiveLaunched;
	public static bool inLevelExtensionLaunched;
	public static bool hasPlayerActivatedExtension;

	// game levels
	public static bool isGamePaused;
	public static int whatStateLevel; // which level.. serves as map for all game updates which act off of level characteristics/speed/etc.

	// for editor public vars
	public int vainaLevelCountPubli;
	public int vainaLeftToDestroyPubli;
	public float vainaSpeedPubli;
	public float vainaTimerPubli;
	public int playLivePubli;
	public bool isGOver;


	// Use this for initialization
	void Awake () {
	

		// Any GameData instance that wakes resets these statics, so a second instance in a later
		// scene restarts the run.
		playerLives = playerLivesStarted;
		playerScore = startScore;
		playerLevel = startLevel;
		isGameOver = false;
		isGameReadyToStart = true;
		isIntroOver = false;

		vainaActualSpeed = vainaStartSpeed; // abs value
		vainaActualTimer = vainaStartTimeSpace; // abs value

		vainasMissed = 0;
		vainasLeftToDestroy = vainaLevelCount; // amount to go to complete level



	}


	// Update is called once per frame
	void Update () {

		// for editor
		vainaLevelCountPubli = vainaLevelCount;
		vainaLeftToDestroyPubli = vainasLeftToDestroy;
		vainaSpeedPubli = vainaActualSpeed;
		vainaTimerPubli = vainaActualTimer;
		playLivePubli = playerLives;
		isGOver = isGameOver;

	}
}
