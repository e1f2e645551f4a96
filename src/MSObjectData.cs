/*
 * Holds the data for a non-character game object. Assigning Info applies the name, ID, max life,
 * skeleton animation, colliders, HP bar visibility and drops in one step. HP reads and writes
 * Info.Life directly and reports the new fraction of max life through OnSetHP. The other
 * properties pass values through from Info or the owner.
 */
using UnityEngine;

/// <summary>
/// オブジェクトのデータ.
/// </summary>
public class MSObjectData : MSGameObjectData, IStateEffect {
	[SerializeField]
    private MSObjectInfo m_msObjectInfo;			// オブジェクトの情報.
	private float m_maxLife;						// HP.

	//----- property -----

	// オブジェクトの情報.
	public MSObjectInfo Info {
		get { return m_msObjectInfo; }
		set { 
			// Owner must already be set, because the setter writes its name and ID. m_maxLife is
			// set before SetDropController receives it.
			m_msObjectInfo = value;
			Owner.name = m_msObjectInfo.Name;
			Owner.ID = m_msObjectInfo.Id;
			// Max life is taken from Life at the moment Info is assigned; later HP writes change
			// Info.Life but not this value.
			m_maxLife = m_msObjectInfo.Life;

			LoadSkeletonAnimation("Object/", m_msObjectInfo.SkeletonAnimationPath);

			SetCapsuleCollier(m_msObjectInfo.ColliderCenter, m_msObjectInfo.ColliderRadius, m_msObjectInfo.ColliderHeight, m_msObjectInfo.ColliderDirection);
			SetBlockBoxCollider();
			SetShowHpHUD();
			SetDropController(m_msObjectInfo.DropId, (int)m_maxLife);
		}
	}

	// HP.
	override public int HP {
		get { return Info.Life; }
		set { 
			Info.Life = value;
			// m_maxLife is a float, so the fraction is not integer division; 30 HP of 120 reports
			// 0.25.
			if (OnSetHP != null) { OnSetHP(value / m_maxLife); }
		}
	}

	override public int MaxHP {
		// The float is truncated to an int.
		get { return (int)m_maxLife; }
		set { m_maxLife = value; }
	}

	// ダメージ.
	override public int Damage {
		get { return Info.Damage; }
	}

	// バーサーク値.
	override public int Cost {
		get { return Info.Cost; }
	}

	// ターゲット可能か.
	override public bool EnableHit {
		get {
			// An object is hittable only while its HP is above 0 and it is not marked to be
			// ignored as a target.
			if (0 < HP && !Info.IgnoreTarget) return true;
			return false;
		}
	}

	//----- variable -----

	override public Transform MainTransform { get { return Owner.CachedTrans; } }

	// 現在のセクター番号.
	override public int Sector { get { return Owner.CurSectorID; } }

	// 発見対象外か.
	override public bool IgnoreSearch { get { return Info.IgnoreSearch; } set { Info.IgnoreSearch = value; } }

	// 捜索時の座標.
	override public Transform SearchTransform { get { return Owner.Center; } }

	// 現在のステート情報.
	override public IGBaseicState State { get { return this; } }

	// ターゲット対象外か.
	override public bool IgnoreTarget { get { return Info.IgnoreTarget; } set { Info.IgnoreTarget = value; } }

	// HPゲージ表示するかを設定する.
	void SetShowHpHUD () {
		// The HUD child is only ever hidden here, never re-enabled.
		Transform hud = transform.Find ("HUD");
		if (hud != null) {
			if (!Info.IsShowHp) {
				hud.gameObject.SetActive (false);
			}
		}
	}

	//ステージブロックを使用するため、blockBoxを適用させる
	void SetBlockBoxCollider()
	{
		// Only the single BoxCollider found is updated; its centre and size come from strings in
		// the info.
		BoxCollider boxCollider = MSUtil.FindComponentInChildren_Parent<BoxCollider> (this.gameObject);

		if (boxCollider != null) {
			boxCollider.tag = m_msObjectInfo.BlockBoxTag;
			boxCollider.center = ParseStringToVector3 (m_msObjectInfo.BlockBoxCenter);
			boxCollider.size = ParseStringToVector3 (m_msObjectInfo.BlockBoxSize);
		}
	}
		
	// BoxColliderの設定を変更する
	public void ChangeBlockBoxCollider(string center, string size) 
	{
		BoxCollider boxCollider = MSUtil.FindComponentInChildren_Parent<BoxCollider> (this.gameObject);
		if (boxCollider != null) {
			boxCollider.tag = m_msObjectInfo.BlockBoxTag;
			boxCollider.center = ParseStringToVector3 (center);
			boxCollider.size = ParseStringToVector3 (size);
		}
	}

	// CapsuleColliderの設定を変更する.
	public void ChangeCapsuleCollier(string _center, float _radius, float _height)
	{
		// Every capsule collider found gets the same centre, radius and height.
		CapsuleCollider[] capsuleColliders = MSUtil.FindComponentsInChildren_Parent<CapsuleCollider> (this.gameObject);

		for (int cnt = 0; cnt < capsuleColliders.Length; cnt++) {
			capsuleColliders[cnt].center = ParseStringToVector3(_center);
			capsuleColliders[cnt].radius = _radius;
			capsuleColliders[cnt].height = _height;
		}
	}

	// IStateEffectのプロパティ.
	public string EffectName1 { get{ return Info.StandEffect; } }
}
