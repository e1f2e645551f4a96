/*
 * Makes a Locomotion jump on its own when a step up lies ahead. Each physics tick it casts two
 * rays straight down from 1000 units above the object, one 50 units and one 200 units ahead in the
 * facing direction. It calls Jump when both rays land on different BoxColliders and the far box's
 * top is higher than the near box's top by less than the Locomotion's jumpHeight. OnDrawGizmos
 * draws the same two probe lines.
 */
using UnityEngine;
using Define = GameDefine;

/// <summary>
/// ジャンプコントローラ
/// </summary>
public class JumpController : MonoBehaviour
{
    private Locomotion _locomotion = null;

#region MonoBehaviour
    private void Awake()
    {
        // The Locomotion may sit on this object or on a parent; if none is found, both FixedUpdate
        // and OnDrawGizmos do nothing.
        _locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
    }

    private void FixedUpdate()
    {
        if (null == _locomotion) return;

        Vector3 position = transform.position;
        RaycastHit firstHit;
        // GetDir returns -1 or 1 once the Locomotion has been given a direction, so the 50-unit
        // offset lands in front of the character; until then it is 0 and the ray falls at the
        // character's own x.
        Physics.Raycast(new Vector3( position.x + 50f * _locomotion.GetDir(),
                                     position.y + 1000f,
                                     position.z ),
                        Vector3.down,
                        out firstHit,
                        2000f);

        if( firstHit.collider != null && firstHit.collider is BoxCollider )
        {
            BoxCollider firstBoxCollider = (BoxCollider)firstHit.collider;
            RaycastHit secondHit;
            Physics.Raycast( new Vector3( position.x + 200f * _locomotion.GetDir(),
                                         position.y + 1000f,
                                         position.z ),
                            Vector3.down,
                            out secondHit,
                            2000f);

            // Both rays hitting the same box means there is no separate step ahead, so no jump is
            // tried.
            if( secondHit.collider != null &&
                secondHit.collider is BoxCollider
                && firstHit.collider != secondHit.collider )
            {
                BoxCollider secondBoxCollider = (BoxCollider)secondHit.collider;

                if( secondBoxCollider.bounds.max.y > firstBoxCollider.bounds.max.y )
                {
                    // The step must be higher but still within jumpHeight, with jumpHeight
                    // compared as a height; for example, with the near top at 0 and jumpHeight
                    // 500, a far top at 300 triggers a jump and a far top at 600 does not.
                    if( secondBoxCollider.bounds.max.y <
                        firstBoxCollider.bounds.max.y + _locomotion.jumpHeight )
                    {
                        // A height of 0 makes Jump use jumpHeight. Because the commander is null,
                        // the call is refused whenever the Locomotion has a LockTrigger set, and
                        // Jump itself still needs the character to be on the ground.
                        _locomotion.Jump(0, null);
                    }
                }
            }
        }
    }

    private void OnDrawGizmos()
    {
        if (null == _locomotion) return;

        Vector3 position = transform.position;
        Gizmos.color = Color.magenta;
        Gizmos.DrawLine(new Vector3(position.x + 50f * _locomotion.GetDir(),
                                   position.y + 10000f,
                                   position.z),
                        new Vector3(position.x + 50f * _locomotion.GetDir(),
                                   position.y - 10000f,
                                   position.z));

        // The magenta line is drawn ±10000 units long, while the cyan line is ±1000 like the real
        // probes.
        Gizmos.color = Color.cyan;
        Gizmos.DrawLine( new Vector3(position.x + 200f * _locomotion.GetDir(),
                                     position.y + 1000f,
                                     position.z),
                         new Vector3(position.x + 200f * _locomotion.GetDir(),
                                     position.y - 1000f,
                                     position.z));
    }
#endregion
}
