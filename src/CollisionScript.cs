/*
 * Handles the end of each stage of a level. Entering a "Finish" trigger freezes the vehicle and
 * fades the screen. Then, by the PlayerPrefs key "levelConditions" and the stage counter int_count
 * on the play component, it plays a rescue or ambulance animation, sends the player back into the
 * car or the flying ambulance at set positions, or completes the level. GameManager is a lazily
 * created singleton whose flags are shared by these handlers and gate one another: a game over
 * blocks the finish trigger, and a completed level blocks crash game overs. Each return to a
 * vehicle increments int_count, so the next Finish picks the next stage.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

using UnityEngine.UI;
using UnityEngine.SceneManagement;
using DG.Tweening;


/// <summary>
/// Plain C# singleton rather than a component, so its flags keep their values until some code
/// assigns them; Start resets only game_over, level_completed and pause.
/// </summary>
public class GameManager
{
    private static GameManager instance;
    public bool gameover, win;
    public int count_enemy;
    public int Counter;
    public bool b_ExitDialogEnable;
    public bool firstTime;
    public bool FadeProcess;
    public int rings_collected;
    public bool level_completed;
    public bool game_over;
    public bool pause;
    public bool fly;
    public bool die_once;

    private GameManager()
    {

    }
    /// <summary>
    /// Creates the single instance on first read; the private constructor keeps other code from
    /// making a second one.
    /// </summary>
    public static GameManager Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new GameManager();
            }
            return instance;
        }
    }
}

public class CollisionScript : MonoBehaviour {

	public GameObject saving, ambulanceAnim;
	public GameObject weapons, fadeImg;
	/// <summary>
	/// Points at whichever instance ran Start last.
	/// </summary>
	public static CollisionScript collScript;
	play playScript;
	public GameObject map, controlles;
	/// <summary>
	/// Current alpha of the fade-out (and tranparancy1 of the fade-in); both move in steps of 0.1
	/// and return to 0 and 1 only when fadeIn ends, so a new fade starts from clear only if the
	/// previous one finished.
	/// </summary>
	public float tranparancy=0f;
	public float tranparancy1=1f;
	public bool pickAnim, now;
    public float stamina=1f;



	/// <summary>
	/// Resets the shared flags for a new level and finds the play component that every other method
	/// reads from; fly and rings_collected keep their values.
	/// </summary>
	void Start()
	{
		collScript=this;
		stamina=1f;
		playScript = FindObjectOfType<play> ();
		GameManager.Instance.game_over = false;
		GameManager.Instance.level_completed = false;
		GameManager.Instance.pause = false;

		pickAnim = false;
	
	
	}
	
	/// <summary>
	/// Two separate checks on the same tag split levels 1–8 from levels 9 and 10; with any other
	/// levelConditions value a Finish contact does nothing.
	/// </summary>
	void OnTriggerEnter(Collider other)
	{
		int level = PlayerPrefs.GetInt("levelConditions");
		if (other.gameObject.tag == "Finish") {
						if (level == 1 || level == 2 || level == 3 || level == 4 || level == 5 || level == 6 || level == 7 || level == 8) {
								if (!GameManager.Instance.game_over && !GameManager.Instance.pause) {
										print ("level 1 collision occured");

										// Only the vehicle in use is frozen: the car when not
										// flying, otherwise the flying ambulance, so it cannot
										// roll on during the fade.
										if (!GameManager.Instance.fly) {
												playScript.car.GetComponent<Rigidbody> ().isKinematic = true;
										} else {
												playScript.flyingAmbulance.GetComponent<Rigidbody> ().isKinematic = true;
										}
                                        playScript.parkingPoint.SetActive(false);
										start_fading ();
										// The fade reaches black after about 0.7 s, holds 0.3 s,
										// then clears in 0.15 s steps, so StartAnim at 2 s swaps
										// cameras while the screen is still clearing.
										Invoke ("StartAnim", 2f);
								}
						}
				}
        if (other.gameObject.tag == "Finish")
        {

            if (level == 9 || level == 10)
            {

                if (!GameManager.Instance.game_over && !GameManager.Instance.pause)
                {

                    print("level 9 collision occured");
                 
                    // Levels 9 and 10 always freeze the car, whatever fly says.
                    playScript.car.GetComponent<Rigidbody>().isKinematic = true;
                    playScript.parkingPoint.SetActive(false);
                 
                    start_fading();



                    // Stage 0 shows the next ring marker and goes on, stage 1 ends the level, and
                    // a higher count only fades.
                    if (playScript.int_count == 0)
                    {
                        // The child name comes from the ring count: with rings_collected 2 it
                        // looks for "point (3)" under "Level9" or "Level10". Both objects must
                        // exist, or the chained calls throw.
                        GameObject.Find("Level" + PlayerPrefs.GetInt("levelConditions")).transform.FindChild("point (" + (GameManager.Instance.rings_collected + 1) + ")").gameObject.SetActive(true);


                        // Level 9 plays the ambulance animation through StartAnim; level 10
                        // returns to the car after 1.5 s.
                        if (level == 9)
                            Invoke("StartAnim", 2f);
                        else
                            Invoke("BackToAmbulance", 1.5f);
                    }
                    else if (playScript.int_count == 1)
                    {
                        Invoke("levelComplete", 2f);
                    }
                }
            }
        }
	}

	/// <summary>
	/// First step of the rescue on levels 5 and 7: the stairs stretch to local y scale 25 over 2 s,
	/// then iTween calls Lift on this object.
	/// </summary>
	void Saving(){
		iTween.ScaleTo(playScript.stairs,iTween.Hash("y",25f,"time",2f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear,"oncomplete","Lift","oncompletetarget",gameObject));
	}

	/// <summary>
	/// Swaps drowning for bnda, shrinks the stairs back to 4 while bnda moves over 1.6 s, and gives
	/// control to the flying ambulance 2 s later, after both tweens end.
	/// </summary>
	void Lift(){
		playScript.drowning.SetActive (false);
		playScript.bnda.SetActive (true);
		iTween.ScaleTo(playScript.stairs,iTween.Hash("y",4f,"time",2f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo(playScript.bnda,iTween.Hash("x",0.537f,"y",-0.787f,"z",0.028f,"time",1.6f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear));
		Invoke ("BackToFlyingAmbulance", 2f);

	}

	/// <summary>
	/// The first chain picks the cutscene and the second schedules the next step. Trace: level 4 at
	/// int_count 0 shows ambulanceAnim and returns to the car in 2 s; at int_count 2 it falls to
	/// the last branch and completes the level.
	/// </summary>
	public void StartAnim(){
        playScript.m_camera.SetActive (false);
					hideCanvas();
					// Levels 5 and 7 at stage 0 play the rescue instead; it ends in
					// BackToFlyingAmbulance, so no branch of the second chain matches them.
					if((PlayerPrefs.GetInt("levelConditions")==5 || PlayerPrefs.GetInt("levelConditions")==7) && playScript.int_count==0){
							saving.SetActive(true);
							Saving();
					}
					else if(PlayerPrefs.GetInt("levelConditions")==5 && playScript.int_count==1){
                        GameManager.Instance.level_completed = true;
						levelComplete();
					}
					else{
						ambulanceAnim.SetActive (true);
					}
        
		
		     if (PlayerPrefs.GetInt("levelConditions") == 3 && playScript.int_count == 0)
            {
                Invoke("BackToAmbulance", 2f);
            }
            else if ((PlayerPrefs.GetInt("levelConditions") == 4 || PlayerPrefs.GetInt("levelConditions") == 6 || PlayerPrefs.GetInt("levelConditions") == 8) && (playScript.int_count == 0 || playScript.int_count == 1))
            {
                Invoke("BackToAmbulance", 2f);
            }
            else if (PlayerPrefs.GetInt("levelConditions") == 8 && playScript.int_count == 2)
            {
                Invoke("BackToAmbulance", 2f);
            }
            else if (PlayerPrefs.GetInt("levelConditions") == 7 && playScript.int_count == 1)
            {
                Invoke("BackToAmbulance", 2f);
            }
            else if (PlayerPrefs.GetInt("levelConditions") == 7 && playScript.int_count == 2)
            {
                GameManager.Instance.level_completed = true;
                Invoke("levelComplete", 2f);
            }
            else if (PlayerPrefs.GetInt("levelConditions") != 5 && PlayerPrefs.GetInt("levelConditions") != 7)
            {
                GameManager.Instance.level_completed = true;
                Invoke("levelComplete", 2f);
            }
	
	}

	/// <summary>
	/// Returns control to the ground car. It moves the car, the parking point and the ambulance
	/// animation to where the next stage needs them, then restores the camera, physics, chase
	/// target and HUD. ambulanceAnim is placed just before it is hidden, so it is already in
	/// position when StartAnim shows it next.
	/// </summary>
	void BackToAmbulance(){
        GameManager.Instance.fly = false;
		playScript.flyingAmbulance.SetActive(false);
		playScript.flyingCam.SetActive(false);
		playScript.flyingUI.SetActive(false);
        // On level 3 at stage 1 nothing is moved and the level completes, but the common steps
        // below still run.
        if(PlayerPrefs.GetInt("levelConditions")==3){
        if (playScript.int_count == 0)
        {
            playScript.car.transform.position = new Vector3(1004.58f, 16.3f, 1445.65f);
            playScript.car.transform.rotation = Quaternion.Euler(0f, 36.46f, 0f);
            playScript.parkingPoint.transform.position = new Vector3(1340.97f, 10.46f, 1710.47f);
            playScript.parkingPoint.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            ambulanceAnim.transform.position = new Vector3(1338.97f, -1.41f, 1701.4f);
            ambulanceAnim.transform.rotation = Quaternion.Euler(0f, 164f, 0f);
        }
       
        else if (playScript.int_count == 1)
            levelComplete();
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 8 && playScript.int_count == 1)
        {
            playScript.car.transform.position = new Vector3(1821.21f, -0.18f, 1787.29f);
            playScript.car.transform.rotation = Quaternion.Euler(0f, -134f, 0f);
            playScript.parkingPoint.transform.localPosition = new Vector3(1231.5f, 10.46f, 1935.6f);
            playScript.parkingPoint.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            playScript.car.GetComponent<CollisionScript>().ambulanceAnim.transform.position = new Vector3(1233.55f, -1.41f, 1924.57f);
            playScript.car.GetComponent<CollisionScript>().ambulanceAnim.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 4 || PlayerPrefs.GetInt("levelConditions") == 8)
        {
            if (playScript.int_count == 0)
            {
                playScript.car.transform.position = new Vector3(1231f, -0.19f, 1937f);
                playScript.car.transform.rotation = Quaternion.Euler(0f, 160f, 0f);
                playScript.parkingPoint.transform.position = new Vector3(1822.67f, 10f, 1786.8f);
                playScript.parkingPoint.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                ambulanceAnim.transform.position = new Vector3(1828.04f, -1.44f, 1783.27f);
                ambulanceAnim.transform.rotation = Quaternion.Euler(0f, -10.7f, 0f);

            }
            else
            {
                if (PlayerPrefs.GetInt("levelConditions") == 4)
                {
                    playScript.car.transform.position = new Vector3(1821.21f, -0.18f, 1787.29f);
                    playScript.car.transform.rotation = Quaternion.Euler(0f, -134f, 0f);
                }
                else if (PlayerPrefs.GetInt("levelConditions") == 8)
                {
                    playScript.car.transform.position = new Vector3(1231f, -0.19f, 1937f);
                    playScript.car.transform.rotation = Quaternion.Euler(0f, 160f, 0f);
                }
                  
                playScript.parkingPoint.transform.position = new Vector3(1340.97f, 10.46f, 1710.47f);
                playScript.parkingPoint.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                ambulanceAnim.transform.position = new Vector3(1338.97f, -1.41f, 1701.4f);
                ambulanceAnim.transform.rotation = Quaternion.Euler(0f, 164f, 0f);
              

            }

        }
        else if (PlayerPrefs.GetInt("levelConditions") == 6)
        {
            if (playScript.int_count == 0)
            {
                playScript.car.transform.position = new Vector3(1004.58f, 16.3f, 1445.65f);
                playScript.car.transform.rotation = Quaternion.Euler(0f, 36.46f, 0f);
                playScript.parkingPoint.transform.position = new Vector3(1822.67f, 10f, 1786.8f);
                playScript.parkingPoint.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                ambulanceAnim.transform.position = new Vector3(1828.04f, -1.44f, 1783.27f);
                ambulanceAnim.transform.rotation = Quaternion.Euler(0f, -10.7f, 0f);
            }
            else if (playScript.int_count == 1)
            {
                playScript.car.transform.position = new Vector3(1821.21f, -0.18f, 1787.29f);
                playScript.car.transform.rotation = Quaternion.Euler(0f, -134f, 0f);
                playScript.parkingPoint.transform.position = new Vector3(1340.97f, 10.46f, 1710.47f);
                playScript.parkingPoint.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
                ambulanceAnim.transform.position = new Vector3(1338.97f, -1.41f, 1701.4f);
                ambulanceAnim.transform.rotation = Quaternion.Euler(0f, 164f, 0f);
            }
           
        
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 7)
        {
            playScript.car.transform.position = new Vector3(1821.21f, -0.18f, 1787.29f);
            playScript.car.transform.rotation = Quaternion.Euler(0f, -134f, 0f);
            playScript.parkingPoint.transform.position = new Vector3(1340.97f, 10.46f, 1710.47f);
            playScript.parkingPoint.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            ambulanceAnim.transform.position = new Vector3(1338.97f, -1.41f, 1701.4f);
            ambulanceAnim.transform.rotation = Quaternion.Euler(0f, 164f, 0f);
        }
     
		// This common tail runs for every level, including those no branch above matched.
		ambulanceAnim.SetActive (false);
        playScript.parkingPoint.SetActive(true);
		playScript.m_camera.SetActive (true);
		playScript.car.GetComponent<Rigidbody> ().isKinematic = false;
		playScript.assignTarget(playScript.car);
        playScript.burningPeople.SetActive(false);

		// Called on the car's component, so the HUD objects of that instance are shown.
		playScript.car.GetComponent<CollisionScript> ().showCanvas ();
		// The next Finish and StartAnim branch on the new count. For example, level 4 goes from 0
		// to 1, so its next finish again returns to the car, and the finish after that completes
		// the level.
		playScript.int_count++;
	}

	/// <summary>
	/// The air counterpart of BackToAmbulance for levels 5 and 7: it turns flying on, places
	/// objects, freezes the car, frees the flying ambulance, aims the chase target at it and bumps
	/// int_count.
	/// </summary>
	void BackToFlyingAmbulance(){

        GameManager.Instance.fly = true;
		playScript.flyingAmbulance.SetActive(true);
		playScript.flyingCam.SetActive(true);
		playScript.flyingUI.SetActive(true);
        if (PlayerPrefs.GetInt("levelConditions") == 5)
        {
            playScript.flyingAmbulance.transform.position = new Vector3(2121f, 20f, 1890f);
            playScript.flyingAmbulance.transform.rotation = Quaternion.Euler(0f, -100f, 0f);
            playScript.parkingPoint.transform.position = new Vector3(1340.97f, 10.46f, 1710.47f);
            playScript.parkingPoint.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            ambulanceAnim.transform.position = new Vector3(1338.97f, -1.41f, 1701.4f);
            ambulanceAnim.transform.rotation = Quaternion.Euler(0f, 164f, 0f);
        }
        else if (PlayerPrefs.GetInt("levelConditions") == 7)
        {
            playScript.car.transform.position = new Vector3(1004.58f, 16.3f, 1445.65f);
            playScript.car.transform.rotation = Quaternion.Euler(0f, 36.46f, 0f);
            playScript.parkingPoint.transform.position = new Vector3(1822.67f, 10f, 1786.8f);
            playScript.parkingPoint.transform.rotation = Quaternion.Euler(0f, 0f, 0f);
            ambulanceAnim.transform.position = new Vector3(1828.04f, -1.44f, 1783.27f);
            ambulanceAnim.transform.rotation = Quaternion.Euler(0f, -10.7f, 0f);
        
        }
		saving.SetActive (false);
        playScript.parkingPoint.SetActive(true);
		playScript.m_camera.SetActive (false);
		playScript.car.GetComponent<Rigidbody> ().isKinematic = true;
		playScript.flyingAmbulance.GetComponent<Rigidbody>().isKinematic = false;
		playScript.assignTarget(playScript.flyingAmbulance);
		  
		GameObject.Find ("tk2dCamera").GetComponent<tk2dcam> ().HideCarControlles ();
		showCanvas ();
		playScript.int_count++;
		
	}

	/// <summary>
	/// The timer and the pause button are moved at once (time 0) to local y 15 instead of being
	/// deactivated; showCanvas slides them back.
	/// </summary>
	public void hideCanvas(){
		map.SetActive(false);
		weapons.SetActive(false);
		controlles.SetActive(false);
		iTween.MoveTo(GameObject.Find ("timer"),iTween.Hash("y",15f,"time",0f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("pause_button"),iTween.Hash("y",15f,"time",0f,"delay",0f,"islocal",true,"easetype",iTween.EaseType.linear));
	
	}

	/// <summary>
	/// These local positions have to match the HUD layout, because hideCanvas moved the timer and
	/// the pause button away.
	/// </summary>
	public void showCanvas(){
		map.SetActive(true);
		weapons.SetActive(true);
		controlles.SetActive(true);
		iTween.MoveTo(GameObject.Find ("timer"),iTween.Hash("x",0.03f,"y",2.05f,"z",3.5f,"time",0.1f,"islocal",true,"delay",0f,"easetype",iTween.EaseType.linear));
		iTween.MoveTo (GameObject.Find ("pause_button"),iTween.Hash("x",3.42f,"y",2.05f,"time",0.1f,"islocal",true,"delay",0f,"easetype",iTween.EaseType.linear));
	
	}

	/// <summary>
	/// Setting level_completed also stops crashes from ending the game. The result screen slides to
	/// y 0 over 1 s (the game-complete screen on level 12), then iTween calls chartAdd.
	/// </summary>
	public void levelComplete(){
        GameManager.Instance.level_completed = true;
		hideCanvas();
		AudioListener.pause = true;
        if (PlayerPrefs.GetInt("levelConditions") == 12)
        {
            iTween.MoveTo(GameObject.Find("game_complete_screen"), iTween.Hash("y", 0f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.linear, "oncomplete", "chartAdd", "oncompletetarget", gameObject));
        }
        else {
			
            iTween.MoveTo(GameObject.Find("level_complete_screen"), iTween.Hash("y", 0f, "time", 1f, "delay", 0f, "easetype", iTween.EaseType.linear, "oncomplete","chartAdd","oncompletetarget",gameObject));
        }

        // Unlocks the next level only when the player is on the highest unlocked one: with "Level"
        // 4 and levelConditions 4 it becomes 5, replaying level 3 leaves it at 4, and 12 is the
        // cap.
        int level = PlayerPrefs.GetInt("Level");
        if (level == PlayerPrefs.GetInt("levelConditions") && level < 12)
        {
            level++;
            PlayerPrefs.SetInt("Level", level);
            print("level updated to " + PlayerPrefs.GetInt("Level"));
        }
	}

	/// <summary>
	/// Last step of the game-over path: shows an ad, then freezes the game. The 0.1 s Invoke runs
	/// on scaled time, so it fires before timeScale drops to 0.
	/// </summary>
	void unityAdd(){
		hideCanvas();
        TsAdsManager.ShowUnityAd();
		Invoke ("stuck", 0.1f);
	}
	void chartAdd(){
		hideCanvas();
		TsAdsManager.ShowChartboost();
		Invoke ("stuck", 0.1f);
	}
	/// <summary>
	/// Once scaled time is 0, Invoke calls and WaitForSeconds waits stop advancing, so the result
	/// screen stays until other code resets timeScale.
	/// </summary>
	void stuck(){
		print ("IN Stuck");
		Time.timeScale = 0;
		AudioListener.pause = true;
	}
	/// <summary>
	/// Translate works in the camera's local space, moving it 30 units/s back and 5 units/s down.
	/// </summary>
	void Update(){
		if(now){
			playScript.m_camera.transform.Translate(Vector3.back * Time.deltaTime*30f);
			playScript.m_camera.transform.Translate(Vector3.down * Time.deltaTime*5f);
		}
	}

    /// <summary>
    /// Hitting objects tagged "gameover", "Ground" or "TrafficCar" ends the game, unless the level
    /// is already complete or paused.
    /// </summary>
    void OnCollisionEnter(Collision c)
    {

        if (!GameManager.Instance.level_completed && !GameManager.Instance.pause)
        {
            if (c.gameObject.tag == "gameover" || c.gameObject.tag == "Ground" || c.gameObject.tag == "TrafficCar")
            {
                Debug.Log("gameover");
                GameOver();
            }
        }
    }

	public void GameOver(){
		// Once the game is over (a crash, or the countdown), a later contact is ignored, so the
		// screen slides in and the ad shows once.
		if (GameManager.Instance.game_over)
			return;
         
		  // Set before the screen moves, so the finish trigger sees the game over at once.
		  GameManager.Instance.game_over = true;
		playScript.car.GetComponent<Rigidbody> ().isKinematic = true;
		AudioListener.pause = true;
		hideCanvas();
		// The screen starts after 0.2 s and arrives 0.5 s later; then unityAdd runs.
		iTween.MoveTo(GameObject.Find("game_over_screen_1"), iTween.Hash("y", 0f, "time", 0.5f, "delay",0.2f,"easetype", iTween.EaseType.linear , "oncomplete", "unityAdd", "oncompletetarget", gameObject));
	}

    public void start_fading()
    {
        StartCoroutine(fadeOut());

    }

    /// <summary>
    /// Each step waits 0.07 s, raises alpha by 0.1 and starts a new coroutine for the next step
    /// instead of looping. Once alpha reaches 1, after about ten steps, it holds 0.3 s and hands
    /// over to fadeIn.
    /// </summary>
    public IEnumerator fadeOut()
    {
        fadeImg.SetActive(true);
        yield return new WaitForSeconds(0.07f);
        Color colr = fadeImg.GetComponent<Image>().color;
        tranparancy += 0.1f;
        colr.a = tranparancy;
        fadeImg.GetComponent<Image>().color = colr;
        if (fadeImg.GetComponent<Image>().color.a<1f)
        {
            StartCoroutine(fadeOut());
        }
        else
        {
			
          yield return new WaitForSeconds(0.3f);
            StartCoroutine(fadeIn());
        }
    }

    /// <summary>
    /// Works like fadeOut but with 0.15 s steps. At alpha 0 it raises FadeProcess, resets both
    /// counters, sets the image to clear white and hides it.
    /// </summary>
    private IEnumerator fadeIn()
    {
     
      yield return new WaitForSeconds(0.15f);
        Color colr = fadeImg.GetComponent<Image>().color;
        tranparancy1 -= 0.1f;
        colr.a = tranparancy1;
        fadeImg.GetComponent<Image>().color = colr;
        if (fadeImg.GetComponent<Image>().color.a>0f)
        {
            StartCoroutine(fadeIn());
        }
        else
        {
            GameManager.Instance.FadeProcess = true;
            tranparancy = 0f;
            tranparancy1 = 1f;
            fadeImg.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0f);
            fadeImg.SetActive(false);

        }
    }





}
