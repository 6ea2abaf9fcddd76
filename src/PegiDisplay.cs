using UnityEngine;
using System.Collections;

/// <summary>
/// Hides the rating image after five unscaled seconds.
/// </summary>
public class PegiDisplay : MonoBehaviour {
	// componentes
	private GameObject myGameObject;

	// Use this for initialization
	void Start () {

		myGameObject = gameObject;
		StartCoroutine (ShowPegiInfo ());
	}//--------   fin Start

	// Update is called once per frame
	void Update () {
		
	}//-----   fin Update

	IEnumerator ShowPegiInfo() {
		// espera 5 segundos para hacer desaparecer la imagen PEGI
		yield return new WaitForSecondsRealtime (5f);
		// Deactivating also stops Update on this object.
		myGameObject.SetActive (false);
	}//------   fin coroutine
}////----  fin clasePegiDisplay
