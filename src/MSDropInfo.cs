/*
 * Serializable drop record with an id, two integers DropType and DropNum, and two strings for the
 * dropped item and its description. Each value is stored in a private SerializeField field behind
 * a get/set property.
 */
using UnityEngine;
using System;

[Serializable]
public class MSDropInfo
{
	[SerializeField]	
	private int m_id;
	
	[SerializeField]	
	private int m_DropType;
	
	[SerializeField]	
	private int m_DropNum;
	
	[SerializeField]
	private string m_DropItem;

	[SerializeField]
	private string m_Describe;

	//generated property
	public int id
	{ 
		get{ return m_id; } 
		set{ m_id = value; } 
	}
	
	public int DropType
	{ 
		get{ return m_DropType; } 
		set{ m_DropType = value; } 
	}
	
	public int DropNum
	{ 
		get{ return m_DropNum; } 
		set{ m_DropNum = value; } 
	}

	
	public string DropItem
	{ 
		get{ return m_DropItem; } 
		set{ m_DropItem = value; } 
	}

	
	public string Describe
	{ 
		get{ return m_Describe; } 
		set{ m_Describe = value; } 
	}
}
