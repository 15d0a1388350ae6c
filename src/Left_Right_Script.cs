/*
 * Moves its object 22 units back and forth along local z without end; each iTween move names the
 * other method as its completion callback.
 */
using UnityEngine;

public class Left_Right_Script : MonoBehaviour {

    void Start() {
        move_right();
    }

    void move_right() {
        // At speed 2 a 22-unit leg takes 11 s; the outward leg waits 2 s before starting and the
        // return leg waits 1 s.
        iTween.MoveTo( gameObject, iTween.Hash( "z", gameObject.transform.localPosition.z + 22 , "speed" , 2 , "delay" , 2 , "islocal" , true , "easetype" , iTween.EaseType.linear , "oncomplete" , "move_left" , "oncompletetarget" , gameObject ) );
    }

    void move_left() {
        iTween.MoveTo( gameObject, iTween.Hash( "z", gameObject.transform.localPosition.z - 22 , "speed" , 2  , "delay" , 1 , "islocal" , true , "easetype" , iTween.EaseType.linear , "oncomplete" , "move_right" , "oncompletetarget" , gameObject ) );
    }

	void Update () {
	}
}
