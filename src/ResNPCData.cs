/*
 * A serializable record for one NPC: sense and patrol settings, drop settings, release type,
 * search and target flags, animation names, prefab and skeleton paths, a capsule collider
 * description and camera block settings. Unity serializes the private [SerializeField] fields.
 * Each public property reads or writes one field directly, with no validation.
 */
using System;
using UnityEngine;

[Serializable]
public class ResNPCData : ResUnit
{
	// Stat
	[SerializeField]
	private int					m_id;				// 구분 아이디
	[SerializeField]
	private string				m_name;				// 이름
	[SerializeField]
	private string				m_aIType;			// AI 타입
	[SerializeField]
	private float				m_senseRadius;		// 탐색 범위
	[SerializeField]
	private MSDirection		    m_startDirection;	// 시작방향
	[SerializeField]
	private float				m_moveSpeed;		// 이동속도
	[SerializeField]
	private float				m_patrolRadius;		// 정찰 범위

	// Drop
	[SerializeField]
	private bool				m_collisionDrop;		// 충돌 드롭 여부
	/// <summary>
	/// Whether a drop happens, which item and at what rate are three independent values. No range
	/// is checked for the rate.
	/// </summary>
	[SerializeField]
	private int					m_dropId;				// 드롭 아이템 아이디
	[SerializeField]
	private float				m_dropIdRate;			// 드롭 아이템 비율

	// NPC
	[SerializeField]
	private int					m_zombieIndex;		

	// 인질
	[SerializeField]
	private NPCFreeType			m_freeType;			// 인질 해방 타입
	/// <summary>
	/// These flags are only stored here. MSEnemyData shows the same-named flags on enemy info being
	/// forced on during invincibility.
	/// </summary>
	[SerializeField]
	private bool				m_ignoreSearch;		// 적탐색 무시
	[SerializeField]
	private bool				m_ignoreTarget;		// 적 대상 무시

	// 애니
	[SerializeField]
	private string				m_standAniName;		// 보통 애니
	[SerializeField]
	private string				m_repeatAniName;	// 반복 애니
	[SerializeField]
	private string				m_rescuedAniName;	// 구했을 때 애니
	/// <summary>
	/// An int count kept alongside the rescued animation name. Nothing in this class reads it.
	/// </summary>
	[SerializeField]
	private int					m_rescuedAniCount;	// 구했을 때 생존자의 숫자

	// Common
	[SerializeField]
	private string				m_basePrefabName;	// Prefab 이름
	[SerializeField]
	private string				m_skeletonAnimationPath;	// 스켈레톤 에니메이션 데이터 경로

	// Pivot
	[SerializeField]
	private string				m_colliderCenter;
	/// <summary>
	/// Radius, height and direction go with the string center above, the same four parts
	/// MSEnemyData passes to SetCapsuleCollier for enemies.
	/// </summary>
	[SerializeField]
	private float				m_colliderRadius;
	[SerializeField]
	private float				m_colliderHeight;
	[SerializeField]
	private int					m_colliderDirection;

	// AI
	[SerializeField]
	private string				m_AITreeName;		// 사용할 AI 트리

    /// <summary>
    /// Exposed through the IgnoreSectorBlock override of ResUnit, so code holding a ResUnit
    /// reference reads this NPC's own value.
    /// </summary>
    [SerializeField]
    private IgnoreCameraBlockType ignoreSectorBlock;    //특정 오브젝트 무시

    /// <summary>
    /// Read and written only through BlockBoxTag.
    /// </summary>
    [SerializeField]
    private bool blockBoxTag;

    #region Get & Set
    /// <summary>
    /// NPCObjectTable.Init uses Id as the dictionary key, so each row needs a distinct Id.
    /// </summary>
    public int	     Id					{ get { return m_id;				} 			set { m_id				= value; } }
	public string    Name				{ get { return m_name;				} 			set { m_name			= value; } }
	public string    AIType				{ get { return m_aIType;			} 			set { m_aIType			= value; } }
	public float     SenseRadius		{ get { return m_senseRadius;		} 			set { m_senseRadius		= value; } }
	/// <summary>
	/// An MSDirection value. MSEnemyData tests this type for Left and Right with
	/// MSDirectionExtensions.HasValue.
	/// </summary>
	public MSDirection StartDirection	{ get { return m_startDirection;	} 			set { m_startDirection	= value; } }
	public float     MoveSpeed			{ get { return m_moveSpeed;			} 			set { m_moveSpeed		= value; } }
	public float     PatrolRadius		{ get { return m_patrolRadius;		} 			set { m_patrolRadius	= value; } }

	public bool		 CollisionDrop		{ get { return m_collisionDrop;		} 			set { m_collisionDrop	= value; } }
	public int		 DropId				{ get { return m_dropId;			} 			set { m_dropId			= value; } }
	public float	 DropIdRate			{ get { return m_dropIdRate;		} 			set { m_dropIdRate		= value; } }

	/// <summary>
	/// this.m_zombieIndex is the same field as m_zombieIndex, so the qualifier changes nothing.
	/// </summary>
	public int		 ZombieIndex		{ get { return m_zombieIndex;		}	 		set { this.m_zombieIndex		= value; } }

	public NPCFreeType FreeType			{ get { return m_freeType;			} 			set { m_freeType		= value; } }
	public bool		 IgnoreSearch		{ get { return m_ignoreSearch;		} 			set { m_ignoreSearch	= value; } }
	public bool		 IgnoreTarget		{ get { return m_ignoreTarget;		} 			set { m_ignoreTarget	= value; } }

	public string    StandAniName		{ get { return m_standAniName;		}	 		set { m_standAniName	= value; } }
	public string    RepeatAniName		{ get { return m_repeatAniName;		}	 		set { m_repeatAniName	= value; } }
	public string	 RescuedAniName		{ get { return m_rescuedAniName;	}	 		set { m_rescuedAniName	= value; } }
	public int		 RescuedAniCount	{ get { return m_rescuedAniCount;	}	 		set { m_rescuedAniCount	= value; } }

	/// <summary>
	/// The center stays raw text here; the other three collider values are already numbers.
	/// </summary>
	public string    ColliderCenter		{ get { return m_colliderCenter;	}	 		set { m_colliderCenter			= value; } }
	public float     ColliderRadius		{ get { return m_colliderRadius;	}	 		set { m_colliderRadius			= value; } }
	public float     ColliderHeight		{ get { return m_colliderHeight;	}	 		set { m_colliderHeight			= value; } }
	public int		 ColliderDirection	{ get { return m_colliderDirection;	}	 		set { m_colliderDirection		= value; } }

	public string    BasePrefabName		{ get { return m_basePrefabName;	}	 		set { m_basePrefabName			= value; } }
	public string    SkeletonAnimationPath{ get { return m_skeletonAnimationPath;} 			set { m_skeletonAnimationPath	= value; } }

	public string    AITreeName			{ get { return m_AITreeName;		}	 		set { m_AITreeName				= value; } }

    public override IgnoreCameraBlockType IgnoreSectorBlock
    {
        get { return ignoreSectorBlock; }
        set { ignoreSectorBlock = value; }
    }

    public bool BlockBoxTag
    {
        get { return blockBoxTag; }
        set { blockBoxTag = value; }
    }
    #endregion
}
