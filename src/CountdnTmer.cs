/*
 * Shows an extension's countdown beside the mouse cursor: once a second it lowers myDuration and
 * prints it on a child Text, and at zero it removes itself, clears
 * GameData.hasPlayerActivatedExtension and hands the player back its grabber.
 */
using UnityEngine;
using UnityEngine.UI;

public class CountdnTmer : MonoBehaviour {


	// variables

	// objects
	
	public GameObject myGameObject;
	public Transform playerTransform;
	public Text myCounterText;
	public AudioSource myAudioSource;
	/// <summary>
	/// Seconds left, set by the spawner right after Instantiate and so before Start's first tick;
	/// that tick runs at once, so 20 shows 19 first and reaches zero about 19 seconds later.
	/// </summary>
	public int myDuration;
	private Collider grabberCollider;

	void Awake()
	{

		playerTransform = GameObject.FindGameObjectWithTag("Player").transform;
		myGameObject = gameObject;
		myCounterText = myGameObject.transform.GetChild(0).GetChild(0).GetComponent<Text>();
		myAudioSource = myGameObject.GetComponent<AudioSource>();

	}

	void Start () {

		InvokeRepeating("CountDownTimer",0.0f,1.0f);


	}
	
	// Update is called once per frame
	void Update () {

		if (myDuration == 0)
		{
			// Destroy takes effect at frame end, so the rest of this Update still runs; the checks
			// below turn off whichever extension child (2, 3 or 4) is active and re-enable the
			// grabber collider on child 1.
			Destroy(myGameObject);
			GameData.hasPlayerActivatedExtension = false;

			if (playerTransform.GetChild(2).gameObject.activeSelf)
			{
				playerTransform.transform.GetChild(2).gameObject.SetActive(false);

				grabberCollider =	playerTransform.transform.GetChild(1).GetComponent<Collider>();
				grabberCollider.enabled = true;
			}


			if (playerTransform.GetChild(3).gameObject.activeSelf)
			{
				playerTransform.transform.GetChild(3).gameObject.SetActive(false);
				
				grabberCollider =	playerTransform.transform.GetChild(1).GetComponent<Collider>();
				grabberCollider.enabled = true;
			}

			if (playerTransform.GetChild(4).gameObject.activeSelf)
			{
				playerTransform.transform.GetChild(4).gameObject.SetActive(false);
				
				grabberCollider =	playerTransform.transform.GetChild(1).GetComponent<Collider>();
				grabberCollider.enabled = true;
			}

		}

		if (GameData.isGameOver)
		{
			myGameObject.SetActive(false);
		}

		GameObject myCamera = GameObject.FindGameObjectWithTag("MainCamera");
		Camera myCameraObject = myCamera.GetComponent<Camera>();
		
		Vector2 rPosition = Input.mousePosition;


		// there is no collision on mouse cursor at present...
		float mX = rPosition.x; // grabs mouse cursor screen coord!
		float mY = rPosition.y;
		// Keeps the cursor 90 pixels in from each screen edge, so an x of 5 becomes 90; the
		// clamped point is then placed 7 units in front of the camera.
		float margin = 90;
		float maxY = Screen.height - margin;
		float maxX = Screen.width - margin; // based on resizable screen and game scene

		if (mX < margin)
		{
			mX = margin;
		}
		
		if (mX > maxX)
		{
			mX = maxX;
		}

		if (mY < margin)
		{
			mY = margin;
		}

		if (mY > maxY)
		{
			mY = maxY;
		}



		Vector3 rCoord = myCameraObject.ScreenToWorldPoint(new Vector3 (mX, mY, 7f));
		
		myGameObject.transform.position = rCoord;
	}

	void CountDownTimer()
	{
		myDuration--;
		myCounterText.text = string.Empty + myDuration.ToString();
	}
}
