/*
 * Holds an NPC's table row and attributes. Init fills both and runs the shared unit setup in
 * faction B.
 */
using UnityEngine;

public class NPCInfo : MSUnitInfo {
	#region 属性
	
	private ResNPCData res;
	/// <summary>
	/// NPC信息结构
	/// </summary>
	public ResNPCData Res {
		get {
			return this.res;
		}
		set {
			this.res = value;
		}
	}

    public override float GetMoveSpeed() {
        return this.res.MoveSpeed;
    }

    public override float GetBaseRadius() {
        return this.res.SenseRadius;
    }

    /// <summary>
    /// 角色名字
    /// </summary>
    public override string Name {
		get {
			return this.res.Name;
		}
	}

    #endregion
	
	#region 函数
	
	/// <summary>
	/// 初始化生物，通过数据定义的生物类型
	/// </summary>
	public void Init(int id = -1) {
		// Every NPC uses attribute row 1, while the NPC row comes from id. resAttr is set before
		// the shared Init runs.
		ResAttrData attrData = AttrDataTable.Get(1);
		if(attrData == null)
			return;
		this.resAttr = attrData;
        this.res = NPCObjectTable.Get(id);
		Init(this.res, UnitType.NPC, AttrUnit.Instance.kAttrs, attrData, id);
		this.FactionType = FactionType.B;
	}

	#endregion
}
