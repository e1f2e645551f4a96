/*
 * Boss enemy type that adds nothing to MSEnemy; its constructor only chains to the base.
 */
using UnityEngine;

public class BossRedTank : MSEnemy
{
    public BossRedTank()
        : base()
    {

    }
}
