using UnityEngine;

/// <summary>
/// Periodically rolls for an extra-life aid while the player has fewer than 4 lives.
/// </summary>
public class AidLifeDeploy : MonoBehaviour {

	// variables for this script only

	private float launchInterval; // used in invoke method
	public int actualPlayerLives; // check against lives in game data

	// object variables

	GameObject myGameObject;
	public GameObject theAidPrefab;

	// audio variables

	AudioSource myAudioSource;


	// Use this for initialization
	void Awake () {

		myGameObject = gameObject;
		myAudioSource= myGameObject.GetComponent<AudioSource>();

		// randomly picking a number between 20 and 24, for the Invoke repetiton

		launchInterval = Random.Range(20,25);

	}
	
	void Start()
	{
		// The repeat gap is picked once in Awake, 20 to 24 seconds, with a 10 second first delay.
		InvokeRepeating("LaunchLive",10.0f,launchInterval);
	}

	// Update is called once per frame
	void Update () {

		actualPlayerLives = GameData.playerLives;

		if (actualPlayerLives == 6)
		{
			// Cancelling stops the repeat; once this component runs again below six lives, the
			// repeat starts again with its first delay.
			CancelInvoke();
		}
		else if (!IsInvoking("LaunchLive"))
		{
			InvokeRepeating("LaunchLive",10.0f,launchInterval);
		}


	}

	void LaunchLive()
	{
		if (actualPlayerLives < 4)
		{

			// this generates a probability to see if an aid in the form of a life
			// should be created
			
			int myRandom = Random.Range(1,100);

			if (myRandom > 35)
			{

				GameData.extensionType = 0;

				// particle systems
				ParticleSystem myParticleS = myGameObject.GetComponentInChildren<ParticleSystem>();
				myParticleS.Play();

				// instantiate at script position Vector3
				Instantiate(theAidPrefab,myGameObject.transform.position,Quaternion.identity);
				myAudioSource.PlayDelayed(0.5f);
			}
		}

	}

}
