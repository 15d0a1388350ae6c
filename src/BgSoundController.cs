/*
 * Keeps a single instance alive across scene loads, reachable through the static Instance
 * property.
 */
using UnityEngine;

public class BgSoundController : MonoBehaviour
{

    private static BgSoundController instance = null;
    public static BgSoundController Instance
    {
        get { return instance; }
    }

    // Use this for initialization
    void Awake()
    {
        // A later duplicate destroys its own object and returns early, so it never reaches
        // DontDestroyOnLoad.
        if (instance != null && instance != this)
        {
            DestroyObject(this.gameObject);
            return;
        }
        else
        {
            instance = this;
        }
        DontDestroyOnLoad(this.gameObject);

    }
}
