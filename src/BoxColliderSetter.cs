/*
 * Sets this object's BoxCollider to AreaSize by AreaSize by 100; a missing collider or a
 * non-positive size leaves it unchanged.
 */
using UnityEngine;

public class BoxColliderSetter : MonoBehaviour
{
    void OnSetInfo(IGAreaAttackInfo info)
    {
        BoxCollider boxColider = GetComponent<BoxCollider>();
        if (boxColider != null && info.AreaSize > 0)
        {
            Vector3 _newSize = new Vector3(info.AreaSize, info.AreaSize, 100f);
            boxColider.size = _newSize;
        }
    }
}
