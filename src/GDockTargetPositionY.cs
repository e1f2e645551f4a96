/*
 * Takes the height from the target's MSGameObject parent when one exists and otherwise from the
 * info's TargetPosition; x and z keep their current values.
 */
using UnityEngine;

/// <summary>
/// 타겟의 높이값으로 자신을 이동 시킨다.
/// 단, 지면의 경우는 높이값을 바꾸지 않는다.
/// </summary>
public class GDockTargetPositionY : MonoBehaviour
{
    protected virtual void OnSetInfo(IGTargetInfo info)
    {
        if(!EObjectTagsExtensions.IsGround(info.TargetTrans.tag))
        {
            Vector3 newPosition = transform.position;
            // Using the parent object's root position aligns with the unit as a whole rather than
            // with the exact transform that was hit.
            var heroObject = GComponentUtil.GetComponentInParent<MSGameObject>(info.TargetTrans);
            if(heroObject != null)
            {
                newPosition.y = heroObject.CachedTrans.position.y;
            }
            else
            {
                newPosition.y = info.TargetPosition.y;
            }
            transform.position = newPosition;
        }
    }
}
