/*
 * Fits a laser's damage box to the nearest living enemy the same way as GPositionLaserSetter. The
 * difference is that it casts one ray from the object's own position, and its mask holds only the
 * two detect-ray layers, without the Enemy layer.
 */
using UnityEngine;
using System.Collections.Generic;

public class GPositionLaserSetterSlug : GPositionSetter 
{
	public  BoxCollider m_boxCollider;
	/// <summary>
	/// Default box width; the ray reaches twice this far.
	/// </summary>
	public float m_boxColliderWidth = 1;

	private Transform m_cachedTrans;
	private Quaternion m_startRotation;
	// 更新boxcollider宽度
	private float _boxColliderWidth;
	
	private List<MSGameObject> m_enemyList = new List<MSGameObject>();
    private LayerMask m_rayTargetMask;

	public float BoxColliderWidth
	{
		get
		{
			return _boxColliderWidth;
		}
	}
	
	void Awake()
	{
		m_cachedTrans = transform;
		m_rayTargetMask = 1 << LayerMask.NameToLayer("DetectRayAttackLine") | 1 << LayerMask.NameToLayer("DetectRayTarget");
	}
	
	void OnSetInfo(IGTargetMoveInfo move)
	{
		m_startRotation = move.StartRotation;
		// Cleared before the collider check, so an object without a box still drops the enemies
		// from its previous set-up.
		m_enemyList.Clear();
	 	
		// 如果没有boxcollider，直接返回
		if (m_boxCollider == null)
			return;
		
		GetEnemiesInAttackLines();
		
		_boxColliderWidth = m_boxColliderWidth;
		MSGameObject nearestEnemy = null;
		
		// 如果List中存在物体，获取List中距离最近的enemy
		if(m_enemyList.Count > 0)
		{
			for (int index = 0; index < m_enemyList.Count; index++) 
			{
				// Distance is measured between positions in 3D, not along the ray.
				Vector3 tempDis = (m_cachedTrans.transform.position - m_enemyList[index].gameObject.transform.position);
				
				if(nearestEnemy == null)
					nearestEnemy = m_enemyList [index];
				else
				{
					Vector3 tempMinDis = (m_cachedTrans.transform.position - nearestEnemy.gameObject.transform.position);
					if(tempDis.magnitude< tempMinDis.magnitude)
						nearestEnemy = m_enemyList [index];
				}
			}
		}
		// 根据距离最近的enemy计算当期boxcollider的宽度
		if(nearestEnemy != null)
		{
			Vector3 delta = m_cachedTrans.transform.position - nearestEnemy.gameObject.transform.position;
            _boxColliderWidth = delta.magnitude;
		}
		
		// 设置laser伤害的碰撞盒子
		m_boxCollider.center = new Vector3(_boxColliderWidth / 2, m_boxCollider.center.y, m_boxCollider.center.z);
		// A center at half the width and a size equal to the width make the box span local X from
		// 0 to the width. An enemy 12 units away gives center 6 and size 12.
		m_boxCollider.size = new Vector3(_boxColliderWidth, m_boxCollider.size.y, m_boxCollider.size.z);
	}
	// 获取线上上敌人
	void GetEnemiesInAttackLines()
	{
		Vector3 _ray = transform.position;
		float _rayDistance = m_boxColliderWidth;
        // A single ray of twice m_boxColliderWidth along transform.right, which is 2 units with
        // the default width of 1.
        RaycastHit[] _raycastHitList = Physics.RaycastAll(_ray, transform.right, _rayDistance * 2, m_rayTargetMask);
        AddEnemy(_raycastHitList, m_enemyList);
		
	}

	void AddEnemy(RaycastHit[] _raycastHitList, List<MSGameObject> _enemyList)
	{
		if (_raycastHitList == null)
			return;
		
		// 遍历collider，将其中含有enemy tag的collider累加到记录中防止重复
		for (int i = 0; i < _raycastHitList.Length; i++) 
		{
			RaycastHit _raycastHit = _raycastHitList [i];

            // Only tagged body colliders count, and the MSGameObject is taken from the collider's
            // parent.
            if (!_raycastHit.collider.CompareTag("EnemyBody"))
			{
				continue;
			}

			MSGameObject _tempGObject = _raycastHit.collider.transform.parent.GetComponent<MSGameObject>();
			
			if (_tempGObject && !_tempGObject.IsDead) 
			{
				// A repeated hit on one enemy adds it again, which does not change the nearest
				// pick.
				_enemyList.Add(_tempGObject);
			}
		}
	}
}
