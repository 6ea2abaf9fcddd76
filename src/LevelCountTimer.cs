using UnityEngine;
using System.Collections;

/// <summary>
/// Removes the LevelCountLabel object after three seconds of unscaled time, so a paused timeScale
/// does not delay it.
/// </summary>
public class LevelCountTimer : MonoBehaviour {

	// componentes
	public GameObject myGameObject;
	// Use this for initialization
	void Start () {
		myGameObject = GameObject.FindGameObjectWithTag ("LevelCountLabel");
		StartCoroutine (TimeShowed ());
	}//---    Start
	void Update () {
	}//---     fin Update

	IEnumerator TimeShowed () {
		yield return new WaitForSecondsRealtime (3f);
		Destroy (myGameObject);
	}//---   fin coroutine
}//-------    fin clase LevelCountTimer
