using UnityEngine;
using System.Text;
using Spine;

/// <summary>
/// 캐릭터 Stand상태 클래스
/// </summary>
public class HeroStandState : StandState
{
    private bool m_linkToStandMeleeAttak;         // 서있는 상태에서 밀리어택관련 애니메이션 구조로 이어서 할 것인지에 대한 구분 값
    private float m_linkContinueTime;
    // 대기모션 추가
    private bool m_isStandState;
    private float m_stateBeginTime;
    /// <summary>
    /// Idle timer window in seconds. Update waits this long in Stand before playing a lobby idle,
    /// then picks a new window of 3 to 6.
    /// </summary>
    private float m_stateMaxTime = 4f;

    /// <summary>
    /// Suffix that alternates between 1 and 2 for Knife shot animations, so successive stand melee
    /// attacks swap between the "…1" and "…2" variants.
    /// </summary>
    private int addKnifeId = 1; //스파인에 knifeAttack_00_01...02 형태로 들어가서.. 더할 수 밖에 업서..ㅠㅠ

    private string m_meleeWeaponName = string.Empty;
    private string m_grenadeWeaponName = string.Empty;

    protected override void OnEnable()
    {
        base.OnEnable();

        m_stateBeginTime = Time.time;
        m_stateMaxTime = 4f;
    }

    public override void InitializeAfterLoadData()
    {
        base.InitializeAfterLoadData();

        // Remove before adding so that repeated initialization never registers OnComplete twice on
        // the same animation state.
        m_skeletonAnim.state.Complete -= OnComplete;
        m_skeletonAnim.state.Complete += OnComplete;

        m_isStandState = false;
        m_stateBeginTime = 0f;
        m_stateMaxTime = 4f;

        addKnifeId = 1;
    }

    /// <summary>
    /// Hero의 상태에 따라서 각 웨폰에 맞는 애니메이션 종류를 셋팅해 놓는다.
    /// </summary>
    protected override void SetAnimType()
    {
        MSWeapon[] weaponArray = MSUtil.FindComponentsInChildren_Parent<MSWeapon>(gameObject);
        for (int i = 0; i < weaponArray.Length; ++i )
        {
            // Only the first s_maxWeaponCount + 1 weapons found are read. Any weapons past that
            // are ignored.
            if (MSState.s_maxWeaponCount + 1 <= i)
            {
                return;
            }
            switch (weaponArray[i].Property.AttackType)
            {
                // 밀리타입
                case (int)AttackType.Melee:
                    // 밀리타입의 경우에는 별도로 셋팅해 놓았다가 shot상태일때 보여준다.
                    m_meleeWeaponName = weaponArray[i].Property.AnimType;
                    break;

                // 총기타입
                case (int)AttackType.Gun:
                    // Gun and BossMelee both write m_animType. If several are found, the last one
                    // in child order wins.
                    m_animType = weaponArray[i].Property.AnimType;
                    break;
                // 수류탄
                case (int)AttackType.Grenade:
                    m_grenadeWeaponName = weaponArray[i].Property.AnimType;
                    break;
                // 버튼
                case (int)AttackType.Button:
                    break;
                // 보스밀리타입
                case (int)AttackType.BossMelee:
                    m_animType = weaponArray[i].Property.AnimType;
                    break;
            }
        }
    }

