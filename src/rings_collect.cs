/*
 * Handles the player passing through a ring: each ring adds to GameManager's rings_collected, then
 * either shows the next numbered ring or, for the end ring, activates the parking point.
 */
using UnityEngine;

public class rings_collect : MonoBehaviour {
	bool once;
	GameObject nextRing;
	// Use this for initialization
	void Start () {
	
	}

	
	void OnTriggerEnter(Collider other){
		if(other.tag=="Player"){

			if(gameObject.tag=="pointEnd"){
				GameManager.Instance.rings_collected++;
				GameObject.Find("timer").GetComponent<play>().parkingPoint.SetActive(true);
				// Setting hitAllPoints lets checkDistance start its distance and angle checks.
				GameObject.Find("timer").GetComponent<play>().parkingPoint.GetComponent<checkDistance>().hitAllPoints = true;
				gameObject.SetActive(false);
			}else	if(gameObject.tag=="point"){
				GameManager.Instance.rings_collected++;


				// After the 2nd ring, the count is 2, so this looks for "point (3)" under the
				// current level; if there is none, no ring is shown.
				if(GameObject.Find("Level"+PlayerPrefs.GetInt("levelConditions")).transform.FindChild("point ("+(GameManager.Instance.rings_collected+1)+")")){
					nextRing = GameObject.Find("Level"+PlayerPrefs.GetInt("levelConditions")).transform.FindChild("point ("+(GameManager.Instance.rings_collected+1)+")").gameObject;
				}else{
					nextRing=null;

				}
				if(nextRing)
				nextRing.SetActive(true);
				gameObject.SetActive(false);

			}



		}
	}

	void FalseIt(){
		gameObject.SetActive(false);
	}
}
