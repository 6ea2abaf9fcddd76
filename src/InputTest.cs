/*
 * Writes the name string given to GetName to the Unity console.
 */
using UnityEngine;
using UnityEngine.UI; // for button objects

public class InputTest : MonoBehaviour {

	public InputField myNameInput;
	public string myNameText;

	public void GetName(string myName)
	{
		Debug.Log("player name is : " + myName);
	}

}
