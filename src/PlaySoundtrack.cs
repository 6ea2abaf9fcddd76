/*
 * Plays an intro clip once on start, then after 13.25 real seconds replaces it with a looping clip
 * on the same AudioSource; separately, Tab toggles the game's time scale between 0 and 1.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PlaySoundtrack : MonoBehaviour {

	public AudioClip audioClipIntro;
	public AudioClip audioClipLoop;

	public AudioSource myAudioSource;
	
	public bool isPlayIntro;
	public bool isPlayLoop;
	public bool pauseUnpause;

	void Start ()
	{
		// Replaces any AudioSource set in the Inspector with the one on this object.
		myAudioSource = GetComponent<AudioSource>();

		isPlayIntro = true;
		PlayIntroSoundtrack();
		StartCoroutine(SoundtrackLoopDelay());
	}
		
    /// <summary>
    /// Tab pauses, and Tab again resumes; read every frame, since nothing fixed runs at timescale
    /// zero.
    /// </summary>
    void Update(){
        if (Input.GetKeyUp (KeyCode.Tab) && !pauseUnpause)
        {
            Time.timeScale = 0.0f;
            pauseUnpause = true;
            Debug.Log ("is paused? ");
        }
        else if (Input.GetKeyUp (KeyCode.Tab) && pauseUnpause)
        {
            Time.timeScale = 1.0f;
            pauseUnpause = false;
            Debug.Log ("back to play");
        }
    }

	void PlayIntroSoundtrack(){
		
		myAudioSource.clip = audioClipIntro;
		myAudioSource.Play();
		myAudioSource.loop = false;

	}

	void PlayLoopSoundtrack(){
		
		myAudioSource.clip = audioClipLoop;
		myAudioSource.Play();
		myAudioSource.loop = true;

	}

	IEnumerator SoundtrackLoopDelay(){
		// WaitForSecondsRealtime ignores Time.timeScale, so pausing with Tab does not delay the
		// loop; the delay is a fixed number, not read from the intro clip's length.
		yield return new WaitForSecondsRealtime(13.25f);

		PlayLoopSoundtrack();
	}


}
