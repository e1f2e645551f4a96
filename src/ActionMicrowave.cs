/*
 * Holds a timed defence buff. Buff stores the heal effect name and the source ActionBuff, picks
 * defence level 2 when hp-up is positive and 3 otherwise, and writes that level to the owner's
 * data. It then starts EndBuff, which zeroes the component's own level after the given time.
 */
using System.Collections;
using UnityEngine;

// 微波
public class ActionMicrowave : ActionComponent<IGBaseicState>, IGInvincible
{
    private bool _active;
    
	private int _defenceBuff;
	private float _defencePercent;
	private float _hpUpPercent;
	private string _healEffectName;
	private ActionBuff _buff;
	
	public int DefenceBuff
	{
		get{ return _defenceBuff; }
	}
	
	public float DefencePercent
	{
		get{ return _defencePercent; }
	}
	
	public float HpUpPercent
	{
		get{ return _hpUpPercent; }
	}
	
    protected override void Awake()
    {
        base.Awake();
    }

	public void Buff(float time, int defencePercent, int hpUpPercent, string effectName, ActionBuff buff)
	{
		_buff = buff;
		_healEffectName = effectName;
		
		if( hpUpPercent > 0)
		{
			_defenceBuff = 2;
		}
		else
		{
			_defenceBuff = 3;
		}
		
		_actionOwner.Owner.GameObjectData.DefenceBuff = _defenceBuff;
		
		// Percents are stored as fractions, e.g. 25 becomes 0.25.
		_defencePercent = (float)defencePercent/100.0f;
		_hpUpPercent = (float)hpUpPercent/100.0f;
		
		StartCoroutine( EndBuff(time) );
    }
	
	IEnumerator EndBuff(float time)
	{
		yield return new WaitForSeconds(time);
		
		_defenceBuff = 0;
	}
	
	public void ShowHealEffect()
	{
		_buff.ShowBuffEffect( _healEffectName );
	}

    public bool IsInvincible
    {
        get { return _active; }
    }
}
