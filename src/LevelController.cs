/*
 * Runs a level-select screen. Start reads the unlocked-level count from PlayerPrefs "Level" and
 * brightens that many buttons. A button press saves the chosen level to "levelConditions" and
 * starts an async load of "playscreen", and Update then draws the load progress as a clipped
 * sprite. The pressing flag is set once a load starts and blocks Escape and GotoMenu from leaving
 * mid-load.
 */
using UnityEngine;

public class LevelController : MonoBehaviour 
{
    public AsyncOperation bar;
    public GameObject[] levelsButton;
    public GameObject[] levelsLock;
    public GameObject loadingMenu;
	public GameObject filling;
    private bool isOk = false;
    private bool pressing;
    private int playIt = -1;

	void Start () 
    {
        AudioListener.pause = false;
        Time.timeScale = 1f;
	    // PlayerPrefs.GetInt returns 0 for a missing key, so 0 means first run; both keys are then
	    // seeded with 1.
	    if(PlayerPrefs.GetInt("Level") == 0)
        {
            PlayerPrefs.SetInt("Level",1);
        }
        if(PlayerPrefs.GetInt("levelConditions") == 0)
        {
            PlayerPrefs.SetInt("levelConditions",1);
        }
        pressing = false;

        // Buttons up to Level are tinted opaque white, so levelsButton needs at least Level
        // entries.
        for(int i = 0; i < PlayerPrefs.GetInt("Level"); i++)
        {
            levelsButton[i].GetComponent<tk2dSprite>().color = new Color32(255,255,255,255);
        }

    }
	
	void Update () 
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        if(Input.GetKey(KeyCode.Escape) && pressing == false)
        {
            Application.LoadLevel("menu");
        }

	    

        if(isOk)
        {
            // isOk is set only after bar is assigned, so bar is non-null here; a progress of 0.45
            // shows 45% of the filling width.
            if(bar.isDone)
            {
                filling.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, 1, 1);
            }
            else
            {
                if(bar.progress > 0)
                {
                    filling.GetComponent<tk2dClippedSprite>().ClipRect = new Rect(0, 0, bar.progress, 1);

                }
            }
        }
	}

    public void OnButtonClick(int  num)
    {
        for(int i = 0; i < PlayerPrefs.GetInt("Level"); i++)
        {
            // num 3 with Level 5 passes (2 < 5); the first pass sets pressing, so later passes
            // skip the body.
            if (num - 1 < PlayerPrefs.GetInt("Level") && pressing == false)
            {
                playIt = num;
                if(num == i)
                {
                    levelsButton[i].transform.localScale = new Vector3(1.1f, 1.1f, 1.1f);
                }
                else
                {
                    levelsButton[i].transform.localScale = new Vector3(1f, 1f, 1f);
                }
                PlayerPrefs.SetInt("levelConditions", playIt);
                loadingMenu.SetActive(true);
                pressing = true;
                bar = Application.LoadLevelAsync("playscreen");
                isOk = true;
                TsAdsManager.ShowAdmobInterstitial();
            }
        }
        
    }

    public void playButton()
    {
        // playIt stays -1 until a level button sets it, so this does nothing before a choice is
        // made, nor once a load has begun.
        if (playIt >= 1 && playIt <= 10 && pressing == false)
        {
            PlayerPrefs.SetInt("levelConditions", playIt);
            loadingMenu.SetActive(true);
            bar = Application.LoadLevelAsync("playscreen");
            isOk = true;
            TsAdsManager.ShowAdmobInterstitial();
        }
    }

    public void GotoMenu()
    {
        if (pressing == false)
        {
            Application.LoadLevel("menu");
        }
    }
}
