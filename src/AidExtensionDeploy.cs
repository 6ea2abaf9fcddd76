using UnityEngine;

/// <summary>
/// Periodically rolls for a grabber extension aid and spawns it at this object's position; only
/// fires once the player level is above 4.
/// </summary>
public class AidExtensionDeploy : MonoBehaviour {

	// variables for this script only

	private float launchInterval; // see below

	// object variables

	GameObject myGameObject;
	public GameObject theAidPrefab;

	// audio variables

	AudioSource myAudioSource;


	// Use this for initialization
	void Awake () {

		myGameObject = gameObject;
		myAudioSource= myGameObject.GetComponent<AudioSource>();

		// randomly picking a number between 25 and 29, for the Invoke repetiton

		launchInterval = Random.Range(25,30);

	}
	
	void Start()
	{
		// The interval is fixed at Awake, so every repeat uses the same 25 to 29 second gap; the
		// first call comes 10 seconds after Start.
		InvokeRepeating("LaunchExtension",10.0f,launchInterval);
	}

	// Update is called once per frame
	void Update () {

	}

	void LaunchExtension()
	{
		// this generates a probability to see if an aid in the form of an extension
		// should be created

		int myLevelHasBeenReached = GameData.playerLevel;

		// Integer Random.Range excludes the max, so this yields 1 to 99; values 36 to 99 pass,
		// about 65% of the rolls.
		int myRandom = Random.Range(1,100);

		if (myRandom > 35 && myLevelHasBeenReached > 4)
		{
			ExtensionToBeLaunched();
		}

	}

	void ExtensionToBeLaunched()
	{
		// this selects the extension type

		int myPlayerLevel = GameData.playerLevel;

		int myType;

		// Level bands: 5-9 give type 1, 10-15 type 2, 16-19 type 3, 20 and up a random type 1 to 3
		// (int Range excludes 4).
		if (myPlayerLevel > 4 && myPlayerLevel < 10)
		{
			myType = 1;
			GameData.extensionType = myType;
			LaunchAidHolder();
			myAudioSource.PlayDelayed(0.5f);

		}

		if (myPlayerLevel > 9 && myPlayerLevel < 16)
		{
			myType = 2;
			GameData.extensionType = myType;
			LaunchAidHolder();
			myAudioSource.PlayDelayed(0.5f);
		}

		if (myPlayerLevel > 15 && myPlayerLevel < 20)
		{
			myType = 3;
			GameData.extensionType = myType;
			LaunchAidHolder();
			myAudioSource.PlayDelayed(0.5f);
		}

		if (myPlayerLevel > 19)
		{
			myType = Random.Range(1,4);
			GameData.extensionType = myType;
			LaunchAidHolder();
			myAudioSource.PlayDelayed(0.5f);
		}

	}

	/// <summary>
	/// GameData.extensionType must already be set here, because the spawned holder reads it in its
	/// own Start.
	/// </summary>
	void LaunchAidHolder()
	{
		// particle systems
		ParticleSystem myParticleS = myGameObject.GetComponentInChildren<ParticleSystem>();
		myParticleS.Play();
		// instantiate at script position Vector3
		Instantiate(theAidPrefab,myGameObject.transform.position,Quaternion.identity);
	}
}
