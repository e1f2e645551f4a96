using UnityEngine;

/// <summary>
/// Part of a lift that tells enemies they touch it; LiftController clears canMove when the lift
/// starts moving.
/// </summary>
public class CollisionEnemyNotifier : MonoBehaviour
{
    public bool canMove = true;
}
