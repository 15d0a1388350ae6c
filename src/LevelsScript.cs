/*
 * Animates a level-select screen. Start slides eight panels, L1 to L8, in on one axis, and each
 * tween's completion callback on this object moves that panel on y to its resting place. Start
 * also hides the lock objects l1 to lN for the N unlocked levels stored in PlayerPrefs "Level".
 * btnLevel saves a chosen unlocked level to "levelConditions" and loads "playscreen"
 * synchronously.
 */
using UnityEngine;

public class LevelsScript : MonoBehaviour
{
    private static int Level = 1;
    private static int levelConditions = 1;
    private float delay = 0.5f;
    private bool btnPress;

    public GameObject loadingMenu;

	void Start () 
    {
        btnPress = false;
        Level = 1;
        // L1 and L5 end at x -2.84 and L4 and L8 at x 2.9, while L2, L3, L6 and L7 first move on
        // y; every one of these tweens takes 1 s.
        iTween.MoveTo(GameObject.Find("L1"), iTween.Hash("x", -2.84f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position1", "oncompletetarget", gameObject));
        iTween.MoveTo(GameObject.Find("L5"), iTween.Hash("x", -2.84f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position5", "oncompletetarget", gameObject));
        iTween.MoveTo(GameObject.Find("L2"), iTween.Hash("y", -1.1f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position2", "oncompletetarget", gameObject));
        iTween.MoveTo(GameObject.Find("L3"), iTween.Hash("y", -1.1f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position3", "oncompletetarget", gameObject));
        iTween.MoveTo(GameObject.Find("L6"), iTween.Hash("y", 0.445f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position6", "oncompletetarget", gameObject));
        iTween.MoveTo(GameObject.Find("L7"), iTween.Hash("y", 0.445f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position7", "oncompletetarget", gameObject));
        iTween.MoveTo(GameObject.Find("L4"), iTween.Hash("x", 2.9f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position4", "oncompletetarget", gameObject));
        iTween.MoveTo(GameObject.Find("L8"), iTween.Hash("x", 2.9f, "time", 1f, "easetype", iTween.EaseType.easeOutBack, "oncomplete", "position8", "oncompletetarget", gameObject));
        // GetInt gives 0 when the key was never saved, so a first run counts as one unlocked
        // level.
        if(PlayerPrefs.GetInt("Level") == 0)
        {
            PlayerPrefs.SetInt("Level",1);
        }
        Debug.Log(PlayerPrefs.GetInt("Level"));
        // The loop is one-based: with Level 3, l1, l2 and l3 are hidden. GameObject.Find skips
        // inactive objects, so each must exist and be active here.
        for (int i = 1; i <= PlayerPrefs.GetInt("Level"); i++)
        {
            GameObject.Find("l" + i).SetActive(false);
        }

    }

    /// <summary>
    /// iTween calls these by the name given as oncomplete in Start, so renaming a method breaks the
    /// second stage of its panel.
    /// </summary>
    void position1()
    {
        iTween.MoveTo(GameObject.Find("L1"), iTween.Hash("y", 0.44f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void position5()
    {
        iTween.MoveTo(GameObject.Find("L5"), iTween.Hash("y", -1.16f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void position2()
    {
        iTween.MoveTo(GameObject.Find("L2"), iTween.Hash("y", 0.445f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void position3()
    {
        iTween.MoveTo(GameObject.Find("L3"), iTween.Hash("y", 0.445f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void position6()
    {
        iTween.MoveTo(GameObject.Find("L6"), iTween.Hash("y", -1.15f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void position7()
    {
        iTween.MoveTo(GameObject.Find("L7"), iTween.Hash("y", -1.15f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void position4()
    {
        iTween.MoveTo(GameObject.Find("L4"), iTween.Hash("y", 0.44f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void position8()
    {
        iTween.MoveTo(GameObject.Find("L8"), iTween.Hash("y", -1.16f, "time", 0.5f, "easetype", iTween.EaseType.easeOutBack));
    }

    void Update() 
    {
        // GetKey is true on every frame the key is held, not just the first.
        if(Input.GetKey(KeyCode.Escape))
        {
            Application.LoadLevel("menu");
        }
	}

    void btnLevel(int num)
    {
        // Only unlocked levels load: num 4 with Level 3 does nothing.
        if (btnPress == false && num <= PlayerPrefs.GetInt("Level"))
        {
            PlayerPrefs.SetInt("levelConditions", num);
            loadingMenu.SetActive(true);
            Application.LoadLevel("playscreen");
        }
    }
}
