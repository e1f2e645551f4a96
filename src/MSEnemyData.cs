/*
 * Runtime data for one enemy, wrapping an MSEnemyInfo record behind the base class's overridable
 * stat properties. Assigning Info sets up the owner in order: name, id and direction, then the
 * skeleton from a folder chosen by prefab name, then collider, drops, the aim component, model
 * flip and finally Level. Update records each frame which screen edge the enemy lies past.
 * StartInvincibleMode forces IgnoreSearch and IgnoreTarget on for a while and caches their earlier
 * values for the restore.
 */
using System.Collections;
using UnityEngine;

public class MSEnemyData : MSGameObjectData, IReadyAnimation, IFlyHeight
{
    [SerializeField]
    private MSEnemyInfo m_msEnemyInfo;

    /// <summary>
    /// These hold the Info ignore flags saved when invincibility starts. m_isBeingInvincible marks
    /// that a restore is still owed.
    /// </summary>
    private bool m_cachedIgnoreSearch = false;
    private bool m_cachedIgnoreTarget = false;
    private bool m_isBeingInvincible = false;

    [SerializeField]
    private bool m_drawGizmos = false;

    public ViewSide Side;

   
    #region Properties

    public MSEnemyInfo Info
    {
        get { return m_msEnemyInfo; }
        set
        {
            m_msEnemyInfo = value;

            m_msEnemyInfo.Life = m_msEnemyInfo.Life;
            m_msEnemyInfo.MaxLife = m_msEnemyInfo.MaxLife;
            m_msEnemyInfo.AttackPower = m_msEnemyInfo.AttackPower;

            // condition
            IsFrozen = false;
            IsZombie = false;

            // owner
            Owner.name                 = m_msEnemyInfo.Name;
            Owner.ID                   = m_msEnemyInfo.Id;
            Owner.CurDirection         = m_msEnemyInfo.StartDirection;

			// Sets the folder prefix for the skeleton. Every checked name gives Enemy/ except one
			// containing _Drone, which gives Boss/. The checks run in order, so X_Drone gets Boss/
			// but X_Slug_Drone gets Enemy/.
			string strReturnPrefabName = "Enemy/";

			if(m_msEnemyInfo.BasePrefabName.Contains("_Slug"))
			{
				strReturnPrefabName = "Enemy/";
			}
			else if(m_msEnemyInfo.BasePrefabName.Contains("_Mechanical"))
			{
				strReturnPrefabName = "Enemy/";
			}
            else if (m_msEnemyInfo.BasePrefabName.Contains("Flight"))
            {
                strReturnPrefabName = "Enemy/";
            }
			else if(m_msEnemyInfo.BasePrefabName.Contains("_Drone"))
			{
				strReturnPrefabName = "Boss/";
			}

            if (LoadSkeletonAnimation(strReturnPrefabName, m_msEnemyInfo.SkeletonAnimationPath))
            {
                UpdateModelDirection(Owner.CurDirection);
            }

            SetCapsuleCollier(m_msEnemyInfo.ColliderCenter, m_msEnemyInfo.ColliderRadius, m_msEnemyInfo.ColliderHeight, m_msEnemyInfo.ColliderDirection);
            SetDropController(m_msEnemyInfo.DropId, m_msEnemyInfo.Life);

            ApplyUpdateUpComponentByAttackType();

            // Sets the direction again and flips MainModel directly, so the main model faces the
            // start direction even when the skeleton load failed. A direction with neither Left
            // nor Right leaves FlipX as it was.
            Owner.CurDirection = m_msEnemyInfo.StartDirection;
            if (MSDirectionExtensions.HasValue(Owner.CurDirection, MSDirection.Left))
            {
                if (Owner.MainModel.skeleton != null)
                {
                    Owner.MainModel.skeleton.FlipX = true;
                }
            }
            else if (MSDirectionExtensions.HasValue(Owner.CurDirection, MSDirection.Right))
            {
                if (Owner.MainModel.skeleton != null)
                {
                    Owner.MainModel.skeleton.FlipX = false;
                }
            }

            // Update Level
            Level                      = m_msEnemyInfo.Level;
        }
    }

