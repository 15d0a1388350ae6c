/*
 * Sets up the play scene for the level number stored in PlayerPrefs under "levelConditions". Start
 * resets the shared GameManager flags, shows only that level's hurdle group and one helicopter,
 * places heliPos, and calls start_level to enable the ambulance and set the countdown on the
 * tk2dcam component. assignTarget points the minimap and the player icon at whichever vehicle is
 * active, and tk2dcam calls it when swapping between the car and the flying ambulance. The other
 * methods pause, resume, reload or leave the scene; goto_menu, replay_game and next_level set
 * Time.timeScale back to 1 before loading a scene.
 */
using UnityEngine;

public class play : MonoBehaviour {
	public GameObject m_camera;
	public GameObject parkingPoint;
	public GameObject car;
	public GameObject heliPos;//to set helis position

   	public GameObject flyingAmbulance;
	public GameObject flyingCam;
	public GameObject flyingUI;
	/// <summary>
	/// Indexed by level number minus one, so level 1 uses element 0; the inspector can change the
	/// default size of 12.
	/// </summary>
	public GameObject[] levels_hurdles = new GameObject[12];//Total no. of levels

	//for playing sounds obj
	public GameObject burningPeople;
	public GameObject stairs;
	public GameObject bnda;
	public GameObject drowning;

	//side used to hide car
	public Vector3 side = new Vector3(0,400,0);

	//for minimap icon
	public GameObject playerIcon;

	//levels start check
	public bool levelStarted;

	//arrow object
	public GameObject arrow;
	public  int int_count = 0;
	/// <summary>
	/// Six craft are shared by twelve levels: level n uses element (n-1) mod 6, so levels 1 and 7
	/// both show element 0.
	/// </summary>
	public GameObject[] airCrafts;//to hide the helis when not required

	void Start() {
		//to show first time menu
		GameManager.Instance.firstTime = true;

		//initialize admob interstitial ad
		TsAdsManager.InitializeAdmobInterstitial();
		TsAdsManager.HideAdmob();
		//make sure the time is running
		Time.timeScale = 1;
		//setting the collected rings to 0 for each level
		GameManager.Instance.rings_collected = 0;
		GameManager.Instance.fly = false;
		GameManager.Instance.count_enemy = 0;
		GameManager.Instance.die_once = false;
		int_count=0;
		
		// Every hurdle group and helicopter is turned off first, so only the selected level's ones
		// end up active.
		for(int i=0;i<levels_hurdles.Length;i++){
			levels_hurdles[i].SetActive(false);
		}
		
		for(int i=0;i<airCrafts.Length;i++){
			airCrafts[i].SetActive(false);
		}
		//selected level
		int selectedLevel = PlayerPrefs.GetInt("levelConditions");
		print ("You are playing level No" +selectedLevel);
		// A stored value of 3 activates element 2.
		levels_hurdles[selectedLevel-1].SetActive(true);
		//start level and activate the controlls
		start_level();
		
		//position of heli in each level
		if(selectedLevel==1){
			heliPos.transform.position = new Vector3(2322f,76f,704f);
			airCrafts[0].SetActive(true);
			
		}else if(selectedLevel==2){
			heliPos.transform.position = new Vector3(-270,76f,1320f);
			airCrafts[1].SetActive(true);
		}
		else if(selectedLevel==3){
			heliPos.transform.position = new Vector3(1287,73f,706f);
			airCrafts[2].SetActive(true);
		}
		else if(selectedLevel==4){
			heliPos.transform.position = new Vector3(646,73f,955);
			airCrafts[3].SetActive(true);
		}
		else if(selectedLevel==5){
			heliPos.transform.position = new Vector3(-378f,73f,1002);
			airCrafts[4].SetActive(true);
		}
		else if(selectedLevel==6){
			heliPos.transform.position = new Vector3(1278,73f,570f);
			airCrafts[5].SetActive(true);
		}
		else if(selectedLevel==7){
			heliPos.transform.position = new Vector3(639,73f,963);
			airCrafts[0].SetActive(true);
		}
		else if(selectedLevel==8){
			heliPos.transform.position = new Vector3(-101,73f,671);
			airCrafts[1].SetActive(true);
		}
		else if(selectedLevel==9){
			heliPos.transform.position = new Vector3(-96f,73f,81);
			airCrafts[2].SetActive(true);
		}
		else if(selectedLevel==10){
			heliPos.transform.position = new Vector3(614f,73f,903);
			airCrafts[3].SetActive(true);
		}
		else if(selectedLevel==11){
			heliPos.transform.position = new Vector3(-99f,76f,671);
			airCrafts[4].SetActive(true);
		}
		else if(selectedLevel==12){
			heliPos.transform.position = new Vector3(-99f,76f,671);
			airCrafts[5].SetActive(true);
		}
	}

