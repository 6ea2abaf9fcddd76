/*
 * Plays a key-press sound on menu scenes, picking the keys and the playback method from the active
 * scene's name.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class MenuKeyPressSound : MonoBehaviour {

	public AudioSource myAudioSource;
	public AudioClip myAudioClip;

	// Use this for initialization
	void Start () {
		myAudioSource = GetComponent<AudioSource> ();

	}
	
	// Update is called once per frame
	void Update () {
		// esta parte de audio es para el menu principal
		if (SceneManager.GetActiveScene ().name == "SCN2_Menu") {
			// Only the top-row number keys 1 to 5 sound here; keypad digits are separate key codes
			// and stay silent.
			if (Input.GetKeyDown (KeyCode.Alpha1) || Input.GetKeyDown (KeyCode.Alpha2)
				|| Input.GetKeyDown (KeyCode.Alpha3) || Input.GetKeyDown (KeyCode.Alpha4)
				|| Input.GetKeyDown (KeyCode.Alpha5) ) {
				myAudioSource.Play ();
			}
		}
		if (SceneManager.GetActiveScene ().name == "SCN4_Credits" || SceneManager.GetActiveScene ().name == "SCN6_Settings") {
			if (Input.GetKeyDown (KeyCode.Space)) {
				myAudioSource.Play ();
			}
		}
		if (SceneManager.GetActiveScene ().name == "SCN5_Scores") {
			if (Input.GetKeyDown (KeyCode.Space)) {
				// PlayClipAtPoint plays myAudioClip from a temporary object at the main camera
				// rather than through this object's AudioSource.
				AudioSource.PlayClipAtPoint(myAudioClip, Camera.main.transform.position);
			}
		}
		if (SceneManager.GetActiveScene ().name == "SCN7_SavePlayer") {
			if (Input.GetKeyDown (KeyCode.Space)) {
				AudioSource.PlayClipAtPoint(myAudioClip, Camera.main.transform.position);
			}
		}
	}//--------   fin Update
}//------   fin MenuKeyPressSound
