/*
 * Runs the main menu. On start it resets time scale, slides the Play and RateUs buttons and the
 * Logo into place, and swings the logo until its drop ends. Escape raises an exit dialog and sets
 * btnPress, which blocks the play, fun and rate handlers until btnNo lowers the dialog.
 */
using UnityEngine;

public class MainMenuEfftecs : MonoBehaviour
{
    /// <summary>
    /// True while the exit dialog is up; the Play, Fun and Rate Us handlers do nothing while it is
    /// set.
    /// </summary>
    private bool btnPress;
    private bool keepSwinging = true;

    private void Start()
    {
        // Puts time scale back to 1 in case it was left at 0 or another value, which would stall
        // the Invoke delays and tweens below.
        Time.timeScale = 1f;
        // A new AdMob interstitial is created and loaded only when GameManager reports firstTime.
        if (GameManager.Instance.firstTime)
        {
            TsAdsManager.InitializeAdmobInterstitial();
        }
        // Starts the logo wobble; it alternates every 0.4 s until FalseIt clears keepSwinging when
        // the logo's 2.1 s drop ends.
        Right();
        iTween.MoveTo(GameObject.Find("Play"), iTween.Hash("x", 0f, "time", 2f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
        iTween.MoveTo(GameObject.Find("Logo"), iTween.Hash("y", 0.65f, "time", 2.1f, "delay", 0, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "FalseIt", "oncompletetarget", this.gameObject));
        iTween.MoveTo(GameObject.Find("RateUs"), iTween.Hash("x", 0f, "time", 2f, "delay", 0.5f, "islocal", true, "easetype", iTween.EaseType.easeOutElastic));
        AudioListener.pause = false;
    }

    private void Update()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // GetKey is true on every frame the key is held, so the dialog tween restarts each frame
        // while Escape stays down.
        if (Input.GetKey(KeyCode.Escape))
        {
            // The dialog slides to local y 0 here and back to -15 in btnNo.
            iTween.MoveTo(GameObject.Find("Dialog"), iTween.Hash("y", 0f, "time", 0.5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
            btnPress = true;
        }
    }

    private void btnPlay()
    {
        if (btnPress == false)
        {
            Application.LoadLevel("levelselection");
        }
    }

    private void btnFun()
    {
        if (btnPress == false)
        {
            Application.OpenURL("https://play.google.com/store/apps/developer?id=Bluecrest%20Games&hl=en");
        }
    }

    private void btnRateUs()
    {
        if (btnPress == false)
        {
            TsAdsManager.RateUs();
        }
    }

    private void btnYes()
    {
        Application.Quit();
    }

    private void btnNo()
    {
        btnPress = false;
        iTween.MoveTo(GameObject.Find("Dialog"), iTween.Hash("y", -15f, "time", 0.5f, "delay", 0.1f, "islocal", true, "easetype", iTween.EaseType.linear));
    }

    private void Right()
    {
        iTween.RotateTo(GameObject.Find("Logo"), iTween.Hash("z", 15f, "time", 0.4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        // Each call queues the opposite side 0.4 s later, matching the 0.4 s tween: Right at 0 s,
        // Left at 0.4 s, Right at 0.8 s, and so on.
        if (keepSwinging)
        {
            Invoke("Left", 0.4f);
        }
        else
        {
            // Once FalseIt has run, the chain stops here by sending the logo back to z 0 instead
            // of queuing Left.
            iTween.RotateTo(GameObject.Find("Logo"), iTween.Hash("z", 0f, "time", 0.4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        }
    }

    private void Left()
    {
        iTween.RotateTo(GameObject.Find("Logo"), iTween.Hash("z", -15f, "time", 0.4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        if (keepSwinging)
        {
            Invoke("Right", 0.4f);
        }
        else
        {
            iTween.RotateTo(GameObject.Find("Logo"), iTween.Hash("z", 0f, "time", 0.4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
        }
    }

    /// <summary>
    /// Any Right or Left still pending runs once more, sees keepSwinging false and straightens the
    /// logo, not keeping the loop going.
    /// </summary>
    private void FalseIt()
    {
        keepSwinging = false;
        iTween.RotateTo(GameObject.Find("Logo"), iTween.Hash("z", 0f, "time", 0.4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear, "oncomplete", "Straight", "oncompletetarget", this.gameObject));
    }

    private void Straight()
    {
        // Called when FalseIt's tween completes, and repeats the rotation to z 0 over 0.4 s.
        iTween.RotateTo(GameObject.Find("Logo"), iTween.Hash("z", 0f, "time", 0.4f, "delay", 0f, "islocal", true, "easetype", iTween.EaseType.linear));
    }
}
