/*
 * Spawns an intro formation of five ships once the main camera reaches the start-render point.
 * Start finds the camera, that target point and a point on the earth by tag, name and child index.
 * Update watches the camera and calls LaunchShips, which reads and decrements shipNumber. Each
 * call therefore places the next ship at a fixed offset from this object, aims it at the earth
 * point and lowers its audio.
 */
using UnityEngine;

public class IntroShipSpawner : MonoBehaviour {

	// componentes
	private Transform myTransform;

	// variables desde el inspector
	private GameObject myDestiny;
	private Transform myDestinyPoint;
	public Transform myCameraStartRender;
	public Transform myMainCameraPosition;
	public Transform  myMainCameraLocation;
	public GameObject shipProto;
	private int shipNumber;
	public float shipSpacer;
	// Use this for initialization
	void Start () {
		// Overrides any inspector value, and LaunchShips counts it down, so the formation is
		// placed only once.
		shipNumber = 5; // numero de naves a lanzar
		shipSpacer = 20f; // distancia entre naves
		// componentes
		myTransform = transform;
		myMainCameraLocation = GameObject.FindGameObjectWithTag("MainCamera").transform;
		myMainCameraPosition = GameObject.Find("CameraPositions").transform;
		myCameraStartRender = myMainCameraPosition.GetChild (2);
		myDestiny = GameObject.Find("earth");
		myDestinyPoint = myDestiny.transform.GetChild (1);
	}
	
	// Update is called once per frame
	void Update () {
		// comprueba si la camara ha alcanzado el lugar para lanzar
		// las naves
		if (myMainCameraLocation.position == myCameraStartRender.position) {
			// The loop index is unused: each LaunchShips call decrements shipNumber, so the switch
			// sees 5, 4, 3, 2, 1. On later frames the count is 0 and nothing launches.
			for (int i = shipNumber; i >= 1; i--) {
				LaunchShips ();
			}
		}

	}//-----    fin update
	void LaunchShips() {
		float shipVolume = 0f;
		Vector3 shipPosition = new Vector3 (0f, 0f, 0f);

		switch (shipNumber) {
		case 5:
			shipVolume = 1;
			shipPosition = new Vector3 (myTransform.position.x,
				myTransform.position.y,
				myTransform.position.z);
			break;
		case 4:
			shipVolume = 50;
			// With shipSpacer 20 this ship sits 6 units higher and 6 units further along z than
			// the spawner.
			shipPosition = new Vector3 (myTransform.position.x,
				myTransform.position.y + shipSpacer * 0.3f,
				myTransform.position.z + shipSpacer * 0.3f);
			break;
		case 3:
			shipVolume = 100;
			shipPosition = new Vector3 (myTransform.position.x,
				myTransform.position.y,
				myTransform.position.z + shipSpacer * 0.7f);
			break;
		case 2:
			shipVolume = 200;
			shipPosition = new Vector3 (myTransform.position.x,
				myTransform.position.y - shipSpacer * 0.4f,
				myTransform.position.z - shipSpacer * 0.4f);
			break;
		case 1:
			shipVolume = 75;
			shipPosition = new Vector3 (myTransform.position.x,
				myTransform.position.y - shipSpacer * 0.3f,
				myTransform.position.z - shipSpacer * 0.9f);
			break;
		default:
			break;
		}
		// instanciar las naves
		GameObject ship = Instantiate (shipProto, shipPosition, Quaternion.identity);
		ship.transform.LookAt (myDestinyPoint);

		// componentes
		AudioSource myAudioSource = ship.GetComponent<AudioSource> ();
		// Volume is the reciprocal, so case 4 gives 1/50 = 0.02 and case 5 keeps full volume 1.
		myAudioSource.volume = (1 / shipVolume);

		shipNumber -= 1;

	}//---   fin Launch

}//---------   fin clase IntroShipSpawner