    protected override void CreateAnimationName()
    {
        // Weapon names must be refreshed before the link check and the name build, because both
        // read them.
        SetAnimType();

        /////////////////////////////////////////////////////////////
        // 서있는 상태, Shot(밀리어택) 구조로 이어져KnifeAttack 애니메이션을 재생해야 되는 경우를 체크한다.
        CheckLinkToStandMeleeAttack();
        ////////////////////////////////////////////////////////////

        StringBuilder animationName = new StringBuilder(30);

        // Example: with the link set, a Right direction and a "Knife" melee name, the result reads
        // like "StandShot_Right_Knife". The direction text comes from ConvertDirectionToString.
        animationName.Append(this.StateType);

        // 서있는 상태, Shot(밀리어택) 구조로 이어져KnifeAttack 애니메이션을 재생해야 되는 경우이다. 
        if (m_linkToStandMeleeAttak)
        {
            animationName.Append("Shot");
        }


        animationName.Append("_");
        animationName.Append(ConvertDirectionToString());

        animationName.Append("_");

        // 서있는 상태, Shot(밀리어택) 구조로 이어져KnifeAttack 애니메이션을 재생해야 되는 경우이다.
        if (m_linkToStandMeleeAttak)
        {
            // Shot상태에서는 이 변수에 나이프 이름이 들어있다. KnifeAttack를 애니메이션 이름으로 사용하기 위해서 무기 이름을 체크한다.
            // 원래는 Shot상태는 Stand하체상태라서 Gun이나 RifleAttack 이런식으로 웨폰 이름을 사용해야 되는데
            // 밀리어택을 할 때는 KnifeAttack 이런식으로 손으로 어택을 하기 때문에 Stand상태지만 별도로 체크해서 KnifeAttack을 사용해준다.
            if (!string.IsNullOrEmpty(m_meleeWeaponName))
            {
                animationName.Append(m_meleeWeaponName);
            }
        }
        else
        {
            // Shot(밀리어택) 상태가 아닌 경우에는 현재 사용하는 웨폰에 맞는 애니메이션을 재생한다.
            if (this.StateController.ReservedState.HasValue(StateType.Grenade))
            {
                if (!string.IsNullOrEmpty(m_grenadeWeaponName))
                {
                    animationName.Append(m_grenadeWeaponName);
                }
            }
            else
            {
                if (!string.IsNullOrEmpty(m_animType))
                {
                    animationName.Append(m_animType);
                }
            }
        }

        AnimationName = animationName.ToString();
    }

    /// <summary>
    /// 서있는 상태, Shot(밀리어택) 구조로 이어져KnifeAttack 애니메이션을 재생해야 되는 경우를 체크한다.
    /// </summary>
    private void CheckLinkToStandMeleeAttack()
    {
        // 점프 상태에서는 연결이 되면 안된다. 점프 상태에서도 KnifeAttack하체 애니메이션을 재생하면 오브젝트 뛰어넘기가 다 막히기 때문에 
        // 점프, 위로 올라가는 상태에서는 이어지면 안된다.
        if (!this.StateController.Owner.CurDirection.HasValue(MSDirection.Up))
        {
            if (this.StateController.PreStateType.HasValue(StateType.Melee))
            {
                m_linkToStandMeleeAttak = true;
            }
            // Melee -> Stand로 넘어왔을 때, 현재 사용중인 웨폰이 knife인 경우 KnifeAttack하체 애니메이션을 재생해야 된다.
            else if (m_skeletonAnim.animationName != null && m_skeletonAnim.animationName.Contains("Knife"))
            {
                m_linkToStandMeleeAttak = true;
            }
        }

        if (m_linkToStandMeleeAttak)
        {
            TrackEntry currEntry = StateController.Owner.MainModel.state.GetCurrent(0);

            if (currEntry != null)
            {
                // If the previous track already reached its end time there is nothing to continue,
                // so the link is dropped and a plain stand plays.
                if (currEntry.EndTime <= currEntry.Time)
                {
                    m_linkToStandMeleeAttak = false;
                    m_linkContinueTime = 0f;
                    return;
                }
                // 이전에 재생되던 시간정보를 가지고 있다가 다시 체크해서 그 다음 동작으로 이어서 KnifeAttack하체 애니메이션을 재생해준다.
                m_linkContinueTime = currEntry.Time;
            }
            else
            {
                m_linkToStandMeleeAttak = false;
            }
        }
    }

    public override void BeginState()
    {
        PlayAnimation();

        // The idle timer starts only after the stand animation is playing. It restarts at 4
        // seconds on every entry.
        m_isStandState = true;
        m_stateBeginTime = Time.time;
        m_stateMaxTime = 4f;
    }

