using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Shows one life icon per slot, 5 units apart and parented here. livesGObject keeps the icons in
/// slot order.
/// </summary>
public class LiveManager : MonoBehaviour {
	// variables controladores de transform de las vidas
	public Transform myTransform;

	// variables de tipo GameObjecy
	public GameObject livePrefab; // prefab de vida del player
	public List<GameObject> livesGObject; // lista de live desplegados
	public AudioSource myAudioSource;

	void Awake () {
		// componentes
		myTransform = transform;
		myAudioSource = GetComponent<AudioSource> ();
	}

	// Use this for initialization
	void Start () {
		DeployAllLives ();
	}//------- fin Start
	
	// Update is called once per frame
	void Update () {
		// N adds a life.
		if (Input.GetKeyDown (KeyCode.N)) {
			AddLiveToPlayer ();
		}
	} //--------  fin update

	//----- Metodos del script----------//
	void DeployAllLives() {
		float x = myTransform.position.x;
		Vector3 posLive;
		GameObject live;
		// Six icons are always deployed here, independent of GameData.playerLives.
		for (int i = 0; i < 6; i++) {
			posLive = new Vector3 (x,myTransform.position.y,myTransform.position.z);   // creando cada obj posicionado en la forma que ...
			live = Instantiate(livePrefab,posLive,Quaternion.Euler (90f,0f,0f));
			x = x + 5.0f;   // ...que apuntaba el anterior octavillo.
			live.transform.parent = myTransform; // parent
			livesGObject.Add (live);  // guarda el live desplegado e instanciado
		}
	}//-------  fin deploylives

	/// <summary>
	/// livnum indexes livesGObject. Destroy does not remove the entry from the list.
	/// </summary>
	void DestroyLive(int livnum) {
		// metodo invocado cuando se pierde alguna vida
		// extrae el gameObject del número que toque de live
		GameObject live = livesGObject[livnum];
		// reproduce el audio y destruye el gameObject correspondiente
		myAudioSource.Play ();
		Destroy (live);
	}//---------  fin DestroyLive

	public void AddLiveToPlayer() {
		// añade live a la lista del player y al juego
		// calculos previos
		Vector3 mTrans = myTransform.position;
		GameObject livs;
		int vidasJusto = GameData.playerLives;
		int tempvidasJusto = vidasJusto;
		// si no exceden de 6, se añaden al game y al player
		if (vidasJusto < 6) {
			tempvidasJusto++;
			// posiciona la vida en el lugar correcto
			Vector3 vec3 = new Vector3 (mTrans.x + (vidasJusto * 5.0f), mTrans.y, mTrans.z);
			// crea el prefab de la vida
			livs = Instantiate (livePrefab, vec3, Quaternion.Euler (90f, 0f, 0f));
			mTrans.x = mTrans.x + 5.0f;
			// añade el prefab a la scena
			livs.transform.parent = myTransform; // parent
			// añade a la lista de vidas
			livesGObject.Add (livs);
			// finalmente, aumenta el valor de las vidas del jugador
			GameData.playerLives = tempvidasJusto;
		}
	}//------- fin AddLiveToPlayer

}//-----------  fin clase LiveManager
