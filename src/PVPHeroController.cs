/*
 * Drives a hero's PVP combat. Each frame, unless waiting, finished or dead, it picks the nearest
 * living registered target on the hero's own PVP floor, turns toward it, and attacks once facing
 * it. Messages toggle the wait flag and end the fight, and SetTarget registers targets.
 */
using UnityEngine;
using System.Collections.Generic;

public class PVPHeroController : MSHeroController
{
    /// <summary>
    /// Targets are only added, never removed; dead ones are filtered out at search time.
    /// </summary>
    List<MSGameObject> _listTarget = new List<MSGameObject>();
    bool _gameOver;
    public bool m_bWait;

    protected override void OnEnable()
    {
        _gameOver = false;

        UpdateLeftRightDirection ld = MSUtil.FindComponentInChildren_Parent<UpdateLeftRightDirection>(gameObject);
        if (ld != null)
        {
            ld.IsCurDirection = true;
        }
        GMessenger.AddListener("PvpGameOver", PvpGameOver);
        GMessenger.AddListener("PVPReady", PVPReady);

		GMessenger.AddListener("PvpPauseAttack", pauseAttack);
		GMessenger.AddListener("PvpResumeAttack", resumeAttack);
    }

    protected override void OnDisable()
    {
        GMessenger.RemoveListener("PvpGameOver", PvpGameOver);
        GMessenger.RemoveListener("PVPReady", PVPReady);

		GMessenger.RemoveListener("PvpPauseAttack", pauseAttack);
		GMessenger.RemoveListener("PvpResumeAttack", resumeAttack);

        CancelInvoke();
    }


    public void SetTarget(MSGameObject target)
    {
        _listTarget.Add(target);
    }

    public MSGameObject searchNearestEnemy()
    {
        // Distance is measured on x only. On a tie, the earlier target in the list wins because
        // the test is strict.
        List<MSGameObject> list = _listTarget.FindAll(rhs=>!rhs.IsDead && rhs.CurrentPVPFloor == Owner.CurrentPVPFloor);
        float distX = float.PositiveInfinity;
        MSGameObject target = null;
        foreach (MSGameObject obj in list)
        {
            float d = Mathf.Abs(obj.CachedTrans.position.x - Owner.CachedTrans.position.x);
            if (d < distX)
            {
                target = obj;
                distX = d;
            }
        }

        return target;
    }

    void pauseAttack()
    {
        m_bWait = true;
    }

	void resumeAttack()
	{
		m_bWait = false;
	}

    void PvpGameOver()
    {
        // Stops movement and stands the hero; the flag stays set until OnEnable runs again.
        _gameOver = true;
        this.Locomotion.Stop();
        Stand();
    }

    void PVPReady()
    {
        m_bWait = false;
    }


	protected virtual void changeOwnerDirction()
	{
		if (Owner.Target == null)
			return;
		
    // When the target and centre share the same x, the current direction is kept.
    if (Owner.Target.transform.position.x < Owner.Center.position.x)
    {
      Owner.CurDirection = MSDirection.Left;
    }
    else if (Owner.Center.position.x < Owner.Target.transform.position.x)
    {
      Owner.CurDirection = MSDirection.Right;
    }
	}

    protected override void Update()
    {
        if ( m_bWait || _gameOver || Owner.IsDead)
            return;

        Owner.Target = searchNearestEnemy();
        changeOwnerDirction();
        if (Owner.Target != null)
			PvpAttack();
		


    }
    private void PvpAttack()
    {
        // Attacks only when the hero already faces the target, but the attack-line flags below are
        // set on every frame that has a target.
        if (IsLookAtPoint(Owner.Target.CachedTrans.position))
        {
            Attack(Owner.Target);
            SetWeaponTarget(Owner.Target.Center);
            m_attackLineTarget = Owner.Target;
        }
		m_isTargetedByInput = false;
		m_isTargetedByAttackLine = true;
    }
}
