using UnityEngine;

public class WaterGameOver : MonoBehaviour {

	void Start () {
	
	}

    /// <summary>
    /// Fires every physics step while overlapping water; GameOver acts on the first call only.
    /// </summary>
    void OnTriggerStay(Collider o)
    {
        if (o.gameObject.tag == "water")
        {
            gameObject.GetComponent<CollisionScript>().GameOver();
        }
    }
}
