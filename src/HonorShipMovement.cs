using UnityEngine;

/// <summary>
/// Loops a ship from "HSstartPoint" to "HSendPoint" at 3 units per second, then snaps back.
/// </summary>
public class HonorShipMovement : MonoBehaviour {

	// obj's
	public Transform myTransform;
	public Vector3 myStartPoint;
	public Vector3 myEndPoint;
	
	// Use this for initialization
	void Awake () {

		myTransform = transform;
		myStartPoint = GameObject.Find("HSstartPoint").transform.position;
		myEndPoint = GameObject.Find("HSendPoint").transform.position;
		myTransform.position = myStartPoint;
	}
	
	void Start()
	{
	}
	
	// Update is called once per frame
	void Update () {

		// move toward transform per frame at (x units/per frame of playtime)
		myTransform.position = Vector3.MoveTowards(myTransform.position, myEndPoint, 3f * Time.deltaTime);
		// MoveTowards lands exactly on the target, so this equality check does fire.
		if (myTransform.position == myEndPoint)
		{
			myTransform.position = myStartPoint;		
		}


	}
}
