/*
 * Holds one serializable record: a class index and seven float values, one per weapon type slot.
 * Each value is kept in a private field that Unity serializes through SerializeField and is
 * exposed by a plain get/set property.
 */
using UnityEngine;
using System;

[Serializable]
public class MSCharCenterInfo
{
	//inspector가 보는 곳은 private
	
	[SerializeField]	
	private int m_classIndex;
	
	/// <summary>
	/// Unity matches saved data by field name, so renaming any m_ field stops previously saved
	/// values for it from loading.
	/// </summary>
	[SerializeField]	
	private float m_weaponType1;
	
	[SerializeField]	
	private float m_weaponType2;
	
	[SerializeField]
	private float m_weaponType3;

	[SerializeField]
	private float m_weaponType4;

	[SerializeField]
	private float m_weaponType5;

	[SerializeField]
	private float m_weaponType6;

	[SerializeField]
	private float m_weaponType7;

	//generated property
	public int classIndex 
	{ 
		get{ return m_classIndex; } 
		set{ m_classIndex = value; } 
	}
	
	public float weaponType1
	{ 
		get{ return m_weaponType1; } 
		set{ m_weaponType1 = value; } 
	}
	
	public float weaponType2
	{ 
		get{ return m_weaponType2; } 
		set{ m_weaponType2 = value; } 
	}

	public float weaponType3
	{ 
		get{ return m_weaponType3; } 
		set{ m_weaponType3 = value; } 
	}

	public float weaponType4
	{ 
		get{ return m_weaponType4; } 
		set{ m_weaponType4 = value; } 
	}

	public float weaponType5
	{ 
		get{ return m_weaponType5; } 
		set{ m_weaponType5 = value; } 
	}

	public float weaponType6
	{ 
		get{ return m_weaponType6; } 
		set{ m_weaponType6 = value; } 
	}

	public float weaponType7
	{ 
		get{ return m_weaponType7; } 
		set{ m_weaponType7 = value; } 
	}
}	//end of class
