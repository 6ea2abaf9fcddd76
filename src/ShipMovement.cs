/*
 * Moves a ship slowly forward after turning it toward the second child of the object named earth,
 * and turns its AudioSource on only while the main camera rests on one of two spots under
 * CameraPositions.
 */
using UnityEngine;

public class ShipMovement : MonoBehaviour {

	public Transform myTransform;

	public Transform cameraTransform;
	public GameObject cameraPositions;

	GameObject targetEarth;
	GameObject targetCore;

	private AudioSource myAudioSource;

	// Use this for initialization
	void Start () {

		myTransform = transform;

		cameraTransform = GameObject.FindGameObjectWithTag("MainCamera").transform;
		cameraPositions = GameObject.Find("CameraPositions");
		myAudioSource = GetComponent<AudioSource>();
		myAudioSource.enabled = false;

		
		targetEarth = GameObject.Find ("earth");
        targetCore = targetEarth.transform.GetChild(1).gameObject;

        Vector3 vectorToTarget = targetCore.transform.position - myTransform.position;
        Quaternion qTarget = Quaternion.LookRotation(vectorToTarget);
        // Quaternion.Slerp clamps t to 1, so a t of 10 returns qTarget outright and the ship
        // starts fully facing the target.
        myTransform.rotation = Quaternion.Slerp(myTransform.rotation, qTarget, 10f);



}

// Update is called once per frame
void Update () {
		
		
		if(CanPlaySound())
		{
			myAudioSource.enabled = true;
		}
		else
		{
			myAudioSource.enabled = false;
		}

		// Translate works in local space by default, so this is 0.1 units per second along the
		// ship's own forward axis.
		myTransform.Translate(Vector3.forward * 0.10f * Time.deltaTime);

	}

	bool CanPlaySound()
	{

		// Only children 1 and 2 count, and Vector3 == allows just a tiny tolerance, so the camera
		// must sit on a spot, not pass near it.
		GameObject cameraSpot1 = cameraPositions.transform.GetChild(1).gameObject;
		GameObject cameraSpot2 = cameraPositions.transform.GetChild(2).gameObject;

		if(cameraTransform.position == cameraSpot1.transform.position)
		{
			return true;
		}

		if(cameraTransform.position == cameraSpot2.transform.position)
		{
			return true;
		}

		return false;
	}

}
