/*
 * Runs a paged level-select screen. Levels holds one page per level, rightCounter indexes the
 * visible one, and the left and right handlers step it between 0 and 9, switching pages and
 * enabling or disabling the arrow buttons at the ends. Start opens on the last chosen level from
 * PlayerPrefs "levelConditions" and hides the locks of unlocked levels. btnLevel saves the chosen
 * level, shows an interstitial and the loading menu, runs a timed fill bar and loads "playscreen"
 * asynchronously.
 */
using UnityEngine;
using System.Collections;

public class LevelsScript2 : MonoBehaviour
{
    private static int Level = 1;
    private static int levelConditions = 1;
    private float fill;
    private int rightCounter;
    private bool btnPress;
    private bool btnLCheck;
    private bool btnRCheck;

    public GameObject loadingMenu;
    public GameObject[] locks;
    public GameObject[] Levels;

	void Start () 
    {
        Time.timeScale = 1;
        AudioListener.pause = false;
        if (PlayerPrefs.GetInt("Level") == 0)
        {
            PlayerPrefs.SetInt("Level",1);
        }
        if(PlayerPrefs.GetInt("levelConditions") == 0)
        {
            PlayerPrefs.SetInt("levelConditions",1);
        }
        // The page index is the level minus one: level 4 shows Levels[3] and hides Levels[2].
        if(PlayerPrefs.GetInt("levelConditions") >= 1 && PlayerPrefs.GetInt("levelConditions") <= 10)
        {
            rightCounter = PlayerPrefs.GetInt("levelConditions")-1;
            Debug.Log("first" + rightCounter);
            Levels[rightCounter].SetActive(true);
            if(PlayerPrefs.GetInt("levelConditions") > 1)
            {
                Levels[rightCounter - 1].SetActive(false);
            }
            // At an end, the arrow's tk2dButton is disabled and its check flag is set, which the
            // step handlers also test.
            if(PlayerPrefs.GetInt("levelConditions") == 10)
            {
                GameObject.Find("Right").GetComponent<tk2dButton>().enabled = false;
                btnRCheck = true;
                Debug.Log("third");
             
            }
            else if (PlayerPrefs.GetInt("levelConditions") == 1)
            {
                GameObject.Find("Left").GetComponent<tk2dButton>().enabled = false;
                btnLCheck = true;
                Debug.Log("sec");
            }
        }
        btnPress = false;
        Level = 1;

		print(PlayerPrefs.GetInt("Level"));

        // The loop is zero-based: with Level 3, locks[0] to locks[2] are hidden.
        for (int i = 0; i < PlayerPrefs.GetInt("Level"); i++)
        {
            locks[i].SetActive(false);
        }
    }

    void Update() 
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if (Input.GetKey (KeyCode.Escape)) 
		{
			Application.LoadLevel("menu");
		}
	}

    void btnLevel(int num)
    {
        if (btnPress == false && num <= PlayerPrefs.GetInt("Level"))
        {
            TsAdsManager.ShowAdmobInterstitial();
            PlayerPrefs.SetInt("levelConditions", num);
            loadingMenu.SetActive(true);
            StartCoroutine(FillBar());
            // btnPress turns true on the first accepted press, so later taps cannot start another
            // load or fill.
            btnPress = true;
            Application.LoadLevelAsync("playscreen");
        }
    }

    /// <summary>
    /// 500 steps of 0.002 add 1.0 to fill, which fills the bar from empty over at least 5 seconds
    /// (500 × 0.01 s).
    /// </summary>
    IEnumerator FillBar()
    {
        float time = 0.01f;
        float val = 0.002f;
        for (int i = 0; i < 500; i++) 
        {
            fill = fill + val;
            yield return new WaitForSeconds (time);
			// Filling is looked up on every step, so it must exist and be active for the whole
			// fill; the clip width grows from 0.002 toward 1.
			GameObject.Find ("Filling").GetComponent<tk2dClippedSprite> ().ClipRect = new Rect (0, 0, fill, 1);
				
		}
	}

    void leftBtnFunc()
    {
        if(rightCounter >= 0 && btnLCheck == false)
        {
            rightCounter--;
            Levels[rightCounter].SetActive(true);
            Levels[rightCounter + 1].SetActive(false);
            // From page 1, a left step shows Levels[0], hides Levels[1] and disables Left, so
            // btnLCheck stops further steps.
            if(rightCounter == 0)
            {
                GameObject.Find("Left").GetComponent<tk2dButton>().enabled = false;
                btnLCheck = true;
            }
            if(rightCounter < 9)
            {
                GameObject.Find("Right").GetComponent<tk2dButton>().enabled = true;
                btnRCheck = false;
            }
        } 
    }

    void rightBtnFunc()
    {
        if(rightCounter < 10 && btnRCheck == false)
        {
            rightCounter++;
            Levels[rightCounter].SetActive(true);
            Levels[rightCounter - 1].SetActive(false);
            // From page 8, a right step reaches 9 and disables Right; btnRCheck then keeps
            // rightCounter from passing 9.
            if(rightCounter == 9)
            {
                GameObject.Find("Right").GetComponent<tk2dButton>().enabled = false;
                btnRCheck = true;
            }
            if(rightCounter > 0)
            {
                GameObject.Find("Left").GetComponent<tk2dButton>().enabled = true;
                btnLCheck = false;
            }
        }
    }
}
