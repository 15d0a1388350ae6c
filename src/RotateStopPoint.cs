using UnityEngine;

public class RotateStopPoint : MonoBehaviour
{

    // Use this for initialization
    private void Start ()
    {
		
    }
	
    // Update is called once per frame
    private void Update ()
    {
        // Turns about the local up axis at 70 degrees per second, independent of frame rate.
        transform.Rotate(Vector3.up * Time.deltaTime * 70);
    }

}
