/*
 * Serializable item record: ids and names, integer effect settings and timings, two
 * ValidObjectType values, and string names for effects, prefab, skeleton animation, collider
 * geometry and an AI tree. Each value sits in a private SerializeField field behind a plain
 * get/set property, so the class only carries data to whatever reads it.
 */
using UnityEngine;
using System;

[Serializable]

public class MSItemInfo
{
	//inspector가 보는 곳은 private
	[SerializeField]	// 일반 public도 serialize가 되므로 badPractice 입니다. (이제 인스펙터에 안보임)
	private int m_id;
	
	[SerializeField]
	private string m_name;

	[SerializeField]
	private string m_cName;
	
	[SerializeField]
	private int m_effectType;

	[SerializeField]
	private int m_effectParameter;

	[SerializeField]
	private int m_effectNumType;

	[SerializeField]
	private int m_effectNum;

	[SerializeField]
	private int m_effectTime;

	[SerializeField]
	private int m_validTime;

	[SerializeField]
	private int m_integral;

	/// <summary>
	/// TriggerObject and ValidObject share the ValidObjectType type but are set independently.
	/// </summary>
	[SerializeField]
	private ValidObjectType m_triggerObject;

	[SerializeField]
	private ValidObjectType m_validObject;

	[SerializeField]
	private string m_effectsName;

	[SerializeField]
	private int m_warningTime;

	[SerializeField]
	private string m_basePrefabName;

	[SerializeField]
	private string m_skeletonAnimationPath;

	/// <summary>
	/// Collider center and box size are kept as raw strings. Nothing here parses them, so the
	/// reader must turn them into vectors.
	/// </summary>
	[SerializeField]
	private string m_triggerColliderCenter;
	
	[SerializeField]
	private string m_triggerColliderBoxSize;

	/// <summary>
	/// These three fields lack the m_ prefix, yet their properties follow the same pattern. Unity
	/// matches saved data by field name, so after renaming a field, data saved under the old name
	/// no longer loads.
	/// </summary>
	[SerializeField]
	private int buffID;

	[SerializeField]
	private string aiTreeName;

	[SerializeField]
	private int dieEffect;

	//generated property
	public int Id
	{ 
		get{ return m_id; } 
		set{ m_id = value; } 
	}
	
	public string Name
	{ 
		get{ return m_name; } 
		set{ m_name = value; } 
	}

	public string CName
	{ 
		get{ return m_cName; } 
		set{ m_cName = value; } 
	}

	public int EffectType
	{ 
		get{ return m_effectType; } 
		set{ m_effectType = value; } 
	}

	public int EffectParameter
	{ 
		get{ return m_effectParameter; } 
		set{ m_effectParameter = value; } 
	}

	public int EffectNumType
	{ 
		get{ return m_effectNumType; } 
		set{ m_effectNumType = value; } 
	}

	public int EffectNum
	{ 
		get{ return m_effectNum; } 
		set{ m_effectNum = value; } 
	}

	public int EffectTime
	{ 
		get{ return m_effectTime; } 
		set{ m_effectTime = value; } 
	}

	public int ValidTime
	{ 
		get{ return m_validTime; } 
		set{ m_validTime = value; } 
	}

	public int Integral
	{ 
		get{ return m_integral; } 
		set{ m_integral = value; } 
	}

	public ValidObjectType TriggerObject
	{ 
		get{ return m_triggerObject; } 
		set{ m_triggerObject = value; } 
	}
	
	public ValidObjectType ValidObject
	{ 
		get{ return m_validObject; } 
		set{ m_validObject = value; } 
	}
	
	public string EffectsName
	{ 
		get{ return m_effectsName; } 
		set{ m_effectsName = value; } 
	}

	public int WarningTime
	{ 
		get{ return m_warningTime; } 
		set{ m_warningTime = value; } 
	}

	public string BasePrefabName
	{ 
		get{ return m_basePrefabName; } 
		set{ m_basePrefabName = value; } 
	}

	public string SkeletonAnimationPath
	{ 
		get{ return m_skeletonAnimationPath; } 
		set{ m_skeletonAnimationPath = value; } 
	}

	public string TriggerColliderCenter
	{ 
		get{ return m_triggerColliderCenter; } 
		set{ m_triggerColliderCenter = value; } 
	}

	public string TriggerColliderBoxSize
	{ 
		get{ return m_triggerColliderBoxSize; } 
		set{ m_triggerColliderBoxSize = value; } 
	}

	public int BuffID
	{ 
		get{ return buffID; } 
		set{ buffID = value; } 
	}

	public string AITreeName
	{ 
		get{ return aiTreeName; } 
		set{ aiTreeName = value; } 
	}

	public int DieEffect
	{ 
		get{ return dieEffect; } 
		set{ dieEffect = value; } 
	}
}
