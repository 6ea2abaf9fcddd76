using UnityEngine;

public class SunMovement : MonoBehaviour
{
    public Transform myTransform;

    void Start()
    {
        myTransform = transform;

    }

    // Update is called once per frame
    void Update () {
	
        // deltaTime makes this 0.1 units per second at any frame rate, unbounded.
        myTransform.position += new Vector3 (0, 0.1f*Time.deltaTime, 0);

        }
    

}
