using UnityEngine;

public class WaterGameOver : MonoBehaviour {

	void Start () {
	
	}

    /// <summary>
    /// Fires every physics step while overlapping water, so GameOver can repeat.
    /// </summary>
    void OnTriggerStay(Collider o)
    {
        if (o.gameObject.tag == "water")
        {
            gameObject.GetComponent<CollisionScript>().GameOver();
        }
    }
}
