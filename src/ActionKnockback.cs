/*
 * Pushes the owning unit away from an attack point and then passes the hit on to ActionDamage.
 * KnockBack adds horizontal and vertical speed to the Locomotion component and sets the flag that
 * IsKnockback reports. The push ends at whichever comes first: a one-second coroutine, or Update
 * seeing the unit on the ground again. _jump makes Update wait until the unit has left the ground
 * when the vertical push is above 1.
 */
using UnityEngine;
using System.Collections;

public class ActionKnockback : ActionComponent<IGBaseicState>
{
    private Locomotion _loco;
    private int _distanceY;
    private bool _isKnockback;
    private bool _jump = false;
	private GDuration _knockbackDuration = new GDuration();
	
	public bool IsKnockback
	{
		get{ return _isKnockback; }
	}
	
	// Use this for initialization
	protected override void Awake () {
        base.Awake();
        // Locomotion is looked up on the components object first, then on the owner. If neither
        // has one, the push is skipped but damage is still dealt at the end of KnockBack.
        _loco = _actionOwner.ComponentsObject.GetComponent<Locomotion>();
        if (_loco == null)
        {
            _loco = _actionOwner.Owner.GetComponent<Locomotion>();
        }
	}

    public void KnockBack(int damage, int percent, Vector3 attackPosition, int objectType, int distanceX, int distanceY = 1, bool ignoreDirection = false)
    {
		if( _loco != null)
		{
			// EnableBuff asks the GameStatus singleton whether a debuff with this percent takes
			// effect. When it refuses, no push happens.
			if( EnableBuff( percent ) == true )
			{
				Transform parent = _actionOwner.Owner.CachedTrans;

				int dir = MSUtil.GetTargetDir(attackPosition, parent.position);

				if (ignoreDirection)
				{
                    // Debuff控制类型，不考虑方向直接添加速度
					dir = 1;
				}

				_knockbackDuration.Start(1.0f);
				_loco.AddVX = dir * distanceX;
                _loco.AddVY = _distanceY = distanceY;
                // With distanceY above 1 the unit is expected to leave the ground first, so _jump
                // stays false until Update sees it airborne. Otherwise the stop-on-landing check
                // is armed at once.
                if (distanceY > 1)
                {
                    _jump = false;
                }
                else
                {
                    _jump = true;
                }
				StartCoroutine(StopKnockBack());

				_isKnockback = true;
			}

		}
        ActionDamage ad = _actionOwner.ComponentsObject.GetComponent<ActionDamage>();
        ad.Hit(transform, null, EWeaponAttackTypes.Gun, string.Empty, string.Empty, string.Empty, damage, objectType, 1, 1, 100, 0, 0, 0, 0, 100, 100, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (_loco == null)
        {
            return;
        }
        if (!_jump)
        {
            if (!_loco.IsGrounded)
            {
                _jump = true;
            }
            else
            {
                return;
            }
        }
        if (_isKnockback && _loco.IsGrounded && _distanceY > 0)
        {
            DoStopKnockBack();
        }
    }

	bool EnableBuff( int percent)
	{
		GameStatus gs = GUnitySingleton<GameStatus>.instance;

		return gs.EnableDebuff( percent );
	}

	IEnumerator StopKnockBack()
	{
        yield return new WaitForSeconds(1.0f);
        DoStopKnockBack();
	}

	public void DoStopKnockBack()
	{
        _loco.AddVX = 0f;
        _loco.AddVY = 0f;
		_isKnockback = false;
	}
}
