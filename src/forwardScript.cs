/*
 * Moves the object back and forth 20 units along its local x axis without end, each iTween leg
 * naming the other as its oncomplete callback.
 */
using UnityEngine;

public class forwardScript : MonoBehaviour {
	

		// Use this for initialization
		void Start () {
		move_backward();
		}
		void move_backward(){

		// At speed 2 each 20-unit leg takes about 10 s; only backward legs wait the 1 s delay.
		iTween.MoveTo (gameObject, iTween.Hash ("x", gameObject.transform.localPosition.x-20f, "speed", 2f,
			"delay", 1f,  "islocal", true, "easetype",
			iTween.EaseType.linear, "oncomplete", "move_forward", "oncompletetarget", gameObject));
		}
		void move_forward(){

		iTween.MoveTo (gameObject, iTween.Hash ("x", gameObject.transform.localPosition.x+20f, "speed", 2f,
			"islocal", true,"easetype",
			iTween.EaseType.linear, "oncomplete", "move_backward", "oncompletetarget", gameObject));
		}
	}
