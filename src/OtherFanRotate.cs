/*
 * Spins the object each frame about the local axis picked by RotateAxis, at 600 degrees per
 * second.
 */
using UnityEngine;

public class OtherFanRotate : MonoBehaviour
{
    public enum Axis
    {
        X,
        Y,
        Z
    };
    public Axis RotateAxis;

    // Use this for initialization
    void Start ()
    {
	
    }

    // Update is called once per frame
    void Update ()
    {

        if (RotateAxis == Axis.X)
        {
            // Scaling by deltaTime keeps the speed independent of frame rate: at 0.02 s per frame
            // each step is 12 degrees.
            transform.Rotate(Vector3.right * Time.deltaTime * 600);
            return;
        }
        if (RotateAxis == Axis.Y)
        {
            transform.Rotate(Vector3.up * Time.deltaTime * 600);
            return;
        }
        if (RotateAxis == Axis.Z)
        {
            transform.Rotate(Vector3.forward * Time.deltaTime * 600);
        }
    }
}
