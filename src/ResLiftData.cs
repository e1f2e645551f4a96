/*
 * A serializable record for one lift: identity, cost, prefab and skeleton paths, movement values,
 * in and out BlockWall types, two box collider descriptions and an AI tree name. Unity serializes
 * the private [SerializeField] fields. Each public property reads or writes one field directly,
 * with no checks.
 */
using System;
using UnityEngine;

[Serializable]
public class ResLiftData : ResUnit
{
	// Stat
	[SerializeField]
	private int					m_id;				// 구분 아이디
	[SerializeField]
	private string				m_name;				// 이름

    [SerializeField]
    private int                 m_cost;				// cost

    [SerializeField]
	private string				m_basePrefabName;	// Prefab 이름
	[SerializeField]
	private string				m_skeletonAnimationPath;	// 스켈레톤 에니메이션 데이터 경로

    // Etc
    [SerializeField]
	private float				m_moveX;			// move 값
	[SerializeField]
	private float				m_moveY;			// move 값
	[SerializeField]
	private float				m_moveSpeed;		// 이동속도

	[SerializeField]
	private BlockWall			m_inPutType;		// input 타입
	[SerializeField]
	private BlockWall			m_outPutType;		// output 타입

	// Pivot
	[SerializeField]
	private	string				m_steppingStoneColliderCenter;
	[SerializeField]
	private string				m_steppingStoneColliderBoxSize;

	[SerializeField]
	private	string				m_triggerColliderCenter;
	[SerializeField]
	private string				m_triggerColliderBoxSize;

	// AI
	[SerializeField]
	private string              m_AITreeName;       // 사용할 AI 트리

    #region Get & Set
    /// <summary>
    /// LiftObjectTable.Init uses this as its dictionary key, so ids must be unique across the
    /// table.
    /// </summary>
    public int			id        						{ get{ return m_id;				}  	set{ m_id = value;	} }
	public string		name							{ get{ return m_name;			}  	set{ m_name = value;} }
    public int			cost							{ get{ return m_cost;			}  	set{ m_cost = value;} }

    public string		basePrefabName					{ get { return m_basePrefabName; } set { m_basePrefabName = value; } }
	public string		skeletonAnimationPath			{ get { return m_skeletonAnimationPath; } set { m_skeletonAnimationPath = value; } }

	/// <summary>
	/// moveX, moveY and moveSpeed are stored exactly as given, with no range or sign enforced.
	/// </summary>
	public float		moveX			        		{ get{ return m_moveX;			}  	set{ m_moveX = value;			} }
	public float		moveY		        			{ get{ return m_moveY;			}  	set{ m_moveY = value;			} }
	public float		moveSpeed		    			{ get{ return m_moveSpeed;		}  	set{ m_moveSpeed = value;		} }

	/// <summary>
	/// InPutType and OutPutType have separate backing fields and can differ.
	/// </summary>
	public BlockWall	InPutType			            { get{ return m_inPutType;		}   set{ m_inPutType = value;		} }
	public BlockWall	OutPutType			            { get{ return m_outPutType;		}   set{ m_outPutType = value;		} }

	public string steppingStoneColliderCenter			{ get{ return m_steppingStoneColliderCenter;		}	 	set{ m_steppingStoneColliderCenter	= value;	} }
	public string steppingStoneColliderBoxSize			{ get{ return m_steppingStoneColliderBoxSize;		}	 	set{ m_steppingStoneColliderBoxSize	= value;	} }

	public string triggerColliderCenter					{ get{ return m_triggerColliderCenter;		}	 	set{ m_triggerColliderCenter	= value;	} }
	public string triggerColliderBoxSize				{ get{ return m_triggerColliderBoxSize;		}	 	set{ m_triggerColliderBoxSize	= value;	} }

	/// <summary>
	/// Only the tree's name is stored here.
	/// </summary>
	public string AITreeName			            	{ get{ return m_AITreeName;		}   set{ m_AITreeName = value;		} }
	#endregion
}
