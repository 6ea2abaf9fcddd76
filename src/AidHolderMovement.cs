using UnityEngine;
using UnityEngine.UI; // for text

/// <summary>
/// A falling aid that picks its look and reward from GameData.extensionType and flies to a random
/// point near the player plane.
/// </summary>
public class AidHolderMovement : MonoBehaviour {

	// obj variables
	public GameObject myGameObject;
	public Transform mySpawnPoint;
	public Transform myTransform; // foward direction of spawn point
	public GameObject myCounterPrefab;
	public GameObject myPlayerGameO;
	public Collider myCollider;
	public Collider myPlayerCollider;
	public Material liveMaterial, ext1Material,
	ext2Material, ext3Material;
	public GameObject myPlaneEnd;
	public Vector3 myImpactPoint;
	public Text myText;
	public int myType, extensionTimer;
	public Renderer myRenderer;

	// audio variables
	AudioSource myAudioSource;

	// local script variables
	bool extensionActivated;


	// Use this for initialization
	void Start () {

		myGameObject = gameObject;
		myTransform = transform;
		myText= myGameObject.GetComponentInChildren<Text>();
		myRenderer= myGameObject.transform.GetChild(0).GetComponent<Renderer>();
		myRenderer.enabled= true;
		// Requires an object named "PlaneEnd" with an AudioSource, or the capture sound throws.
		myAudioSource= GameObject.Find("PlaneEnd").GetComponent<AudioSource>();


		// find my destination from where I am spawned... this avoids Destroy errors in
		// the editor when one stops the game


		myType = GameData.extensionType;
		Debug.Log("aid type : " + myType);

		myPlayerGameO = GameObject.FindGameObjectWithTag("Player"); // may not have been placed in spawn location immed
		mySpawnPoint = GameObject.FindGameObjectWithTag("AIDSpawner").transform; // different for ea aid type and subtype, hence tag
		// Every spawned aid is moved to the "AIDSpawner" tagged object, whatever position it was
		// instantiated at.
		myTransform.position = mySpawnPoint.position;

		// if there is nothing called 'destino' in the editor views,the aid will break the game option
		// one must name a prefab to be spawned 'destino' and place it at target impact point
		myPlaneEnd = GameObject.FindGameObjectWithTag("destino");
		myCollider = myGameObject.GetComponent<Collider>();

		// Without a "Player" tagged object, the "destino" collider is used instead; that object
		// must then exist or this throws.
		if (myPlayerGameO == null)
		{

			myPlayerCollider = myPlaneEnd.GetComponent<Collider>();
		}
		else
		{
			myPlayerCollider = myPlayerGameO.GetComponent<Collider>();
		}


		// The target is picked once at spawn; the aid keeps moving toward this fixed point every
		// frame.
		myImpactPoint = AidDestinationPoint();


		// Types 0 to 3 match the values written by the deploy scripts; any other value leaves the
		// default text and material.
		switch (myType)
		{
		case 0:

			Debug.Log("Add Live");
			myText.text = "LIFE";
			myRenderer.material = liveMaterial;

			break;

		case 1:
			Debug.Log("Small Extension");
			myText.text = "EX-1";
			myRenderer.material = ext1Material;

			break;

		case 2:

			Debug.Log("Medium Extension");
			myText.text = "EX-2";
			myRenderer.material = ext2Material;

			break;

		case 3:

			Debug.Log("Big Extension");
			myText.text = "EX-3";
			myRenderer.material = ext3Material;

			break;

		default:
			// do nothing

			break;


		}

	}
	
	// Update is called once per frame
	void Update () {

		// these aids are things a player must avoid but they maybe caught by
		// the expansion grabers instead of the main player avatar

		RotateForward();
		// to avoid tunnelling
		myTransform.position =  Vector3.MoveTowards(myTransform.position, myImpactPoint, 15f * Time.deltaTime);

		// in case of failure
		if (myTransform.position.z < -5f)
		{		
			// The target z is -10, so an aid not caught passes -5 and is removed before it
			// arrives.
			Destroy(myGameObject);
		}
	
	}

	void RotateForward()
	{
		myGameObject.transform.Rotate (Vector3.up * 80f * Time.deltaTime);

	}

	/// <summary>
	/// Picks x in plus or minus half the plane collider width divided by 2.2, and y at 1.5 times
	/// the plane height; e.g. width 22 gives x within -10 to 10.
	/// </summary>
	Vector3 AidDestinationPoint()
	{
		// determine direciton...

		// find an X coord between editor set collider of main avatar on left or right
		float myXBranePoint = myPlaneEnd.GetComponent<Collider>().bounds.size.x / 2.2f;
		float xCoord = Random.Range(0f,myXBranePoint); // +/- crossing line

		// determine if the item will be on left or right of &center brane (plane)
		float myColChance = Random.Range(0f,1f); // clear, 0.5.. 50%>chance to switch lines
		// place items in player's target area, and maintain +/- y value
		float myYBranePoint = myPlaneEnd.GetComponent<Collider>().bounds.size.y / 2.0f; // px offset looks best
		if (myColChance <0.5f)
		{
			xCoord = -xCoord;
		}
		// determine y point...
		Vector3 impactCoord = new Vector3 (xCoord, (myYBranePoint * 3), -10);

		return impactCoord;

	} // end compute impact point

