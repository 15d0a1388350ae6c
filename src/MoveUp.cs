/*
 * Bobs the object between local y 0.25 and -0.16; Up and Down each tween for 0.6 s, then Invoke
 * the other.
 */
using UnityEngine;

public class MoveUp : MonoBehaviour
{
    private void Start ()
    {
        Up();
    }

    private void Up()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", 0.25f, "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.linear));
        Invoke("Down", 0.6f);
    }

    private void Down()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", -0.16f, "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.linear));
        Invoke("Up", 0.6f);
    }
}
