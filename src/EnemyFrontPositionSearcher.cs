/*
 * Finds a point just in front of the enemy that SearchEnemy returns. It takes the enemy's position
 * and moves x left by the radius of the enemy's capsule collider, or by a fixed 220 when that
 * collider is not a capsule.
 */
using UnityEngine;

public class EnemyFrontPositionSearcher : EnemySearcher
{
    /// <summary>
    /// Used only when the collider is not a CapsuleCollider. For example, an enemy at x 1000 gives
    /// a point at 780.
    /// </summary>
    const float BasicOffset = 220f;

    public override bool SearchTargetPosition(ref Vector3 searched)
    {
        MSEnemy enemy = SearchEnemy();
        if(enemy == null)
        {
            return false;
        }

        searched = enemy.transform.position;
        CapsuleCollider capsule = enemy.skeletonAnim.collider as CapsuleCollider;
        if(capsule == null)
        {
            searched.x -= BasicOffset;            
        }
        else
        {
            searched.x -= capsule.radius;
        }
        
        return true;
    }   
}
