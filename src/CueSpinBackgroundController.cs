/*
 * Switches this object's BoxCollider on or off on request; the collider is cached in Start, so
 * these calls need Start to have run first.
 */
using UnityEngine;

public class CueSpinBackgroundController : MonoBehaviour
{
    private BoxCollider coll;
    void Start()
    {
        coll = this.GetComponent<BoxCollider>();
    }

    public void enableCollider()
    {
        coll.enabled = true;
    }
    public void disableCollider()
    {
        coll.enabled = false;
    }
}