    public override void EndState()
    {
        base.EndState();

        m_isStandState = false;
        m_stateBeginTime = 0f;
        m_stateMaxTime = 4f;

        m_linkToStandMeleeAttak = false;
        m_linkContinueTime = 0f;

        // The animation is replayed after the link is cleared, so leaving Stand plays the
        // unlinked, weapon-based stand name.
        PlayAnimation();
    }

    protected override void PlayAnimation()
    {
        // Only Knife shot names get the 1/2 suffix, and only when that suffixed animation exists
        // in the skeleton data. The counter advances either way.
        if (m_animationName.Contains("Shot_") && m_animationName.Contains("Knife"))
        {
            if (m_skeletonAnim.state.Data.SkeletonData.FindAnimation(m_animationName + addKnifeId.ToString()) != null)
                m_animationName += addKnifeId.ToString();

            addKnifeId += 1;

            if (addKnifeId > 2)
                addKnifeId = 1;
        }
        // 서있는 상태, Shot(밀리어택) 구조로 이어져KnifeAttack 애니메이션을 재생해야 되는 경우이다. 
        if (m_linkToStandMeleeAttak)
        {
            // If the change fails, the saved time is not applied to whatever entry is current.
            if (!ChangeAnimation(0, m_animationName, true, false))
            {
                return;
            }

            // 이런식으로 해서 이전 애니메이션의 재생 시간 정보를 가지고 와서 연결한다.
            TrackEntry currEntry = StateController.Owner.MainModel.state.GetCurrent(0);

            if (currEntry != null)
            {
                // 이전에 재생되던 시간정보를 가지고 있다가 다시 체크해서 그 다음 동작으로 이어서 KnifeAttack하체 애니메이션을 재생해준다.
                currEntry.Time = m_linkContinueTime;
            }
        }
        else
        {
            ChangeAnimation(0, m_animationName, true, false);
        }
    }

    /// <summary>
    /// 서있는 상태, Shot(밀리어택) 구조로 이어져KnifeAttack 애니메이션을 재생해야 되는 경우를 처리 한다.
    /// </summary>
    /// <param name="_sender">애니메이션 종류를 string으로 가지고 있다.</param>
    /// <param name="_args">Complete event 관련 정보</param>
    private void OnComplete(object _sender, CompleteArgs _args)
    {
        // When a lobby idle finishes, the base stand name is rebuilt and looped, so the idle plays
        // only once.
        if (_sender.ToString().Contains("Lobby_Idle"))
        {
            base.CreateAnimationName();
            ChangeAnimation(0, m_animationName, true, false);
            return;
        }
        // 서있는 상태, Shot(밀리어택) 구조로 이어져KnifeAttack 애니메이션을 재생해야 되는 경우가 아닌 경우에는 Return
        if (!_sender.ToString().Contains("Shot"))
        {
            return;
        }
        if (!m_linkToStandMeleeAttak)
        {
            return;
        }

        base.CreateAnimationName();
        ChangeAnimation(0, m_animationName, true, false);
    }

    /// <summary>
    /// 캐릭터 대기동작
    /// </summary>
    public void Update()
    {
        if (!m_isStandState)
        {
            return;
        }

        if (Time.time - m_stateBeginTime < m_stateMaxTime)
        {
            return;
        }

        // Seeding from whole seconds makes the random picks repeat within the same second.
        Random.seed = (int)Time.time;

        m_stateBeginTime = Time.time;
        // The int overload of Random.Range excludes the max, so the next wait is 3 to 6 seconds
        // and the idle index is 1 to 3.
        m_stateMaxTime = Random.Range(3, 7);

        int randIndex = Random.Range(1, 4);

        string animationName = "Lobby_Idle" + randIndex;

        // A weapon-specific idle such as "Lobby_Idle2_" plus the anim type is preferred when the
        // skeleton has it. Otherwise the generic idle plays.
        if (!string.IsNullOrEmpty(m_animType) && m_skeletonAnim.state.Data.SkeletonData.FindAnimation(animationName + "_" + m_animType) != null)
        {
            ChangeAnimation(0, animationName + "_" + m_animType, false, false);
        }
        else
        {
            ChangeAnimation(0, animationName, false, false);
        }
    }
}
