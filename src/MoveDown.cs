/*
 * Bobs the object between local y 0.96 and 0.5, with Down and Up each tweening for 0.6 s and then
 * Invoking the other.
 */
using UnityEngine;

public class MoveDown : MonoBehaviour
{
    private void Start ()
    {
        Down();
    }

    private void Down()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", 0.5f, "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.linear));
        Invoke("Up", 0.6f);
    }

    private void Up()
    {
        iTween.MoveTo(gameObject, iTween.Hash("y", 0.96f, "time", 0.6f, "islocal", true, "easetype", iTween.EaseType.linear));
        Invoke("Down", 0.6f);
    }
}
