/*
 * Serializable lift record holding identity, prefab and skeleton animation paths, a cost, movement
 * values, two BlockWall settings, and string collider data for a stepping stone and a trigger.
 * Fields are private SerializeField members, each exposed through a matching get/set property.
 */
using UnityEngine;
using System;

[Serializable]

public class MSLiftInfo {

	//inspector가 보는 곳은 private
	[SerializeField]	// 일반 public도 serialize가 되므로 badPractice 입니다. (이제 인스펙터에 안보임)
	private int m_id;
	
	[SerializeField]
	private string m_name;
	
	[SerializeField]
	private string m_basePrefabName;
	
	[SerializeField]
	private string m_skeletonAnimationPath;
	
	[SerializeField]
	private int m_cost;

	/// <summary>
	/// moveX, moveY and moveSpeed are independent floats; this class does not combine them into a
	/// vector or a velocity.
	/// </summary>
	[SerializeField]
	private float m_moveX;

	[SerializeField]
	private float m_moveY;

	[SerializeField]
	private float m_moveSpeed;

	/// <summary>
	/// InPutType and OutPutType are both BlockWall values, set separately.
	/// </summary>
	[SerializeField]
	private BlockWall m_inPutType;

	[SerializeField]
	private BlockWall m_outPutType;

	/// <summary>
	/// Two collider pairs, stepping stone and trigger, each store center and box size as unparsed
	/// strings.
	/// </summary>
	[SerializeField]
	private string m_steppingStoneColliderCenter;

	[SerializeField]
	private string m_steppingStoneColliderBoxSize;

	[SerializeField]
	private string m_triggerColliderCenter;
	
	[SerializeField]
	private string m_triggerColliderBoxSize;

	//generated property
	public int id
	{ 
		get{ return m_id; } 
		set{ m_id = value; } 
	}

	/// <summary>
	/// This lowercase name property matches its field. It is not Unity's Object.name, since the
	/// class does not derive from UnityEngine.Object.
	/// </summary>
	public string name
	{ 
		get{ return m_name; } 
		set{ m_name = value; } 
	}

	public string basePrefabName
	{ 
		get{ return m_basePrefabName; } 
		set{ m_basePrefabName = value; } 
	}

	public string skeletonAnimationPath
	{ 
		get{ return m_skeletonAnimationPath; } 
		set{ m_skeletonAnimationPath = value; } 
	}

	public int cost
	{ 
		get{ return m_cost; } 
		set{ m_cost = value; } 
	}

	public float moveX
	{ 
		get{ return m_moveX; } 
		set{ m_moveX = value; } 
	}

	public float moveY
	{ 
		get{ return m_moveY; } 
		set{ m_moveY = value; } 
	}

	public float moveSpeed
	{ 
		get{ return m_moveSpeed; } 
		set{ m_moveSpeed = value; } 
	}

	public BlockWall InPutType
	{ 
		get{ return m_inPutType; } 
		set{ m_inPutType = value; } 
	}

	public BlockWall OutPutType
	{ 
		get{ return m_outPutType; } 
		set{ m_outPutType = value; } 
	}

	public string steppingStoneColliderCenter
	{ 
		get{ return m_steppingStoneColliderCenter; } 
		set{ m_steppingStoneColliderCenter = value; } 
	}

	public string steppingStoneColliderBoxSize
	{ 
		get{ return m_steppingStoneColliderBoxSize; } 
		set{ m_steppingStoneColliderBoxSize = value; } 
	}

	public string triggerColliderCenter
	{ 
		get{ return m_triggerColliderCenter; } 
		set{ m_triggerColliderCenter = value; } 
	}

	public string triggerColliderBoxSize
	{ 
		get{ return m_triggerColliderBoxSize; } 
		set{ m_triggerColliderBoxSize = value; } 
	}


}
