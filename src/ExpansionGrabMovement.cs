/*
 * Spins the object about its local forward axis each frame at a rate chosen by its name, read once
 * in Start: expansionGrab1 at 40 degrees per second, expansionGrab2 at 40 the other way,
 * expansionGrab3 at 80; any other name stays still.
 */
using UnityEngine;

public class ExpansionGrabMovement : MonoBehaviour {

	public GameObject myGameObject;
	public Transform myTransform;
	public string myName;

	public bool TurnRight;
	public bool Turnleft = true;

	// Use this for initialization
	void Start () {
	
		myGameObject = gameObject;
		myTransform = transform;
		myName = myGameObject.name;

	}
	
	// Update is called once per frame
	void Update () {
		switch (myName)
		{
		case "expansionGrab1":
			
			ExtensionMovementA();
			
			break;

		case "expansionGrab2":
			
			ExtensionMovementB();
			
			break;

		case "expansionGrab3":
			
			ExtensionMovementC();
			
			break;



		default:
			// do nothing
			
			break;
		}
		
	}

	void ExtensionMovementA()
	{
		myTransform.Rotate (Vector3.forward * 40f * Time.deltaTime);
	}

	void ExtensionMovementB()
	{
		myTransform.Rotate (Vector3.forward * -40f * Time.deltaTime);

	}

	void ExtensionMovementC()
	{
		myTransform.Rotate (Vector3.forward * 80f * Time.deltaTime);
	
	}
}
