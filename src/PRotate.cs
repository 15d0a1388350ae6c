/*
 * Flashes the MeshRenderer on and off, visible for 0.5 s and then hidden for 0.5 s, by having OnIt
 * and OffIt Invoke each other.
 */
using UnityEngine;

public class PRotate : MonoBehaviour
{
    private void Start()
    {
        OnIt();
    }

    private void OnIt()
    {
        this.gameObject.GetComponent<MeshRenderer>().enabled = true;
        Invoke("OffIt", 0.5f);
    }

    private void OffIt()
    {
        this.gameObject.GetComponent<MeshRenderer>().enabled = false;
        Invoke("OnIt", 0.5f);
    }
}
