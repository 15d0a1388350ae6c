/*
 * Spins its object about one local axis, chosen in the inspector, at 600 degrees per second;
 * scaling by Time.deltaTime keeps the speed independent of frame rate.
 */
#region Directives
using UnityEngine;
#endregion

public class FanRotate : MonoBehaviour 
{
	
	#region Variables
	public Axis RotateAxis;
	#endregion

	#region Unity Callbacks
	private void Start()
	{

	}

	private void Update () 
	{
		if (RotateAxis == Axis.X)
		{
			// At 60 fps deltaTime is about 0.0167, so each frame turns about 10 degrees.
			transform.Rotate(Vector3.right * Time.deltaTime * 600f);
		}
		else if (RotateAxis == Axis.Y)
		{
			transform.Rotate(Vector3.up * Time.deltaTime * 600f);
		}
		else if (RotateAxis == Axis.Z)
		{
			transform.Rotate(Vector3.forward * Time.deltaTime * 600f);
		}
	}
	#endregion

	#region Public Types
	public enum Axis
	{
		X,
		Y,
		Z
	}
	#endregion
	
}
