using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Waits four real-time seconds on the thanks screen, flags it as over, then quits.
/// </summary>
public class ThanksTimer : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
        Debug.Log(GameData.isThanksOver);

        StartCoroutine(WaitToShowThanks());
	}
	
	// Update is called once per frame
	void Update () {
		
	}

    public IEnumerator WaitToShowThanks()
    {
        // Real-time wait, so it still ends while timeScale is 0.
        yield return new WaitForSecondsRealtime(4.0f);

        GameData.isThanksOver = true;
        Debug.Log(GameData.isThanksOver);

        Application.Quit();
    }
}
