using UnityEngine;

public class checkDistance : MonoBehaviour {
	public GameObject bar;
	public GameObject filling;
	float increase;
	float increase2;
	float xDist;
	float distance;
	public GameObject player;
	public float speed=0.7f;
	public bool once;
	float y_euler;
	public bool hitAllPoints;
	// Use this for initialization
	void Start () {
		once=false;
		hitAllPoints=false;
	}
	
	// Update is called once per frame
	void Update () {

			if(hitAllPoints==true){
				distance = Vector3.Distance(player.transform.position, gameObject.transform.position);
				y_euler=Mathf.DeltaAngle(gameObject.transform.eulerAngles.y, player.transform.eulerAngles.y);

				// Distance is never negative, so this only requires being within one unit of the
				// spot.
				if (distance >=-1 && distance <=1) {
					bar.SetActive(true);
						if (increase < 0.5f) {
							// Fills faster only at the start: while increase is under 0.5, each
							// frame adds twice when aligned.
							filling.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0f, 0f, increase += Time.deltaTime*speed, 1f);

						}
					// Signed smallest angle from the spot's yaw to the car's; the alignment window is ±4 degrees.
					if(y_euler>=-4 && y_euler<=4){
						bar.SetActive(true);
						// Width is increase/2, so the bar is full at increase 2: at speed 0.7 that
						// takes about 2.5 s aligned.
						filling.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0f, 0f, (increase += Time.deltaTime*speed)/2, 1f);
					}
					if(bar.activeSelf==true){

						// Alignment must hold: the unaligned fill alone stops near width 0.5.
						if(filling.GetComponent<tk2dClippedSprite>().ClipRect.width>=1){
							openLock();
							player.GetComponent<CollisionScript>().levelComplete();
						}
					}
				} else {
					// Leaving the spot discards all progress.
					bar.SetActive(false);
					increase = 0;
					increase2=0;
				}



		}
	}

	public void openLock(){

		// Unlocks the next level only when playing the highest unlocked one; Level stops at 8.
		if(PlayerPrefs.GetInt("levelConditions")==PlayerPrefs.GetInt("Level")){
			if(PlayerPrefs.GetInt("Level")==1){
				print("L1");
				PlayerPrefs.SetInt("Level",2);
			} else if(PlayerPrefs.GetInt("Level")==2){
				print("L2");
				PlayerPrefs.SetInt("Level",3);
			} else if(PlayerPrefs.GetInt("Level")==3){
					print("L3");
				PlayerPrefs.SetInt("Level",4);
			} else if(PlayerPrefs.GetInt("Level")==4){
				print("L4");
					PlayerPrefs.SetInt("Level",5);
			} else if(PlayerPrefs.GetInt("Level")==5){
				print("L5");
				PlayerPrefs.SetInt("Level",6);
			} else if(PlayerPrefs.GetInt("Level")==6){
				print("L6");
				PlayerPrefs.SetInt("Level",7);
			} else if(PlayerPrefs.GetInt("Level")==7){
				print("L7");
				PlayerPrefs.SetInt("Level",8);
			}

		}

	}
	void showChart(){

		// Shows the ad at most once per instance.
		if(once==false){
			TsAdsManager.ShowChartboost();
			once=true;
		}

	}

}
