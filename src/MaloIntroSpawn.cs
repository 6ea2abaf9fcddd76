using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Spawns ten half-scale pods, one every 2 seconds after a 1-second delay.
/// </summary>
public class MaloIntroSpawn : MonoBehaviour {

	// componentes
	private Transform myTransform;
	private GameObject myGameObject;

	// variables desde el inspector
	public GameObject vainaProto;
	private int vainaNumber;

	private float planeWidth;

	// Use this for initialization
	void Start () {
		vainaNumber = 0;
		// inicializa componentes
		myTransform = transform;
		myGameObject = gameObject;

		// localiza el renderer y obtiene su ancho
		planeWidth = myGameObject.GetComponent<Renderer>().bounds.size.x;
		// The flag is read only once, in Start. If it is false here, this spawner never launches.
		if (CameraMovement.canLaunchVainas) {
			InvokeRepeating ("LaunchVainas", 1.0f, 2.0f);
		}
	}//--------  fin Start

	// Update is called once per frame
	void Update () {
	    // The repeating launch stops once ten pods exist.
	    if (vainaNumber >= 10) {
			// ya ha terminado de lanzar las vainas
			CancelInvoke ();
		}
	}//--------     fin Update

	void LaunchVainas() {
		// obtiene ancho del renderer del plane
		float xOffset = Random.Range(0, (planeWidth * 0.7f));
		// The int overload returns 0 to 9, so below 5 gives an even chance of going left.
		float xVar = Random.Range (0, 10);
		if (xVar < 5){
			xOffset = -xOffset;
		}


		// posiciona la vaina
		Vector3 vainaPos = new Vector3 ((myTransform.position.x + xOffset), myTransform.position.y, myTransform.position.z);
		// insancia la vaina
		GameObject vainaInc = Instantiate(vainaProto, vainaPos, Quaternion.identity);
		// The pod prefab needs at least two children.
		GameObject vainaBody = vainaInc.transform.GetChild (0).gameObject;
		GameObject vainaSoul = vainaInc.transform.GetChild (1).gameObject;
		// aplica escala de 0.5
		vainaBody.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		vainaSoul.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);


		vainaNumber++;

	}//----------   fin lanzar vainas

}//-------    fin clase MaloIntroSpawn
