using UnityEngine;

/// <summary>
/// Places the ship under the mouse, clamped to a screen margin, and banks its tilting child.
/// </summary>
public class PlayerMovement : MonoBehaviour {

	// componentes
	public Transform myTransform;
	private GameObject myGameObject;
	private GameObject myBankingPart;

	// tamaño del player en el eje horizontal
	private Vector3 mySize;

	private float playerWidth;

	private float zRotationAngle;

	private float MAX_ROTATION = 60f;

	void Awake () {
		myTransform = transform;
		// The banking part is the eighth child.
		myBankingPart = gameObject.transform.GetChild (7).gameObject;
		myTransform.position = new Vector3 (0, 0, 7);
	}

	// Use this for initialization
	void Start () {
	
		// A 90-pixel margin on every screen edge.
		playerWidth = 90f;
		Cursor.visible = false;
	}//-------   fin Start

	// Update is called once per frame
	void Update () {
		// aqui el metodo de movimiento segun el mouse
		MouseMovement();
	}//------    fin Update

	//--------------metodos del script------------//

	void MouseMovement() {

		GameObject camOpciones = GameObject.FindGameObjectWithTag("MainCamera");
		Camera myCamera = camOpciones.GetComponent<Camera> ();


		Vector2 mousePos = Input.mousePosition;
		float mousePosValueX = mousePos.x;
		float mousePosValueY = mousePos.y;  // posiciones del raton en x y en y
	
		// toma como topes horiz y vert los valores de screen
		float boundaryVert = Screen.height - playerWidth;
		float boundaryHor = Screen.width - playerWidth;
		// Integer division: a width of 1921 gives a midpoint of 960.
		float boundaryMid = Screen.width / 2;

		// limite horizontal izquierdo
		if (mousePosValueX < playerWidth) {
			mousePosValueX = playerWidth;
		}
		// limite horizontal derecho
		if (mousePosValueX > boundaryHor) {
			mousePosValueX = boundaryHor;
		}
		// limite inferior
		if (mousePosValueY < playerWidth) {
			mousePosValueY = playerWidth;
		}
		// limite superior
		if (mousePosValueY > boundaryVert) {
			mousePosValueY = boundaryVert;
		}

		// transformacion de las coordenadas del mouse a las posiciones del player
		Vector3 vpos = myCamera.ScreenToWorldPoint (new Vector3 (mousePosValueX, mousePosValueY, 7));
		myTransform.position = vpos;

		// ahora vamos a inclinar la nave para simular la inclinacion
		// dependiendo de la posicion del mouse

		if (mousePosValueX < boundaryMid) {
			// Tilt grows linearly from the centre. With a midpoint of 960, mouse x 480 gives
			// 60/960 * 480 = 30°, and the 90-pixel clamp gives about 54.4°.
			zRotationAngle = (MAX_ROTATION / boundaryMid) * (boundaryMid - mousePosValueX);
		} else {
			zRotationAngle = -(MAX_ROTATION / boundaryMid) * (mousePosValueX - boundaryMid);
		}

		// realiza la inclinacion
		Quaternion quNewAngle = Quaternion.Euler (0f, 0f, zRotationAngle);
		Transform inclinarTransform = myBankingPart.transform;
		// deltaTime * 20 eases the tilt towards its target rather than snapping.
		inclinarTransform.rotation = Quaternion.Slerp (inclinarTransform.rotation, quNewAngle, Time.deltaTime * 20);

	}//-----   fin mousemovement
}//---------   fin clase PlayerMovement
