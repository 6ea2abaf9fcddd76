using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Main menu buttons only set the GameData.whatStateLevel code and play a click.
/// </summary>
public class MenuMouses : MonoBehaviour {
	//-----componentes del inspector------//
	// componentes del menu principal
	public Button playBut;
	public Button howToBut;
	public Button scoresBut;
	public Button creditsBut;
	public Button quitBut;

	// solo para el cambio de estados
	private StateManager sManager;

	// componentes
	private AudioSource myAudioSource;
	public AudioClip myAudioClip; // field of efect audio on buttons

	// Use this for initialization
	void Start () {
		// componentes
		myAudioSource = GetComponent<AudioSource>();
		// componentes del menu principal
		GameData.whatStateLevel = 0;
		playBut.onClick.AddListener(StatePlay);
		howToBut.onClick.AddListener(StateHowto);
		scoresBut.onClick.AddListener(StateScores);
		creditsBut.onClick.AddListener(StateCredits);
		quitBut.onClick.AddListener(StateQuit);
	}//------  fin Start

	void FixedUpdate () {
	}//------  fin update


	//----- funciones generales --------/

	void StatePlay() {
		myAudioSource.PlayOneShot (myAudioClip);
		GameData.whatStateLevel = 4;
		Debug.Log ("play"+GameData.whatStateLevel);
	}//------    fin StatePlay
	void StateHowto() {
		myAudioSource.PlayOneShot (myAudioClip);
		GameData.whatStateLevel = 9;
		Debug.Log ("howto"+GameData.whatStateLevel);
	}//------    fin StateHowto
	void StateScores() {
		myAudioSource.PlayOneShot (myAudioClip);
		GameData.whatStateLevel = 8;
		Debug.Log ("scores"+GameData.whatStateLevel);
	}//------    fin StateScores
	void StateCredits() {
		myAudioSource.PlayOneShot (myAudioClip);
		GameData.whatStateLevel = 7;
		Debug.Log ("credits"+GameData.whatStateLevel);
	}//------    fin StateCredits
	void StateQuit() {
		// isQuit is set before the state code changes.
		GameData.isQuit = true;
		myAudioSource.PlayOneShot (myAudioClip);
		GameData.whatStateLevel = 6;
		Debug.Log ("quit"+GameData.whatStateLevel);
	}//------    fin StateQuit
}//------     fin clase MenuMouses
