using UnityEngine;

/// <summary>
/// Enables the life spawner below 5 lives and disables it at exactly 6; the extension spawner, once
/// on past level 4, stays on.
/// </summary>
public class AidManager : MonoBehaviour {

	// game object variables
	public GameObject myGameObject;
	public AidLifeDeploy myLiveScript;
	public AidExtensionDeploy myExtensionScript;
	public int actualPlayerLives, actualPlayerLevel;

	// Use this for initialization
	void Awake () {

		myGameObject = gameObject;
		myLiveScript = myGameObject.GetComponent<AidLifeDeploy>();
		myExtensionScript = myGameObject.GetComponent<AidExtensionDeploy>();
		// only for robustness in code, not required unless start was not set to false
		myLiveScript.enabled = false;
		myExtensionScript.enabled= false;
	}

	void Start()
	{


	}
	
	// Update is called once per frame
	void Update () {

		actualPlayerLives = GameData.playerLives;
		actualPlayerLevel = GameData.playerLevel;

		if (actualPlayerLives < 5)
		{
			myLiveScript.enabled = true;
		}
		if (actualPlayerLives == 6)
		{
			myLiveScript.enabled = false;
		}
		if (actualPlayerLevel > 4)
		{
			myExtensionScript.enabled = true;
		}


	}
}
