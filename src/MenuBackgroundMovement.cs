using UnityEngine;

/// <summary>
/// Sways the background between x -2 and 2 at 0.2 units per second, so one crossing takes 20
/// seconds.
/// </summary>
public class MenuBackgroundMovement : MonoBehaviour {
	//--------variables generales de la clase----------//----
	// transform
	private Transform myTransform;

	// vectores extremos
	private Vector3 myRightEdge;
	private Vector3 myLeftEdge;

	// booleanos de comprobacion
	private bool moveLeft;
	private bool moveRight;

	// Use this for initialization
	void Start () {
		myTransform = transform;
		myLeftEdge = new Vector3 (-2, 1, 15);
		myRightEdge = new Vector3 (2, 1, 15);
	}

	// Update is called once per frame
	void Update () {
		// MoveTowards lands exactly on an edge, so these equality checks flip direction.
		if (myTransform.position == myRightEdge) {
			moveLeft = true;
			moveRight = false;
		}
		if (myTransform.position == myLeftEdge) {
			moveRight = true;
			moveLeft = false;
		}
		if (moveLeft) {
			myTransform.position = Vector3.MoveTowards (myTransform.position, myLeftEdge, 0.2f * Time.deltaTime);
		} else if (moveRight) {
			myTransform.position = Vector3.MoveTowards (myTransform.position, myRightEdge, 0.2f * Time.deltaTime);
		} else {
			myTransform.position = Vector3.MoveTowards (myTransform.position, myRightEdge, 0.2f * Time.deltaTime);
		}


	}//------    fin   Update
}//-------    fin MenuBackgroundMovement
