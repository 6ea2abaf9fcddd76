/*
 * Loops a menu ship from ShipTravelStart to ShipTravelEnd at one unit per second, facing the end,
 * and snaps it back to the start on arrival.
 */
using UnityEngine;

public class ShipMovementMenu : MonoBehaviour {

    private Transform myTransform;
	private Transform myStart;
	private Transform myEnd;

	
	// Use this for initialization
	void Start ()
    {

		myTransform = transform;
		myStart = GameObject.Find("ShipTravelStart").transform;
		myEnd =  GameObject.Find("ShipTravelEnd").transform;

        myTransform.position = myStart.position;
        myTransform.LookAt(myEnd);

	}
	
	// Update is called once per frame
	void Update ()
    {

		// MoveTowards lands exactly on the target instead of overshooting, so this equality is
		// reached.
		if(myTransform.position == myEnd.position)
        {
			myTransform.position = myStart.position;
			myTransform.LookAt(myEnd);
		}

		myTransform.position = Vector3.MoveTowards(myTransform.position, myEnd.position, Time.deltaTime);

	}
}
