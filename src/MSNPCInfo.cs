/*
 * Holds one NPC's definition: AI type, sensing and patrol radii, start direction, move speed, item
 * drop settings, free type, animation names, prefab and skeleton paths, collider values and reward
 * data. Every value is a private SerializeField behind a plain get/set property. Unity's
 * serializer therefore reads and writes all of them, and the properties add no checks or
 * conversions. No field here is obscured, unlike the boss and weapon data, and the class offers no
 * copy method.
 */
using System;
using UnityEngine;

[Serializable]
public class MSNPCInfo
{
	[SerializeField]
	private int m_id;
	[SerializeField]
	private string m_name;
	/// <summary>
	/// Enum fields are serialized by their underlying integer value. Reordering or renumbering
	/// NPCAIType members therefore changes what already stored data means.
	/// </summary>
	[SerializeField]
	private NPCAIType m_aIType;
	[SerializeField]
	private float m_senseRadius;
	/// <summary>
	/// Same rule as the AI type: stored data keeps the integer value of the MSDirection member, not
	/// its name.
	/// </summary>
	[SerializeField]
	private MSDirection m_startDirection;
	[SerializeField]
	private float m_moveSpeed;
	[SerializeField]
	private float m_patrolRadius;
	[SerializeField]
	private bool m_collisionDrop;
	[SerializeField]
	private int m_dropId;
	/// <summary>
	/// Plain float with no range enforced here; a value such as 1.5 is stored unchanged.
	/// </summary>
	[SerializeField]
	private float m_dropIdRate;
	[SerializeField]
	private int m_zombieIndex;
	/// <summary>
	/// Serialized as its integer value, like the other enum fields in this class.
	/// </summary>
	[SerializeField]
	private NPCFreeType m_freeType;
	[SerializeField]
	private bool m_ignoreSearch;
	[SerializeField]
	private bool m_ignoreTarget;
	[SerializeField]
	private string m_standAniName;
	[SerializeField]
	private string m_repeatAniName;
	[SerializeField]
	private string m_rescuedAniName;
	[SerializeField]
	private int m_rescuedAniCount;
	[SerializeField]
	private string m_basePrefabName;
	[SerializeField]
	private string m_skeletonAnimationPath;
	/// <summary>
	/// The collider center is kept as a string rather than a vector type, so nothing here parses or
	/// validates it.
	/// </summary>
	[SerializeField]
	private string m_colliderCenter;
	[SerializeField]
	private float m_colliderRadius;
	[SerializeField]
	private float m_colliderHeight;
	[SerializeField]
	private int m_colliderDirection;
	/// <summary>
	/// Reward, box and effect are free-form strings. Duration and value below are floats with no
	/// defaults beyond zero.
	/// </summary>
	[SerializeField]
	private string m_reward;
	[SerializeField]
	private string m_rewardBox;
	[SerializeField]
	private string m_rewardEffect;
	[SerializeField]
	private float m_rewardDuration;
	[SerializeField]
	private float m_rewardValue;

	/// <summary>
	/// No uniqueness check; two NPCs with the same Id are both accepted by this class.
	/// </summary>
	public int Id
	{
		get
		{
			return this.m_id;
		}
		set
		{
			this.m_id = value;
		}
	}

	public string Name
	{
		get
		{
			return this.m_name;
		}
		set
		{
			this.m_name = value;
		}
	}

	public NPCAIType AIType
	{
		get
		{
			return this.m_aIType;
		}
		set
		{
			this.m_aIType = value;
		}
	}

	public float SenseRadius
	{
		get
		{
			return this.m_senseRadius;
		}
		set
		{
			this.m_senseRadius = value;
		}
	}

	public MSDirection StartDirection
	{
		get
		{
			return this.m_startDirection;
		}
		set
		{
			this.m_startDirection = value;
		}
	}

	public float MoveSpeed
	{
		get
		{
			return this.m_moveSpeed;
		}
		set
		{
			this.m_moveSpeed = value;
		}
	}

