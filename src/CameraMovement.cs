using UnityEngine;
using System.Collections;
using System.Collections.Generic; // for list

/// <summary>
/// Plays the intro camera tour through the children of "CameraPositions", then shows the logo and
/// space key sign.
/// </summary>
public class CameraMovement : MonoBehaviour {


	public Transform myTransform, cameraTransforms;

	public GameObject myPositions; // children objects being empty game obj

	// single interface for supervision in editor
	public List<Transform> myTransformPositions;
	public AudioClip pressSpacebar;

	// camera controls
	bool isCameraMoving; // autopilot lerp function
	GameObject myDestinyGO;

	// game name emerging
	public GameObject myGameLogo;
	public GameObject mySpaceKeySign;
	// before the game starts, sign space bar to continue

	// local constants only for this script
	const int TIME_COUNTDOWN = 4;

		// audio variables
	AudioSource soundTrackBase;


	// static variables for other scripts
	public static bool canLaunchVainas;
	public static bool canSeeLogo;

	// Use this for initialization
	void Start () {
	
		// quick access to the script's game object transform

		myTransform = transform;
		isCameraMoving = false;
		canSeeLogo = false;

		// local positioning via editor empty's for game intro
		myPositions = GameObject.Find("CameraPositions");

		cameraTransforms = myPositions.transform;

		// quick access to main menu BGmusic
		soundTrackBase = GetComponent<AudioSource>();
		soundTrackBase.enabled = false;

		// this will end up ONLY for the intro or game restart 
		myTransformPositions = new List<Transform>();

		// Children are taken in hierarchy order; the tour uses indices 0 to 4, so at least five
		// children are required.
		foreach (Transform myChild in cameraTransforms)
	    { 
			myTransformPositions.Add(myChild.transform);
			
		}

		myDestinyGO = GameObject.Find("earth");

		StartCoroutine(CameraJump());
	}
	
	// Update is called once per frame
	void Update () {

		if (isCameraMoving ==true)
		{

			// Lerp with a small per-frame factor eases toward the earth and slows as it nears; it
			// does not arrive at a fixed time.
			myTransform.position = Vector3.Lerp(myTransform.position, myDestinyGO.transform.position, 
			                        0.06f*Time.deltaTime);

		}

		// this needs to be on update, otherwise sound won't go off in game
		if (GameData.isIntroOver)
		{
			if (Input.GetKeyDown(KeyCode.Space))
			{

				AudioSource.PlayClipAtPoint(pressSpacebar,Camera.main.transform.position);

			}
		}


	}

	void FixedUpdate()
	{

	}

	// camera functions 

	void CameraMove0()
	{
			myTransform.position = myTransformPositions[0].position;
			myTransform.rotation = myTransformPositions[0].rotation;
			isCameraMoving = false;
	}

	void CameraMove1 ()
	{
			// still
			myTransform.position = myTransformPositions[1].position;
			myTransform.rotation = myTransformPositions[1].rotation;
			isCameraMoving = false;
			canLaunchVainas = false;

	}

	void CameraMove2()
	{
			myTransform.position = myTransformPositions[2].position;
			myTransform.rotation = myTransformPositions[2].rotation;
			soundTrackBase.enabled = true;
			isCameraMoving = false;
			canLaunchVainas = true;
	}

	void CameraMove3()
	{
			// moving
			// enable auto pilot
			myTransform.position = myTransformPositions[3].position;
			myTransform.LookAt(myDestinyGO.transform);
			isCameraMoving = true;
	}

	void CameraMove4()
	{
			// still
			myTransform.position = myTransformPositions[4].position;
			myTransform.rotation = myTransformPositions[4].rotation;
			isCameraMoving = false;

			// The logo position and rotation are hard set here because the prefab's own rotation
			// is replaced.
			GameObject logoInstanced = 	Instantiate(myGameLogo, new Vector3(33.5f,-6,10), Quaternion.identity);
			logoInstanced.transform.eulerAngles = new Vector3(90, -35, 180); // unfortunatly , no other way to set prefab't start rotation
		
			GameData.introHasBeenViewed = true;

			if (GameData.introHasBeenViewed)
			{
				// The viewed flag is set just above, so this always stores 1.
				PlayerPrefs.SetInt("SkipIntro", 1);
			}
			else
			{
				PlayerPrefs.SetInt("SkipIntro", 0);
			}


			// instance of what is getting played 3rd scene
			Instantiate(mySpaceKeySign, myTransform.position, Quaternion.identity);
			// set this bool to true for selected scripts to know / pick their option to be true
			// for game start via space button
			GameData.isIntroOver = true;

	}

	/// <summary>
	/// Uses realtime waits so the tour keeps its 5, 10, 10 and 15 second steps even when timeScale
	/// is 0.
	/// </summary>
	IEnumerator CameraJump()
	{
		// camera tour

		CameraMove0();
		yield return new WaitForSecondsRealtime(5);

		CameraMove1();
		yield return new WaitForSecondsRealtime(10);

	
		CameraMove2();	
		yield return new WaitForSecondsRealtime(10);

	
		CameraMove3();	
		yield return new WaitForSecondsRealtime(15);

		
		CameraMove4();




	}



}
