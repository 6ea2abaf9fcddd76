/*
 * Drives one spawned pod: Start reads its tag to pick a flight path and an impact point at the
 * plane tagged destino, then each frame moves it along that path. A pod past z -8 is destroyed and
 * costs a life; one touching a grabber piece is destroyed for points set by its tag and
 * GameData.playerLevel. Both outcomes lower GameData.vainasLeftToDestroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class VainaPaths : MonoBehaviour {

	public Transform myTransform;
    public GameObject myGameObject;

	public GameObject myPlaneOrigin;
	public GameObject myPlaneEnd;

	public Transform myLivesLocation;
	public GameObject playerExploPrefab;
	public GameObject gameInfo;
	private Text playerScore;
	public GameObject explosionPref;

	public Collider mpoCollider;
	public Collider mpeCollider;
    public Collider myCollider;

	public float mySpeed;
    public AudioSource myAudioSource;

	/// <summary>
	/// Half the width and height of the origin plane, used by DestinationPointStraight to scale
	/// spawn coordinates onto the end plane.
	/// </summary>
	public float xOriginMax;
	public float yOriginMax;
    public Vector3 mySpawnPoint;
    public Vector3 myImpactPoint;

    public int myChosenPath;
    public int hitVainaScore;
	public bool isStraight;
	bool isCaught;

	public float sineModulator;

	// Use this for initialization
	void Start () {

		myTransform = transform;
		myGameObject = gameObject;
		mySpawnPoint = myTransform.position;

		myLivesLocation = GameObject.Find ("LivesLocation").transform;
		gameInfo = GameObject.FindGameObjectWithTag("gameInfo");
		playerScore = gameInfo.transform.GetChild(4).GetComponent<Text>();

		myAudioSource = GetComponent<AudioSource>();
		myAudioSource.enabled = true;

		myPlaneOrigin = GameObject.FindGameObjectWithTag("origen");
		myPlaneEnd = GameObject.FindGameObjectWithTag("destino");

		mpoCollider = myPlaneOrigin.GetComponent<Collider>();
		mpeCollider = myPlaneEnd.GetComponent<Collider>();
		xOriginMax = mpoCollider.bounds.size.x / 2f;
		yOriginMax = mpoCollider.bounds.size.y / 2f;

		// Speed is read once, so later changes to GameData.vainaActualSpeed reach only pods
		// spawned afterwards.
		mySpeed = GameData.vainaActualSpeed;

		sineModulator = 0.05f;


		// Only malo00 and malo01 set isStraight; every other tag, unknown ones included, keeps
		// false and aims at a random point.
		switch (myGameObject.tag)
		{
			case "malo00":
				myChosenPath = (int)Path.Straight;
				isStraight = true;
				break;
			case "malo01":
				myChosenPath = (int)Path.Line;
				isStraight = false;
				break;
			case "malo02":
				myChosenPath = (int)Path.Sine00;
				break;
			case "malo03":
				myChosenPath = (int)Path.Sine01;
				break;
			case "malo04":
				myChosenPath = (int)Path.Sine02;
				break;
			case "malo05":
				// The int overload of Random.Range excludes its upper bound, so this picks 0, 1, 2
				// or 3.
				myChosenPath = Random.Range(0, 4);
				break;
			default:
				myChosenPath = (int)Path.Straight;
				break;
		}

		if(isStraight)
		{
			myImpactPoint = DestinationPointStraight();
		}
		else
		{
			myImpactPoint = DestinationPointRandom();
		}
		


	}

	// Update is called once per frame
	void Update () {

		// Straight and Line move the same way and differ only in the impact point chosen in Start.
		switch (myChosenPath)
		{
			case (int)Path.Straight:
				PathLineStraight();
				break;
			case (int)Path.Line:
				PathLineStraight();
				break;
			case (int)Path.Sine00:
				PathSineYZ();
				break;
			case (int)Path.Sine01:
				PathSineXZ();
				break;
			case (int)Path.Sine02:
				PathSineXYZ();
				break;
			default:

				break;
		}

		if(myTransform.position.z < (-3.0f))
		{
			myAudioSource.enabled = true;
		}

		DestroyVainaOnDestino();
		
	}

	/// <summary>
	/// Maps the pod's world x and y linearly from the origin plane's half size to the end plane's
	/// size divided by 2.2. Example: origin half-width 5 and end width 22 give xMax 10, so a pod at
	/// x 2.5 aims at 2.5 * 10 / 5 = 5.
	/// </summary>
	Vector3 DestinationPointStraight()
	{
		
		float xMax = mpeCollider.bounds.size.x / 2.2f;
		float yMax = mpeCollider.bounds.size.y / 2.2f;
		float xRand = ((myTransform.position.x) * xMax) / xOriginMax;
		float yRand = ((myTransform.position.y) * yMax) / yOriginMax;
		Vector3 randDestiny = new Vector3(xRand, yRand, myPlaneEnd.transform.position.z);

		return randDestiny;
	}

	/// <summary>
	/// Draws each magnitude from 0 to its limit and flips its sign on a coin toss, giving a point
	/// in a box centred on world x 0, y 0 at the end plane's z.
	/// </summary>
	Vector3 DestinationPointRandom()
	{
		
		float xMax = mpeCollider.bounds.size.x / 2.2f;
		float yMax = mpeCollider.bounds.size.y / 2.2f;
		float xRand = Random.Range(0.0f, xMax);
		float yRand = Random.Range(0.0f, yMax);

		float signX = Random.Range(0.0f, 1.0f);
		float signY = Random.Range(0.0f, 1.0f);

		if (signX < 0.5f)
		{
			xRand = -xRand;
		}

		if (signY < 0.5f)
		{
			yRand = -yRand;
		}

		Vector3 randDestiny = new Vector3(xRand, yRand, myPlaneEnd.transform.position.z);

		return randDestiny;
	}

	void PathLineStraight()
	{
		myTransform.position = Vector3.MoveTowards (myTransform.position, myImpactPoint, (mySpeed * Time.deltaTime));
	}

	void PathLineRandom()
	{
		myTransform.position = Vector3.MoveTowards (myTransform.position, myImpactPoint, (mySpeed * Time.deltaTime));
	}

	/// <summary>
	/// Turns toward the impact point, steps forward by mySpeed * deltaTime, then adds a y offset of
	/// sineModulator * sin(z / 6π), not scaled by deltaTime. At z -9.42 that is 0.05 * sin(-0.5),
	/// about -0.024.
	/// </summary>
	void PathSineYZ()
	{
		Vector3 vectorToTarget = myImpactPoint - myTransform.position;
		myTransform.rotation = Quaternion.LookRotation(vectorToTarget);

		Vector3 currentPosition = myTransform.position;

		float y = sineModulator * Mathf.Sin(currentPosition.z/(3.0f*(2.0f*Mathf.PI)));


		Vector3 pathSine = new Vector3 (0f, y, 0f);

		myTransform.position = myTransform.position + (myTransform.forward * (mySpeed) * Time.deltaTime) + pathSine;
	}

	/// <summary>
	/// Same as PathSineYZ, with the offset applied to x.
	/// </summary>
	void PathSineXZ()
	{
		Vector3 vectorToTarget = myImpactPoint - myTransform.position;
		myTransform.rotation = Quaternion.LookRotation(vectorToTarget);

		Vector3 currentPosition = myTransform.position;

		//esta es la posicion x correcta
		float x = sineModulator * Mathf.Sin(currentPosition.z/(3.0f*(2.0f*Mathf.PI)));


		Vector3 pathSine = new Vector3 (x, 0f, 0f);

		myTransform.position = myTransform.position + (myTransform.forward * (mySpeed) * Time.deltaTime) + pathSine;
	}

	/// <summary>
	/// The cosine term moves x and the sine term moves y, so each frame's offset has length exactly
	/// sineModulator, turning with z over a period of 10π² units.
	/// </summary>
	void PathSineXYZ()
	{
		Vector3 vectorToTarget = myImpactPoint - myTransform.position;
		myTransform.rotation = Quaternion.LookRotation(vectorToTarget);

		Vector3 currentPosition = myTransform.position;


		float x = sineModulator * Mathf.Sin(currentPosition.z/(5.0f * Mathf.PI));
		float y = sineModulator * Mathf.Cos(currentPosition.z/(5.0f * Mathf.PI));


		Vector3 pathSine = new Vector3 (y, x, 0f);

		myTransform.position = myTransform.position + (myTransform.forward * (mySpeed) * Time.deltaTime) + pathSine;
	}

	/// <summary>
	/// Destroy takes effect at the end of the frame, so the life cut and both counters below still
	/// run; a missed pod counts in vainasLeftToDestroy and vainasMissed.
	/// </summary>
	void DestroyVainaOnDestino()
	{
		if (myTransform.position.z < -8.0f)
		{
			Destroy(myGameObject);
            CutLive();
			GameData.vainasLeftToDestroy--;
			GameData.vainasMissed++;
		}
	}

    void OnTriggerEnter(Collider other)
    {
		
		// Only the grabber and its three expansion pieces catch pods; other colliders are ignored.
		// Destroy waits for the frame's end, so a pod touching two of them counts only once.
		if(!isCaught && (other.transform.name == "grabber"|| other.transform.name == "expansionGrab1" || other.transform.name == "expansionGrab2" || other.transform.name == "expansionGrab3"))
			{
			isCaught = true;
			Vector3 vainaPosition = myTransform.position;
			//puntaje segun el tag de la vaina destruida
			hitVainaScore = ScoreAccordingToVaina(myGameObject);
			//destruyo la vaina
			Destroy (myGameObject);

			// Score goes into GameData and onto the Text taken from child 4 of gameInfo.
			GameData.playerScore += hitVainaScore;
			playerScore.text = string.Empty + GameData.playerScore;

			//explosion al ser destruida por grabber
			GameObject explosionInstance = Instantiate(explosionPref, vainaPosition , Quaternion.identity);
			Destroy(explosionInstance, 1.0f);

			GameData.vainasLeftToDestroy--;

		}




    }

    /// <summary>
    /// Lowers lives and resets the player first; while lives stay at 0 or above, the icon whose
    /// child index equals the new count is destroyed with a sound, so 3 lives to 2 removes child 2.
    /// Below zero, lives are held at 0.
    /// </summary>
    void CutLive()
    {
      
        //object to destroy for cutting a color in lives spaceships
        GameData.playerLives--;
        CutPlayerFromScreen();

        if(GameData.playerLives >= 0)
        {
            GameObject livesSpaceship = myLivesLocation.GetChild(GameData.playerLives).gameObject;
            AudioSource myGrenadeAudioSource = myLivesLocation.GetComponent<AudioSource>();

            myGrenadeAudioSource.Play();
            Destroy(livesSpaceship);
        }
        else
        {
            GameData.playerLives = 0;
        }

    }

    void CutPlayerFromScreen()
    {

        GameObject tmpPlayerExploPrefab = Instantiate(playerExploPrefab, new Vector3(0, 0, 0), Quaternion.identity);

        GameObject playerSpaceship = GameObject.Find("Player");

        if (playerSpaceship != null)
        {
            playerSpaceship.transform.position = new Vector3(0f, 0f, 0f);
        }

        Destroy(tmpPlayerExploPrefab, 1.0f);

    }

	
	/// <summary>
	/// Points are a base plus a bonus measured from the tag's starting level: malo02 at level 12
	/// gives 40 + 4 * 2 = 48, while below that level the bonus turns negative, so malo01 at level 3
	/// gives 16. Unknown tags give 10.
	/// </summary>
	int ScoreAccordingToVaina(GameObject vainaGo)
	{
		string vainaTag = vainaGo.tag;
		int puntualLevel = GameData.playerLevel;

		int puntualSum;

		switch (vainaTag)
		{
			case "malo00":
				puntualSum = 10 + puntualLevel;
				break;
			case "malo01":
				puntualSum = 20 + 2 * (puntualLevel - 5);
				break;
			case "malo02":
				puntualSum = 40 + 4 * (puntualLevel - 10);
				break;
			case "malo03":
				puntualSum = 50 + 5 * (puntualLevel - 15);
				break;
			case "malo04":
				puntualSum = 70 + 7 * (puntualLevel - 20);
				break;
			case "malo05":
				puntualSum = 100 + 10 * (puntualLevel - 25);
				break;
		default:
				puntualSum = 10;
				break;
		}
		return puntualSum;
	}

}
