/*
 * Forwards the KeepAttackTime from an OnSetInfo message to the Despawn method of the
 * GObjectDespawner on the same object.
 */
using UnityEngine;

public class GObjectDespawnTimeSetter : MonoBehaviour
{
    GObjectDespawner _despawner;
    // Use this for initialization
    void Awake()
    {

        _despawner = GetComponent<GObjectDespawner>();

    }

    void OnSetInfo(IGKeepAttack info)
    {
        _despawner.Despawn(info.KeepAttackTime);
    }
}
