using UnityEngine;

public class ButtonEffect : MonoBehaviour
{

    // Use this for initialization
    void Start ()
    {

        // Pre-tilts to +5 degrees so the ping-pong swing toward -5 rocks evenly around zero.
        this.gameObject.transform.Rotate(new Vector3(0, 0, 5));
        iTween.RotateTo(this.gameObject, iTween.Hash("z", -5, "loopType", iTween.LoopType.pingPong, "speed", 45, "easeType", iTween.EaseType.linear));
    }
	
    // Update is called once per frame
    void Update ()
    {

    }
}