  	/// <summary>
  	/// Sets the minimap target to p and parents playerIcon to it with zero local offset and
  	/// rotation, so the icon moves with that vehicle until this is called again.
  	/// </summary>
  	public void assignTarget(GameObject p){
		car.GetComponent<CollisionScript>().map.GetComponent<KGFMapSystem>().SetTarget(p);
		playerIcon.transform.parent = p.transform;
		playerIcon.transform.localPosition = Vector3.zero;
		playerIcon.transform.localRotation = Quaternion.Euler(0,0,0);
	}

	void stuck() {
		print ("IN Stuck");
		Time.timeScale = 0;				//to halt everything on screen
		AudioListener.pause = true;		//to pause the audio listener
	}

	void Update() {
		
		// This is set again every frame, so the screen stays landscape-left.
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		
	}

	private void resume_game() {
		GameManager.Instance.pause = false;
		Time.timeScale = 1;
		AudioListener.pause = false;

		// Time.timeScale is restored first because iTween by default moves with scaled time; once
		// the pause screen slides away, ColorChange brings back the controls.
		iTween.MoveTo(GameObject.Find ("pause_screen"),iTween.Hash("y", 15f,"time",1f,"delay",0f,"easetype",iTween.EaseType.linear,"oncomplete", "ColorChange", "oncompletetarget", gameObject));
		//Here we can resume
		if (!GameManager.Instance.fly) {
			car.GetComponent<Rigidbody> ().isKinematic = false;
		} 
	}
	
	void ColorChange() {
		CollisionScript.collScript.showCanvas ();
	}

	private void goto_menu() {
		//Here load menu
		//ADMOB
		TsAdsManager.ShowAdmobInterstitial();
		TsAdsManager.VisibleAdmob();

		Time.timeScale = 1;
		Application.LoadLevel("menu");
	}

	private void replay_game() {
		//Here load again level 
		Time.timeScale = 1;
		int selectedLevel = PlayerPrefs.GetInt("levelConditions");
		// Writes back the same level number before reloading playscreen, so Start picks up that
		// level again.
		PlayerPrefs.SetInt("levelConditions", selectedLevel);
		Application.LoadLevel("playscreen");
	}

	private void start_level() {
		//restting mute from stuck
		AudioListener.pause = false;
		
		//selected level
		int selectedLevel = PlayerPrefs.GetInt("levelConditions");
		
		//show Controlls
		CollisionScript.collScript.showCanvas();
		
		//Enable Ambulance
		car.GetComponent<Rigidbody>().isKinematic = false;
		
		//level started
		levelStarted = true;
		
		//setting up timers for each level

		if(selectedLevel==1){
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 130;
		}
		else if(selectedLevel==2){
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 220;
		}
		else if(selectedLevel==3){
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 180;
		}
		else if(selectedLevel==4){
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 220;
		}
		else if(selectedLevel==5){
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 260;
		}
		else if(selectedLevel==6){
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 260;
		}
		else if(selectedLevel==7){
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 280;
		}
		else if(selectedLevel==8){
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 280;
		}
		else if(selectedLevel==9){
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 340;
		}
		else if(selectedLevel==10){
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 280;
		}
		else if(selectedLevel==11){
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 360;
		}
		else if(selectedLevel==12){
			GameObject.Find("tk2dCamera").GetComponent<tk2dcam>().count = 420;
		}
	}

	//NEXT LEVEL
	void next_level() {
		int selectedLevel = PlayerPrefs.GetInt("levelConditions");
		print ("You was playing level" +selectedLevel);
		PlayerPrefs.SetInt("levelConditions", selectedLevel+1);
		Time.timeScale = 1;
		Application.LoadLevel("levelselection");
	}	

	void game_finished() {
		//Here load menu
		Application.LoadLevel("menu");
	}

}
