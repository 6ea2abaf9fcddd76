using UnityEngine;

/// <summary>
/// Spins the earth and its atmosphere at slightly different speeds, 1 and 0.9 degrees per second.
/// </summary>
public class EarthMovement : MonoBehaviour {

	public Transform myTransform;
	public Transform myAtmosphereTransform;
	public Transform myCore;

	// Use this for initialization
	void Start () {

		myTransform = transform;

		// quick access to the atmosphere child
		myAtmosphereTransform = gameObject.transform.GetChild(0);
		// Child 1 is stored but not rotated here.
		myCore = gameObject.transform.GetChild(1);

	}
	
	// Update is called once per frame
	void Update () {

		myTransform.RotateAround (myTransform.position, Vector3.down, 1.0f * Time.deltaTime);
		myAtmosphereTransform.RotateAround (myAtmosphereTransform.position, Vector3.down, 0.9f * Time.deltaTime);

	}
}
