/*
 * Shows the active survival-mode buffs as icons packed into three HUD slots in the order they were
 * picked up. OnBuffIcon answers each BuffIcon message for the three buffs it knows: it puts the
 * icon in the next free slot and starts a coroutine that plays the icon's tween as a warning five
 * seconds before the end and then calls the matching End method. Each End method hides its icon
 * and removes the buff from the activation order. RepositionIcon then moves the remaining icons
 * down so the slots stay filled from the first one, and m_Buff, m_Order and _buffCount are kept in
 * agreement by every step.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// SurvivalModeBuffIcon.cs
/// 생존 모드에서 능력 아이템들이 On, Off 되어질때 HUD 상에 각 아이템들의 획득 효과가 표시 되는 함수 
/// 사용 하는 UITweener 클래스들이 포함됨
/// </summary>
public class SurvivalModeBuffIcon : MonoBehaviour {

    #region Member Variables

    /// <summary>
    /// Values 0 to 2 match each buff's position in m_Buff.
    /// </summary>
    enum BuffIndex
    {
        DoublePoint=0,   	// 적 처치 점수 2배
        PowerUp=1,  			// 2배 데미지 및 다양한 무기로 공격
        Immune=2, 			// 무적 능력
        None=3         		// 대기 상황
    }
    public GameObject _1stBuff;
    public GameObject _2ndBuff;
    public GameObject _3rdBuff;

    /// <summary>
    /// Slot anchors in screen order, filled in Start; the i-th active buff sits under entry i.
    /// </summary>
    List<GameObject> _iconPosition = new List<GameObject>();

    public GameObject _PowerUp;
    public GameObject _DoublePoint;
    public GameObject _Immune;
    /// <summary>
    /// For each buff, the slot index its icon occupies, or -1 when the buff is inactive; index 0 is
    /// DoublePoint, 1 is PowerUp and 2 is Immune.
    /// </summary>
    List<int> m_Buff = new List<int>();
    /// <summary>
    /// Active buffs in the order they were activated; RepositionIcon assigns slots from this list.
    /// </summary>
    List<BuffIndex> m_Order = new List<BuffIndex>();

    /// <summary>
    /// Number of occupied slots, which is also the slot index the next activation takes.
    /// </summary>
    private int _buffCount;
    #endregion
    #region Methods
    private void OnEnable()
    {
        GMessenger<float, string>.AddListener("BuffIcon", OnBuffIcon);
    }

    private void OnDisable()
    {
        GMessenger<float, string>.RemoveListener("BuffIcon", OnBuffIcon);
    }

    /// <summary>
    /// Hides all three icons and fills the slot list; m_Buff gets one -1 per slot, and OnBuffIcon
    /// needs these three entries before it can index the list.
    /// </summary>
    void Start()
    {
        // 표시된 count 초기화
        if (_PowerUp != null)
            _PowerUp.SetActive(false);
        if (_DoublePoint != null)
            _DoublePoint.SetActive(false);
        if (_Immune != null)
            _Immune.SetActive(false);

        _iconPosition.Add(_1stBuff);
        _iconPosition.Add(_2ndBuff);
        _iconPosition.Add(_3rdBuff);

        for (int i = 0; i < _iconPosition.Count; i++)
        {
            m_Buff.Add(-1);
        }

    }
    
    /// <summary>
    /// Takes the buff duration in seconds and the buff name; any name other than the three below
    /// leaves the HUD unchanged.
    /// </summary>
    private void OnBuffIcon(float _duration, string _buffString)
    {
        switch (_buffString)
        {
            case "DoublePoint":
                // A buff that is already showing is ended first, which frees its slot and drops it
                // from the order, so the refresh puts it at the back with a fresh full timer.
                if(m_Buff[0] != -1)
                {
                    // The string form of StopCoroutine only stops coroutines started by name,
                    // which is why StartCoroutine below also uses the name.
                    StopCoroutine("doublePointSign");
                    CancelInvoke("doublePointEnd");
                    doublePointEnd();
                }
                m_Order.Add(BuffIndex.DoublePoint);
                
                // Takes the next free slot: with PowerUp in slot 0, DoublePoint goes to slot 1 and
                // the count becomes 2.
                Activate(_DoublePoint, _buffCount);

                m_Buff[0] = _buffCount;
                _buffCount++;

                    // Waits five seconds less than the duration, then the coroutine plays the
                    // warning tween and ends the buff five seconds later, so the icon lasts about
                    // the whole duration.
                    StartCoroutine("doublePointSign", _duration -5);
                break;
            case "AliveModePowerUp":
                if(m_Buff[1] != -1)
                {
                    StopCoroutine("powerupSign");
                    CancelInvoke("PowerUpEnd");
                    PowerUpEnd();
                }
                m_Order.Add(BuffIndex.PowerUp);
                
                Activate(_PowerUp, _buffCount);

                m_Buff[1] = _buffCount;
                _buffCount++;

                    StartCoroutine("powerupSign", _duration - 5);
                break;
            case "Immune":
                if( m_Buff[2] != -1)
                {
                    StopCoroutine("ImmuneSign");
                    CancelInvoke("ImmuneEnd");
                    ImmuneEnd();
                }
                m_Order.Add(BuffIndex.Immune);
               
                Activate(_Immune, _buffCount);

                m_Buff[2] = _buffCount;
                _buffCount++;

                    StartCoroutine("ImmuneSign", _duration - 5);
                break;
        }
    }

    #region POSITIONING_ITEM_ICON

    /// <summary>
    /// Parents the icon to the slot anchor at the given index and centers it there, resets its
    /// color to white, shows it, and stops any warning tween left over from an earlier run.
    /// </summary>
    void Activate(GameObject icon, int buffCount)
    {
        GameObject position = _iconPosition[buffCount];

        icon.transform.parent = position.transform;
        icon.transform.localPosition = Vector3.zero;

        icon.GetComponent<UISprite>().color = Color.white;
        icon.SetActive(true);

        UITweenerStop(icon);
    }

    void UITweenerStart(GameObject icon)
    {
        UITweener _tween = icon.GetComponent<UITweener>();
        if(_tween != null)
        {
            _tween.tweenFactor = 0;
            _tween.enabled = true;
            _tween.ResetToBeginning();
            _tween.PlayForward();
        }
    }

    /// <summary>
    /// Disables the tween and rewinds its factor, leaving the icon in its start state.
    /// </summary>
    void UITweenerStop(GameObject icon)
    {
        UITweener _tween = icon.GetComponent<UITweener>();
        if(_tween != null)
        {
            _tween.tweenFactor = 0;
            _tween.enabled = false;
        }
    }

    /////////////////////////// time///////////////////////////

    IEnumerator doublePointSign(float _duration)
    {
        yield return new WaitForSeconds(_duration);
        UITweenerStart(_DoublePoint);
        Invoke("doublePointEnd", 5);
    }

    /// <summary>
    /// Hides the DoublePoint icon, moves it from its slot up to the slot's parent, clears its slot
    /// index and rebuilds the order without it before the icons are repacked.
    /// </summary>
    void doublePointEnd()
    {
        UITweenerStop(_DoublePoint);
        _DoublePoint.transform.parent = _DoublePoint.transform.parent.parent;
        _DoublePoint.SetActive(false);
        m_Buff[0] = -1;

        List<BuffIndex> _update = new List<BuffIndex>();

        for (int i = 0; i < m_Order.Count; i++ )
        {
            if(m_Order[i] != BuffIndex.DoublePoint)
            {
                _update.Add(m_Order[i]);
            }
        }
        m_Order.Clear();
        m_Order = _update;
        RepositionIcon();
    }

    IEnumerator powerupSign(float _duration)
    {
        yield return new WaitForSeconds(_duration);
        UITweenerStart(_PowerUp);
        Invoke("PowerUpEnd", 5);
    }

    /// <summary>
    /// Same steps as doublePointEnd, for PowerUp and its m_Buff entry 1.
    /// </summary>
    void PowerUpEnd()
    {
        UITweenerStop(_PowerUp);
        _PowerUp.transform.parent = _PowerUp.transform.parent.parent;
        _PowerUp.SetActive(false);
        m_Buff[1] = -1;

        List<BuffIndex> _update = new List<BuffIndex>();

        for (int i = 0; i < m_Order.Count; i++ )
        {
            if(m_Order[i] != BuffIndex.PowerUp)
            {
                _update.Add(m_Order[i]);
            }
        }
        m_Order.Clear();
        m_Order = _update;
        RepositionIcon();
    }


    IEnumerator ImmuneSign(float _duration)
    {
        yield return new WaitForSeconds(_duration);
        UITweenerStart(_Immune);
        Invoke("ImmuneEnd", 5);
    }

    /// <summary>
    /// Same steps for Immune and its m_Buff entry 2.
    /// </summary>
    void ImmuneEnd()
    {
        UITweenerStop(_Immune);
        _Immune.transform.parent = _Immune.transform.parent.parent;
        _Immune.SetActive(false);
        m_Buff[2] = -1;

        List<BuffIndex> _update = new List<BuffIndex>();

        for (int i = 0; i < m_Order.Count; i++ )
        {
            if(m_Order[i] != BuffIndex.Immune)
            {
                _update.Add(m_Order[i]);
            }
        }
        m_Order.Clear();
        m_Order = _update;
        RepositionIcon();
    }

    /// <summary>
    /// Runs after one buff is removed, so the count drops by one and is kept from going below zero.
    /// Each remaining buff then moves to the slot matching its place in m_Order: with the order
    /// PowerUp, DoublePoint, Immune, ending PowerUp moves DoublePoint to slot 0 and Immune to slot
    /// 1.
    /// </summary>
    private void RepositionIcon()
    {
        _buffCount--;
        if (_buffCount < 0)
            _buffCount = 0;
        for (int i = 0; i < m_Order.Count; i++ )
        {
            GameObject icon;
            GameObject position = _iconPosition[i];

            switch ( m_Order[i])
           {
                case BuffIndex.DoublePoint:
                    icon = _DoublePoint;
                    icon.transform.parent = position.transform;
                    icon.transform.localPosition = Vector3.zero;
                    m_Buff[0] = i;
                    break;
                case BuffIndex.PowerUp:
                    icon = _PowerUp;
                    icon.transform.parent = position.transform;
                    icon.transform.localPosition = Vector3.zero;
                    m_Buff[1] = i;
                    break;
                case BuffIndex.Immune:
                    icon = _Immune;
                    icon.transform.parent = position.transform;
                    icon.transform.localPosition = Vector3.zero;
                    m_Buff[2] = i;
                    break;
           }
        }
    }

    #endregion

    #endregion
}
