using UnityEngine;

public class check_rot : MonoBehaviour {
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Zeroes pitch and roll every frame to keep the object level.
		gameObject.transform.localRotation=Quaternion.Euler(0,transform.localRotation.eulerAngles.y,0);
	}
}