	public float PatrolRadius
	{
		get
		{
			return this.m_patrolRadius;
		}
		set
		{
			this.m_patrolRadius = value;
		}
	}

	public bool CollisionDrop
	{
		get
		{
			return this.m_collisionDrop;
		}
		set
		{
			this.m_collisionDrop = value;
		}
	}

	public int DropId
	{
		get
		{
			return this.m_dropId;
		}
		set
		{
			this.m_dropId = value;
		}
	}

	public float DropIdRate
	{
		get
		{
			return this.m_dropIdRate;
		}
		set
		{
			this.m_dropIdRate = value;
		}
	}

	public int ZombieIndex
	{
		get
		{
			return this.m_zombieIndex;
		}
		set
		{
			this.m_zombieIndex = value;
		}
	}

	public NPCFreeType FreeType
	{
		get
		{
			return this.m_freeType;
		}
		set
		{
			this.m_freeType = value;
		}
	}

	public bool IgnoreSearch
	{
		get
		{
			return this.m_ignoreSearch;
		}
		set
		{
			this.m_ignoreSearch = value;
		}
	}

	public bool IgnoreTarget
	{
		get
		{
			return this.m_ignoreTarget;
		}
		set
		{
			this.m_ignoreTarget = value;
		}
	}

	public string StandAniName
	{
		get
		{
			return this.m_standAniName;
		}
		set
		{
			this.m_standAniName = value;
		}
	}

	public string RepeatAniName
	{
		get
		{
			return this.m_repeatAniName;
		}
		set
		{
			this.m_repeatAniName = value;
		}
	}

	public string RescuedAniName
	{
		get
		{
			return this.m_rescuedAniName;
		}
		set
		{
			this.m_rescuedAniName = value;
		}
	}

	/// <summary>
	/// Any int is stored as given; this class does not reject zero or negative counts.
	/// </summary>
	public int RescuedAniCount
	{
		get
		{
			return this.m_rescuedAniCount;
		}
		set
		{
			this.m_rescuedAniCount = value;
		}
	}

	public string BasePrefabName
	{
		get
		{
			return this.m_basePrefabName;
		}
		set
		{
			this.m_basePrefabName = value;
		}
	}

	public string SkeletonAnimationPath
	{
		get
		{
			return this.m_skeletonAnimationPath;
		}
		set
		{
			this.m_skeletonAnimationPath = value;
		}
	}

	/// <summary>
	/// Returns the raw string exactly as stored; any caller needing a position must convert it
	/// itself.
	/// </summary>
	public string ColliderCenter
	{
		get
		{
			return this.m_colliderCenter;
		}
		set
		{
			this.m_colliderCenter = value;
		}
	}

	public float ColliderRadius
	{
		get
		{
			return this.m_colliderRadius;
		}
		set
		{
			this.m_colliderRadius = value;
		}
	}

	public float ColliderHeight
	{
		get
		{
			return this.m_colliderHeight;
		}
		set
		{
			this.m_colliderHeight = value;
		}
	}

	public int ColliderDirection
	{
		get
		{
			return this.m_colliderDirection;
		}
		set
		{
			this.m_colliderDirection = value;
		}
	}

	public string Reward
	{
		get
		{
			return this.m_reward;
		}
		set
		{
			this.m_reward = value;
		}
	}

	public string RewardBox
	{
		get
		{
			return this.m_rewardBox;
		}
		set
		{
			this.m_rewardBox = value;
		}
	}

	public string RewardEffect
	{
		get
		{
			return this.m_rewardEffect;
		}
		set
		{
			this.m_rewardEffect = value;
		}
	}

	public float RewardDuration
	{
		get
		{
			return this.m_rewardDuration;
		}
		set
		{
			this.m_rewardDuration = value;
		}
	}

	/// <summary>
	/// Last serialized field; like every other property here it reads and writes the backing field
	/// directly.
	/// </summary>
	public float RewardValue
	{
		get
		{
			return this.m_rewardValue;
		}
		set
		{
			this.m_rewardValue = value;
		}
	}
}
