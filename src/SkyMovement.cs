/*
 * Places the sky each frame from the mouse's offset to the screen centre, divided by 150, with the
 * vertical offset flipped and depth kept; Awake caches the transform that Update writes.
 */
using UnityEngine;

public class SkyMovement : MonoBehaviour {
	
	
	Transform myTransform;
	
	
	
	
	float xRelativePos;
	float yRelativePos;
	
	
	
	
	void Awake () {
		
		
		myTransform = transform;
		
	}
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
		
		Vector2 mpos = Input.mousePosition;
		
		// Integer halves: with width 1920 and mouse x 1200, the offset is 240, so x becomes 1.6.
		float xValue = Screen.width / 2;
		float yValue = Screen.height / 2;
		
		if (mpos.x > xValue) {
			
			xRelativePos = -xValue + mpos.x;
			
		}
		
		else {
			
			xRelativePos = mpos.x - xValue;
			
		}
		
		if (mpos.y < yValue) {
			
			yRelativePos = -yValue + mpos.y;
			
		} else {
			
			yRelativePos = mpos.y - yValue;
			
		}
		
		// set position in Vector3
		 myTransform.position = new Vector3 ( xRelativePos / 150, -yRelativePos / 150, myTransform.position.z);
		
	}
}
