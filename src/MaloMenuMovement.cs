using UnityEngine;

/// <summary>
/// A menu ship flies to ShipTravelEnd at 7 units per second. MoveTowards lands exactly on the
/// target, so the equality check ends it.
/// </summary>
public class MaloMenuMovement : MonoBehaviour {
	private Transform myTransform;
	private Transform myEnd;
	// Use this for initialization
	void Start () {
		myTransform = transform;
		myEnd = GameObject.Find ("ShipTravelEnd").transform;
		myTransform.LookAt (myEnd);
	}
	
	// Update is called once per frame
	void Update () {
		// mover la nave de entrada y al final, cuando lleque, la destruye
		myTransform.position = Vector3.MoveTowards (myTransform.position, myEnd.position, 7f * Time.deltaTime);
		if (myTransform.position == myEnd.position) {
			Destroy (gameObject);
		}
	}//-------      fin Update
}//------    fin MenuMovement
