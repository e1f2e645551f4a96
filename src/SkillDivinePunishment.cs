/*
 * Drops FireCount bullets at its own position after an initial wait, one every AttackDelayTime,
 * while tinting a child toward AttackColor. Each Fire coroutine spawns one bullet and starts the
 * next; once the count is reached it hides the object and fades the tint's alpha to zero over half
 * the hide duration.
 */
using UnityEngine;
using System.Collections;

public class SkillDivinePunishment : SkillInterface {
	public string BulletName = "Bullet_Skill_DivinePunishmentAttack";
	int _currentAttack = 0;
	public float AttackWaitTime = 2.0f;
	public float AttackDelayTime = 2.0f;
	public Color AttackColor = Color.black;
	GHideObject _hideObject;
	
	
	void Awake(){
		_hideObject = GetComponent<GHideObject>();
		GameObject go = MSObjectGenerator.Instance.GenerateBullet(BulletName);
		if(go.GetComponent<GObjectAutoDespawner>()
		   && go.GetComponent<GObjectAutoDespawner>().IsDisableDespawn){
			go.SetActive(false);
		}else{
			SpawnManager.Despawn(EPoolTypes.MSBullet, go.transform);
		}
	}
	
	protected override void OnSetInfo(MSSkill skill)
	{
		base.OnSetInfo(skill);
		_currentAttack = 0;
		// With a wait of 2, a delay of 2 and FireCount 3, bullets fall at 2, 4 and 6 seconds, and
		// the fourth run ends the sequence.
		StartCoroutine(Fire(AttackWaitTime));
		TweenColor colorTween = GetComponentInChildren<TweenColor>();
		if(colorTween!=null){
			colorTween = TweenColor.Begin(colorTween.gameObject, AttackWaitTime, AttackColor);
		}
		if(_hideObject!=null){
			_hideObject.Init();
			_hideObject.Duration = 5.0f;
		}
	}
	
	IEnumerator Fire(float time)
	{
		yield return new WaitForSeconds(time);
		if(_currentAttack < _skill.Property.FireCount)
		{
			GameObject go = _skill.GenerateSkillBullet(BulletName);
			if(go != null)
			{
				_skill.SetHitEffect(go);
				GPositionSetter.SetPosition<SkillInterface>(go, this, transform.position, Quaternion.identity);
			}
			_currentAttack++;
			StartCoroutine(Fire(AttackDelayTime));
			
		}else
		{
			if(_hideObject!=null){
				_hideObject.Hide();
			}
			TweenColor colorTween = GetComponentInChildren<TweenColor>();
			if(colorTween!=null){
				Color c = AttackColor;
				c.a = 0.0f;
				// Half of the hide duration, or 2.5 seconds when there is no GHideObject.
				colorTween = TweenColor.Begin(colorTween.gameObject, (_hideObject!=null ? _hideObject.Duration : 5.0f)/2.0f, c);
			}
		}
		
	}
	

}
