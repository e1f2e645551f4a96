/*
 * Copies TargetTrans's world rotation onto this object every frame while active; nothing happens
 * while TargetTrans is unset.
 */
using UnityEngine;

public class SyncObjectRotation : MonoBehaviour
{
    private Transform target;

    public Transform TargetTrans
    {
        get { return target; }
        set { target = value; }
    }

    void Start()
    {

    }

    void Update()
    {
        if (gameObject.activeSelf == false)
            return;

        if (target != null)
        {
            transform.rotation = target.transform.rotation;
        }
    }
}