    /// <summary>
    /// Writes to Info.Level, then calls OnSetLevel if set, passing Stratum, the level and 0. The
    /// Info setter ends by assigning Level, so listeners hear about each new record.
    /// </summary>
    public override int Level
    {
        get { return Info.Level; }
        set 
        { 
            Info.Level = value; 

            if (OnSetLevel != null)
                OnSetLevel(Info.Stratum, Info.Level, 0); 
        }
    }

    /// <summary>
    /// Reports the remaining fraction as a float: HP 30 of MaxLife 120 sends 0.25. Setting MaxHP
    /// sends no event.
    /// </summary>
    public override int HP
    {
        get { return Info.Life; }
        set
        {
            Info.Life = value;
            if (OnSetHP != null)
                OnSetHP((float)value / (float)Info.MaxLife);
        }
    }

    public override int MaxHP
    {
        get { return Info.MaxLife; }
        set { Info.MaxLife = value; }
    }

    public override int Damage
    {
        get { return Info.AttackPower; }
    }

    public override int Cost
    {
        get { return Info.Cost; }
        set { Info.Cost = value; }
    }

    public override bool EnableHit
    {
        // True only while HP is above 0 and IgnoreTarget is off, so invincibility makes it false.
        get { return (0 < HP && Info.IgnoreTarget == false) ? true : false; }
    }

    public override float MoveSpeed
    {
        get { return Info.MoveSpeed; }
    }

    public bool IsFrozen { get; set; }
    public bool IsZombie { get; set; }

    public void Update()
    {
        if (Camera.main == null)
            return;

        // If x < 0 and y is strictly inside 0 to Screen.height, the side is Left; if x >
        // Screen.width with the same y test, it is Right; anything else is Middle. With height
        // 600, (-10, 300) is Left and (-10, 700) is Middle.
        var ScreenPos = Camera.main.WorldToScreenPoint(transform.position);
        if (ScreenPos.x < 0 && ScreenPos.y > 0 && ScreenPos.y < Screen.height)
        {
            Side = ViewSide.Left;
        }
        else if (ScreenPos.x > Screen.width && ScreenPos.y > 0 && ScreenPos.y < Screen.height)
        {
            Side = ViewSide.Right;
        }
        else
        {
            Side = ViewSide.Middle;
        }

    }
    #endregion

    public MSEnemyData()
    {
        IsFrozen = false;
    }

    protected override void OnEnable()
    {
        base.OnEnable();
    }

    protected override void OnDisable()
    {
        // Puts the cached flags back if the object is disabled before the wait ends, so they are
        // not left forced on.
        if (m_isBeingInvincible == true) OnEndInvincibleMode();
    }

    /// <summary>
    /// Must run through StartCoroutine. The wait is Info.InvincibleTime seconds of scaled time.
    /// </summary>
    public IEnumerator StartInvincibleMode()
    {
        OnStartInvincibleMode();
        yield return new WaitForSeconds(Info.InvincibleTime);
        OnEndInvincibleMode();
    }

    void OnStartInvincibleMode()
    {
        m_cachedIgnoreSearch = Info.IgnoreSearch;
        m_cachedIgnoreTarget = Info.IgnoreTarget;
        Info.IgnoreSearch    = true;
        Info.IgnoreTarget    = true;
        m_isBeingInvincible  = true;
    }

    void OnEndInvincibleMode()
    {
        Info.IgnoreSearch = m_cachedIgnoreSearch;
        Info.IgnoreTarget = m_cachedIgnoreTarget;
        m_isBeingInvincible = false;
    }

    // Properties
    public override Transform MainTransform
    {
        get { return Owner.CachedTrans; }
    }

    public override int Sector
    {
        get { return Owner.CurSectorID; }
    }

    public override bool IgnoreSearch
    {
        get { return Info.IgnoreSearch; }
        set { Info.IgnoreSearch = value; }
    }