	void OnTriggerEnter(Collider other)
	{
		int myPlayerScore = GameData.playerScore;


		// Only the main grabber and the three expansion grabbers collect aids, matched by exact
		// object name.
		if (other.transform.name == "grabber" || other.transform.name =="expansionGrab1" ||
		    other.transform.name == "expansionGrab2" || other.transform.name =="expansionGrab3" )
		{

			Debug.Log("AID captured");


			// particle systems
			ParticleSystem myPlayerParticleS = myPlayerGameO.GetComponentInChildren<ParticleSystem>();
			myPlayerParticleS.Play();

			// launch extension
			switch (myType)
			{
			case 0:

				Debug.Log("Add Live");
				myAudioSource.Play();
				AddPlayerLife();
				// The score is added to a local copy and written back after the switch; types 0
				// and 1 give 15, 2 gives 25, 3 gives 35.
				myPlayerScore += 15;

				break;

			case 1:
				Debug.Log("Small Extension");
				ActivateExtensionOne();
				myAudioSource.Play();
				myPlayerScore += 15;

				break;

			case 2:

				Debug.Log("Medium Extension");
				ActivateExtensionTwo();
				myAudioSource.Play();
				myPlayerScore += 25;

				break;

			case 3:

				Debug.Log("Big Extension");
				ActivateExtensionThree();
				myAudioSource.Play();
				myPlayerScore += 35;

				break;

			default:
				// do nothing

				break;
			
			
			}

			GameData.playerScore = myPlayerScore;

			Destroy(myGameObject);

		}

	} // end OnTrigger

		/// <summary>
		/// Needs an object named "LivesLocation" with a LiveManager component.
		/// </summary>
		void AddPlayerLife()
		{
			// for the Extension script running in the editor
			GameObject myLivesGameOb = GameObject.Find("LivesLocation");


			LiveManager myLifeManager = myLivesGameOb.GetComponent < LiveManager >();
			myLifeManager.AddLiveToPlayer();

			// let the level director activate only one aid
			GameData.inLevelLiveLaunched = true;

		}

	void ActivateExtensionOne ()
	{
		extensionActivated = GameData.hasPlayerActivatedExtension;

		// turn off grabber
		GameObject myPlayerGameO = GameObject.FindGameObjectWithTag("Player");
		// Relies on the Player child order: child 1 holds the grabber collider, children 2 to 4
		// the three extensions, child 6 the counter spawn spot.
		Collider myPlayerColliders = myPlayerGameO.transform.GetChild(1).GetComponent<Collider>();

		myPlayerColliders.enabled = false;
		myPlayerGameO.transform.GetChild(2).gameObject.SetActive(true);

		extensionTimer = 20;


		GameObject myMainExtensionGO = myPlayerGameO.transform.GetChild(6).gameObject;

		// spawn and pass the time through prefab to a game controller

		GameObject myCounter = Instantiate(myCounterPrefab, myMainExtensionGO.transform.position, Quaternion.identity);
		extensionActivated = true;

		GameData.hasPlayerActivatedExtension = extensionActivated;
		

		// The duration goes to the counter spawned above, before its first tick.
		CountdnTmer myCountdownScript = myCounter.GetComponent<CountdnTmer>();

		// pass time
		myCountdownScript.myDuration = extensionTimer;

	} // end activate extension 1


	void ActivateExtensionTwo()
	{


		extensionActivated = GameData.hasPlayerActivatedExtension;

		// turn off grabber
		GameObject myPlayerGameO = GameObject.FindGameObjectWithTag("Player");
		Collider myPlayerColliders = myPlayerGameO.transform.GetChild(1).GetComponent<Collider>();
		
		myPlayerColliders.enabled = false;
		myPlayerGameO.transform.GetChild(3).gameObject.SetActive(true);

		extensionTimer = 20;

		GameObject myMainExtensionGO = myPlayerGameO.transform.GetChild(6).gameObject;
		
		// spawn and pass the time through prefab to a game controller

		GameObject myCounter = Instantiate(myCounterPrefab, myMainExtensionGO.transform.position, Quaternion.identity);
		extensionActivated = true;
		
		GameData.hasPlayerActivatedExtension = extensionActivated;
		
		
		CountdnTmer myCountdownScript = myCounter.GetComponent<CountdnTmer>();
		
		// pass time
		myCountdownScript.myDuration = extensionTimer;

 
	} // end activate extension 2



	void ActivateExtensionThree()
	{
		// turn off grabber
		extensionActivated = GameData.hasPlayerActivatedExtension;

		GameObject myPlayerGameO = GameObject.FindGameObjectWithTag("Player");
		Collider myPlayerColliders = myPlayerGameO.transform.GetChild(1).GetComponent<Collider>();
		
		myPlayerColliders.enabled = false;
		myPlayerGameO.transform.GetChild(4).gameObject.SetActive(true);
		
		extensionTimer = 20;
		
		GameObject myMainExtensionGO = myPlayerGameO.transform.GetChild(6).gameObject;
		
		// spawn and pass the time through prefab to a game controller

		GameObject myCounter = Instantiate(myCounterPrefab, myMainExtensionGO.transform.position, Quaternion.identity);
		extensionActivated = true;
		
		GameData.hasPlayerActivatedExtension = extensionActivated;
		
		
		CountdnTmer myCountdownScript = myCounter.GetComponent<CountdnTmer>();
		
		// pass time
		myCountdownScript.myDuration = extensionTimer;

	}//end activate extension 3
}
