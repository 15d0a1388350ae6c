/*
 * Runs the level countdown, ends the run when it reaches zero, and handles pausing and swapping
 * between the car and the flying ambulance. Each frame, Update reads GameManager's game_over flag,
 * starts the game-over screen once the count is spent, then decrements count and writes it as
 * mm:ss to the Timer text. Pause and game over slide a screen in with iTween and freeze
 * Time.timeScale and audio only from the tween's completion callback. ChangeAmbulance toggles
 * GameManager.fly and moves the play script's car and flying ambulance into each other's place.
 */
using UnityEngine;

public class tk2dcam : MonoBehaviour {
	public tk2dTextMesh timer;
	public play playScript;
	private bool gameover;
	public float count = 200;
	private bool forArmUp;

	void Start() {
		// The play component is on the object named "timer", while the text mesh is on "Timer".
		playScript = GameObject.Find("timer").GetComponent<play>();
		timer = GameObject.Find("Timer").GetComponent<tk2dTextMesh>();
		gameover = false;
		count = 200;
	}

	void Update() {
		//Timer on update
		gameover = GameManager.Instance.game_over;

		// Setting game_over inside this block makes it run only once, and levelStarted keeps it
		// from firing before play has started the level.
		if (count <= 0 && !gameover && !GameManager.Instance.level_completed && playScript.levelStarted) {
			GameManager.Instance.game_over = true;
			CollisionScript.collScript.hideCanvas();
			playScript.car.GetComponent<Rigidbody>().isKinematic = true;
			// When the slide finishes, unityAdd hides the controls, shows an ad and freezes the
			// game.
			iTween.MoveTo(GameObject.Find ("game_over_screen"),iTween.Hash("y", 0f,"time",1f,"delay",0f,"easetype",iTween.EaseType.easeOutElastic,"oncomplete", "unityAdd", "oncompletetarget", gameObject));
		}
		
		// Time.deltaTime is zero while Time.timeScale is 0, so a pause or game over stops the
		// count.
		count -= Time.deltaTime;
		// For a count of 130.4, minutes is 2 and seconds is 10, shown as 02:10.
		float minutes = Mathf.FloorToInt(count/60);
		float seconds = Mathf.FloorToInt(count%60);
				
		//converting time to text
		timer.text = string.Format("{0:00}:{1:00}",minutes,seconds);
	}

	private void unityAdd() {
		CollisionScript.collScript.hideCanvas();
		TsAdsManager.ShowUnityAd();
		// Invoke uses scaled time, so the 0.1 s delay runs out before timeScale becomes 0.
		Invoke("stuck",0.1f);
	}

	void stuck() {
		Time.timeScale = 0; 			// pause game
		AudioListener.pause=true;
	}

	//pause game
	private void pause_game() {
		if(!GameManager.Instance.game_over && !GameManager.Instance.level_completed){

			GameManager.Instance.pause=true;
			CollisionScript.collScript.hideCanvas();
			playScript.car.GetComponent<Rigidbody>().isKinematic = true;
			// Time freezes in TimeZero after the 0.5 s slide, because a tween on scaled time would
			// stall at timeScale 0.
			iTween.MoveTo(GameObject.Find ("pause_screen"),iTween.Hash("y", 0f,"time",0.5f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete", "TimeZero", "oncompletetarget", gameObject));
			
		}
		
	}
	void TimeZero() {
		AudioListener.pause=true;
		Time.timeScale = 0;
	}

	//CHANGING AMBULANCE FROM CAR
	public void ChangeAmbulance(){
		
		if (GameManager.Instance.fly) {
			
			GameManager.Instance.fly = false;
			playScript.flyingAmbulance.SetActive (false);
			playScript.flyingCam.SetActive (false);
			playScript.flyingUI.SetActive (false);
			
			// Only the yaw is copied, so the car lands upright whatever the aircraft's pitch or
			// roll.
			playScript.car.transform.position = playScript.flyingAmbulance.transform.position;	
			playScript.car.transform.rotation = Quaternion.Euler(0,playScript.flyingAmbulance.transform.eulerAngles.y,0);

			playScript.m_camera.SetActive (true);
			playScript.car.GetComponent<Rigidbody> ().isKinematic = false;
			playScript.car.GetComponent<CollisionScript>().showCanvas();
			playScript.assignTarget(playScript.car);
		} 
		else {
			GameManager.Instance.fly = true;
			playScript.flyingAmbulance.SetActive (true);
			playScript.flyingAmbulance.GetComponent<Rigidbody> ().isKinematic = false;
			playScript.flyingCam.SetActive (true);
			playScript.flyingUI.SetActive (true);

			playScript.flyingAmbulance.transform.position = playScript.car.transform.position;	
			playScript.flyingAmbulance.transform.rotation = Quaternion.Euler(0,playScript.car.transform.eulerAngles.y,0);
			playScript.m_camera.SetActive (false);

			// The car is parked at side and made kinematic, so physics leaves it there while the
			// ambulance flies.
			playScript.car.transform.position = playScript.side;
			playScript.car.GetComponent<Rigidbody> ().isKinematic = true;
			HideCarControlles();//To hide car controlles

			playScript.assignTarget(playScript.flyingAmbulance);
		}
	}

	//HIDING CAR CONTROLLES
	public void HideCarControlles () 
	{
		// Zero scale hides the driving buttons without deactivating their objects.
		GameObject.Find ("Gas").GetComponent<RectTransform> ().localScale = Vector3.zero;
		GameObject.Find ("Brake").GetComponent<RectTransform> ().localScale = Vector3.zero;
		GameObject.Find ("Right").GetComponent<RectTransform> ().localScale = Vector3.zero;
		GameObject.Find ("Left").GetComponent<RectTransform> ().localScale = Vector3.zero;
	}

	private void PlayHooter(){
		GameObject.Find("Hooter").GetComponent<AudioSource>().Play();
	}
}
