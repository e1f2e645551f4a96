/*
 * Supplies a monster's stats and skills from its table row. Init looks up the attribute data by
 * the row's ID, stores the row, runs the shared unit setup in faction B and registers each listed
 * skill at the unit's level. The base-stat overrides then read from the row or the attribute data.
 * Armor, crit, crit chance and damage addition are fixed at zero.
 */
using UnityEngine;

public class MonsterInfo : MSUnitInfo {

	#region 属性

	private ResMonster res;
	private MonsterObject monster;
	/// <summary>
	/// 怪物信息结构
	/// </summary>
	public ResMonster Res {
		get {
			return this.res;
		}
		set {
			this.res = value;
		}
	}

	/// <summary>
	/// 角色名字
	/// </summary>
	public override string Name {
		get {
			return this.res.Name;
		}
	}

	/// <summary>
	/// 模板ID
	/// </summary>
	public override int TemplateID {
		get {
			return this.res.ID;
		}
	}
	#endregion

	#region 函数
	public MonsterInfo() {
	}

	// 怪物类型
	public MonsterType MonsterType {
		get {
			return this.Res.MonsterType;
		}
	}

	//飞行高度（初始化时出生高度）
	public float FlyHeight {
		get {
			return Res.StartHeight;
		}
	}
	
	/// <summary>
	/// 初始化生物，通过数据定义的生物类型
	/// </summary>
	public void Init(ResMonster res, int id = -1) {
		// The attribute row is checked before res is stored, so a monster with no attribute data
		// leaves this object unchanged and gets no skills.
		ResAttrData attrData = AttrDataTable.GetFromMonster(res.ID);
		if(attrData == null)
			return;
		this.res = res;
		Init(this.res, UnitType.Monster, AttrUnit.Instance.kAttrs, attrData, id);
		this.FactionType = FactionType.B;
		// 技能初始化
		InitSkills();
	}
	
	public void InitLua(int id = -1) {
		ResAttrData attrData = AttrDataTable.GetFromMonster(res.ID);
		if(attrData == null)
			return;
		Init(null, UnitType.Monster, AttrUnit.Instance.kAttrs, attrData, id);
		this.FactionType = FactionType.B;
		// 技能初始化
		InitSkills();
	}
	
	public override int GetMaxLevel() {
		return this.Res.Level;
	}

	public override double GetBaseAttack() {
		return this.ResAttr.AttackPower;
	}
	
	public override double GetBaseArmor () {
		return 0;
	}
	
	public override float GetBaseCrit () {
		return 0;
	}
	
	public override float GetBaseCritPro () {
		return 0;
	}
	
	public override float GetBaseAddRation () {
		return 0;
	}
	
	public override float GetBaseReduRation () {
		return this.ResAttr.DamageResist;
	}
	
	public override double GetBaseMoveSpeed () {
		return this.ResAttr.MoveSpeed;
	}
	
	public override double GetBaseMaxHp () {
		// Max HP is base plus bonus: HP 100 with AddHP 20 gives 120.
		return this.ResAttr.HP + this.ResAttr.AddHP;
	}
	
	public override float GetBaseRadius () {
		return this.Res.ColliderRadius;
	}

	public override void InitSkills() {
        for (int i = 0; i < this.Res.skills.Length; i++) {
			this.SetSkill(this.Res.skills[i], this.Level);
		}
	}
	
	/// <summary>
	/// Resolves the row's DefaultSkill among the skills that InitSkills registered.
	/// </summary>
	public override Skill GetMainSkill() {
        return this.GetSkill(this.Res.DefaultSkill);
	}
	#endregion
}
