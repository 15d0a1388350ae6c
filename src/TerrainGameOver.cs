/*
 * Calls CollisionScript.GameOver on contact with anything tagged terrain.
 */
using UnityEngine;

public class TerrainGameOver : MonoBehaviour
{

    // Use this for initialization
    private void Start ()
    {
		
    }

    private void OnCollisionEnter(Collision o)
    {
        if (o.gameObject.tag == "terrain")
        {
            this.gameObject.GetComponent<CollisionScript>().GameOver();
        }      
    }

    /// <summary>
    /// OnTriggerStay runs on every physics step while the overlap lasts, so GameOver may be called
    /// repeatedly.
    /// </summary>
    private void OnTriggerStay(Collider c)
    {
        if (c.gameObject.tag == "terrain")
        {
            this.gameObject.GetComponent<CollisionScript>().GameOver();
        }  
    }
}
