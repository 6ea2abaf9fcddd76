using UnityEngine;

/// <summary>
/// An intro enemy that flies straight at the second child of "earth" and explodes on touching the
/// object named exactly "earth".
/// </summary>
public class MaloIntroMovement : MonoBehaviour {

	// componentes
	public Transform myTransform;
	public Transform endPlane;
	public GameObject explosionGO;
	// Use this for initialization
	void Start () {
		myTransform = transform;
		GameObject earth = GameObject.Find ("earth");
		endPlane = earth.transform.GetChild (1);
		Vector3 estimacion = endPlane.position - myTransform.position;
		Quaternion quDir = Quaternion.LookRotation (estimacion);
		// Slerp clamps t to 1, so this sets the rotation straight to quDir.
		myTransform.rotation = Quaternion.Slerp (myTransform.rotation, quDir, 10.0f);
	}//-------   fin Start

	// Update is called once per frame
	void Update () {
		// Moves 6 units per second along its own forward axis.
		myTransform.Translate (Vector3.forward * Time.deltaTime * 6);
	}//------    fin Update
	void OnTriggerEnter(Collider hitEarth) {
		// hace la comprobacion de que la nave hizo contacto con la tierra
		if (hitEarth.gameObject.name == "earth") {
			Vector3 myPos = myTransform.position;
			// instanciar una explosión
			GameObject boom = Instantiate(explosionGO,myPos,Quaternion.identity);
			// destruir la nave y la explosión
			Destroy (gameObject);
			// The explosion is cleared after 5 seconds.
			Destroy (boom,5);
		}
	}//------   fin OnTriggerEnter
}//-------   fin clase MaloIntroMovement
