using UnityEngine;

/// <summary>
/// Fifteen half-scale pods aimed at ShipTravelEnd, one every 2 seconds after a 1-second delay.
/// </summary>
public class MaloMenuSpawn : MonoBehaviour {

	// componentes
	private Transform myTransform;
	private GameObject myGameObject;
	private Transform myEnd;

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
		myEnd = GameObject.Find ("ShipTravelEnd").transform;

		// localiza el renderer y obtiene su ancho
		planeWidth = myGameObject.GetComponent<Renderer>().bounds.size.x;

		InvokeRepeating ("LaunchVainas", 1.0f, 2.0f);
	}//--------  fin Start

	// Update is called once per frame
	void Update () {
		// The repeating launch stops once fifteen pods exist.
		if (vainaNumber >= 15) {
			// ya ha terminado de lanzar las vainas
			CancelInvoke ();
		}
	}//--------     fin Update

	void LaunchVainas() {
		// obtiene ancho del renderer del plane
		float xOffset = Random.Range(0, (planeWidth * 0.7f));
		// The int overload returns 0 to 9, giving an even left or right split. The offset reaches
		// up to 0.7 of the plane width from the centre.
		float xVar = Random.Range (0, 10);
		if (xVar < 5){
			xOffset = -xOffset;
		}


		// posiciona la vaina
		Vector3 vainaPos = new Vector3 ((myTransform.position.x + xOffset), myTransform.position.y, myTransform.position.z);
		// insancia la vaina
		GameObject vainaInc = Instantiate(vainaProto, vainaPos, Quaternion.identity);
		vainaInc.transform.LookAt (myEnd);
		// Each pod is removed after 15 seconds whether or not it arrived.
		Destroy (vainaInc, 15f);
		GameObject vainaBody = vainaInc.transform.GetChild (0).gameObject;
		GameObject vainaSoul = vainaInc.transform.GetChild (1).gameObject;
		// aplica escala de 0.5
		vainaBody.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);
		vainaSoul.transform.localScale = new Vector3 (0.5f, 0.5f, 0.5f);


		vainaNumber++;

	}//----------   fin lanzar vainas

}//-------   fin clase MaloMenuSpawn