    public override Transform SearchTransform
    {
        get { return Owner.Center; }
    }

    /// <summary>
    /// AI StateChanger use..
    /// </summary>
    public override IGBaseicState State
    {
        get { return this; }
    }

    public override bool IgnoreTarget
    {
        get { return Info.IgnoreTarget; }
        set { Info.IgnoreTarget = value; }
    }

    private void ApplyUpdateUpComponentByAttackType()
    {
        // Adds UpdateUpDirectionByAngle when AttackType is Shot and the component is missing. For
        // any other type it destroys an existing one, which Object.Destroy removes at the end of
        // the frame.
        UpdateUpDirectionByAngle updateUpCom = Owner.ComponentsObject.GetComponent<UpdateUpDirectionByAngle>();
        if (m_msEnemyInfo.AttackType == AttackType.Shot)
        {

            if (updateUpCom == null)
            {
                Owner.ComponentsObject.AddComponent<UpdateUpDirectionByAngle>();
            }
               
        }
        else
        {
            if (updateUpCom != null)
            {
                Object.Destroy(updateUpCom);
            }
        }
    }

    public string AniName { get { return Info.ReadyAniName; } }
    public bool IsLoop { get { return Info.IsReadyAnimLoop; } }

    /// <summary>
    /// Uses the same folder choice as the Info setter. Returns true only when the load succeeds,
    /// after flipping every model to Owner.CurDirection.
    /// </summary>
    public bool ChangeSkeletonAnimation(string skeletonAnimationPath)
    {
		string strReturnPrefabName = "Enemy/";

		if(m_msEnemyInfo.BasePrefabName.Contains("_Slug"))
		{
			strReturnPrefabName = "Enemy/";
		}
		else if(m_msEnemyInfo.BasePrefabName.Contains("_Mechanical"))
		{
			strReturnPrefabName = "Enemy/";
		}
        else if (m_msEnemyInfo.BasePrefabName.Contains("Flight"))
        {
            strReturnPrefabName = "Enemy/";
        }
		else if(m_msEnemyInfo.BasePrefabName.Contains("_Drone"))
		{
			strReturnPrefabName = "Boss/";
		}

		if (LoadSkeletonAnimation(strReturnPrefabName, skeletonAnimationPath))
        {
            UpdateModelDirection(Owner.CurDirection);
            return true;
        }

        return false;
    }

    void UpdateModelDirection(MSDirection _direction)
    {

        // Left is tested first, so if HasValue reports both, Left wins. Models with a null
        // skeleton are skipped.
        if (MSDirectionExtensions.HasValue(_direction, MSDirection.Left))
        {
            for (int i = 0; i < Owner.ModelList.Count; i++)
            {
                if (Owner.ModelList[i].skeleton != null)
                {
                    Owner.ModelList[i].skeleton.FlipX = true;
                }
            }

        }
        else if (MSDirectionExtensions.HasValue(_direction, MSDirection.Right))
        {
            for (int i = 0; i < Owner.ModelList.Count; i++)
            {
                if (Owner.ModelList[i].skeleton != null)
                {
                    Owner.ModelList[i].skeleton.FlipX = false;
                }
            }
        }
    }

    public int Height { get { return Info.Height; } }

    public override int ReducePercent
    {
        get
        {
            return Info.ReducePercent;
        }
    }

    public override int Critical
    {
        get
        {
            // Adds CriticalUp to the base chance and drops any fraction in the cast, so 12.7
            // becomes 12.
            return (int)(Info.CriticalChance + CriticalUp);
        }
    }

    public bool UpdateParent { get { return false; } }

    /// <summary>
    /// First sends EnemyDie to the owner, which does nothing if no component handles it. Then it
    /// broadcasts EnemyDie and returns this transform to the MSGameObject pool.
    /// </summary>
    public void SetEnemyDead()
    {
        Owner.SendMessage("EnemyDie", SendMessageOptions.DontRequireReceiver);
        GMessenger.Broadcast("EnemyDie");

		SpawnManager.Despawn(  "MSGameObject", this.transform, true );
    }
}
