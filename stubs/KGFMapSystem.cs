// Working replacement for the KGFMapSystem minimap plug-in: the map follows its target across the
// ground, keeping its own height. Nothing is drawn.
using UnityEngine;

public class KGFMapSystem : MonoBehaviour
{
    GameObject target;

    public void SetTarget(GameObject target)
    {
        this.target = target;
    }

    void Update()
    {
        if (target)
            transform.position = new Vector3(target.transform.position.x, transform.position.y, target.transform.position.z);
    }
}
