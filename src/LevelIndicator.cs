using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class LevelIndicator : MonoBehaviour {

	// componentes
	public Canvas myCanvas;
	public GameObject myInfoGameObject;

	// Use this for initialization
	void Start () {
		myInfoGameObject = GameObject.Find ("GameInfo");
		myCanvas = GetComponent<Canvas> ();
		StartCoroutine (TimeShowed ());
	}//------     fin Start
	
	// Update is called once per frame
	void Update () {
		ShowLevel ();
	}//--------    fin Update

	/// <summary>
	/// Hides the level banner after five unscaled seconds. Update still keeps refreshing the level
	/// text.
	/// </summary>
	IEnumerator TimeShowed () {
		yield return new WaitForSecondsRealtime (5f);
		myCanvas.enabled = false;
	}//---    fin coroutine
	void ShowLevel () {
		int data = GameData.playerLevel;
		// The level text is the fourth child of GameInfo.
		Text myText = myInfoGameObject.transform.GetChild (3).GetComponent<Text> ();
		myText.text = "" + data;
	}//-------    fin ShowLevel
}//---------     fin clase LevelIndicator
