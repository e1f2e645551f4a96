/*
 * Controls game speed by setting Time.timeScale and GameStatus.instance.TimeScale to
 * timeSpeed[speedIndex], where index 1 is normal and 2 is fast. The player toggles speed with
 * TimeSpeedUp, and Initialize restores the choice from PlayerPrefs under gameSpeed. Time-attack
 * mode, entered in PVP or Survival or on the OnTimeAttackMode message, locks the speed to
 * timeSpeed[1] and turns toggling into a notice. Notices appear in a popup that hides itself after
 * three seconds.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class TestSpeed : MonoBehaviour
{
    private const string c_gameSpeed = "gameSpeed";

    /// <summary>
    /// Assigned in Start, not Awake, so it is unset until this component has started.
    /// </summary>
    public static TestSpeed _instance;
    public List<GameObject> m_speedIcon = new List<GameObject>();
    [SerializeField]
    private GameObject m_effect;
    int number;
    /// <summary>
    /// Indexed by speedIndex at 1 or 2, and index 1 is also the fixed time-attack speed, so it needs at
    /// least three entries.
    /// </summary>
    public float[] timeSpeed;
    int speedIndex = 1;

    [SerializeField]
    private GameObject m_noticeGameObject;
    [SerializeField]
    private UILabel m_noticeString;
    [SerializeField]
    private UISprite m_noticeBackground;
    [SerializeField]
    private UISemiAutoButton m_uiSemiAutoButton;

    private bool _isTimeAttackMode;

    void OnEnable()
    {
        _isTimeAttackMode = false;
        GMessenger.AddListener("OnTimeAttackMode", OnTimeAttackMode);
        GMessenger.AddListener("ReconnectNetwork", ReconnectNetwork);
    }

    void OnDisable()
    {
        GMessenger.RemoveListener("OnTimeAttackMode", OnTimeAttackMode);
        GMessenger.RemoveListener("ReconnectNetwork", ReconnectNetwork);

        // Saves speedIndex on disable even when time-attack mode forced the speed, so the last chosen index
        // is kept.
        PlayerPrefs.SetInt(c_gameSpeed, speedIndex);
        PlayerPrefs.Save();
    }

    void Start()
    {
        _instance = this;
        Initialize();
    }

    private void Initialize()
    {
        // Resets to normal speed first, so a reconnect that calls this starts from 1x before the
        // saved index is reapplied.
        Time.timeScale = 1.0f;
        GameStatus.instance.TimeScale = 1.0f;

        if (m_speedIcon != null && m_speedIcon.Count > 1)
        {
            m_speedIcon[0].SetActive(true);
            m_speedIcon[1].SetActive(false);
        }

        if (Is2xItemExist())
        {
            if (m_uiSemiAutoButton != null)
            {
                // With a semi-auto button that is off, the saved speed is ignored: a saved 2 gives
                // index 1.
                speedIndex = (m_uiSemiAutoButton.IsSemiAutoEnabled) ? LoadGameSpeed() : 1;
            }
            else
            {
                speedIndex = LoadGameSpeed();
            }

            PlayFocusEffect(speedIndex != 1);
        }
        else
        {
            speedIndex = 1;
        }

        SetSpeed();
        InitNotice();

        if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP ||
            InstanceManager.GetInstance.GameState == GameStateType.GameSurvival)
        {
            // Runs after SetSpeed, so in these modes the speed just set is replaced by the locked
            // timeSpeed[1].
            OnTimeAttackMode();
        }
    }

    private void OnTimeAttackMode()
    {
        _isTimeAttackMode = true;

        m_effect.SetActive(false);

        // Sets timeSpeed[1] directly and leaves speedIndex as it was.
        Time.timeScale = timeSpeed[1];
        GameStatus.instance.TimeScale = Time.timeScale;

        if (m_speedIcon != null && m_speedIcon.Count > 1)
        {
            m_speedIcon[0].SetActive(true);
            m_speedIcon[1].SetActive(false);
        }

        InitNotice();
    }

    private void ReconnectNetwork()
    {
        // A reconnect restores whichever mode was active: full initialization outside time-attack
        // mode, and the locked speed inside it.
        if (true != _isTimeAttackMode)
        {
            Initialize();
        }
        else
        {
            OnTimeAttackMode();
        }
    }

    private static bool Is2xItemExist()
    {
        return true;
    }

    private void InitNotice()
    {
        if (m_noticeGameObject != null)
        {
            m_noticeGameObject.SetActive(false);
        }
    }

    private static int LoadGameSpeed()
    {
        // A missing key gives 1, and stored values outside 1 to 2 also fall back to 1, so a stored
        // 3 loads as 1.
        int temp = PlayerPrefs.GetInt(c_gameSpeed, 1);

        if (temp < 1 || temp > 2)
        {
            temp = 1;
        }

        return temp;
    }

    public void TimeSpeedUp()
    {
        // In time-attack mode the speed never changes here; the notice depends on the game state,
        // and other states show none.
        if (_isTimeAttackMode)
        {
            if (InstanceManager.GetInstance.GameState == GameStateType.GamePlay)
            {
                ShowNotice(91027);
            }
            else if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
            {
                ShowNotice(91030);
            }
            else if (InstanceManager.GetInstance.GameState == GameStateType.GameSurvival)
            {
                ShowNotice(91029);
            }

            return;
        }

        if (Is2xItemExist())
        {
            // When a semi-auto button is assigned, speeding up needs semi-auto on; otherwise a
            // notice is shown and the speed stays.
            if (m_uiSemiAutoButton != null && !m_uiSemiAutoButton.IsSemiAutoEnabled)
            {
                ShowNotice(90234);
                return;
            }

            // Toggles 1 to 2 and 2 to 1; any other index, such as 0, goes to 2.
            if (speedIndex != 2)
            {
                speedIndex = 2;
            }
            else
            {
                speedIndex = 1;
            }
        }
        else
        {
            speedIndex = 1;
            ShowNotice(90222);
        }

        SetSpeed();
        PlayFocusEffect(speedIndex != 1);
        // Only written here; PlayerPrefs.Save is called in OnDisable.
        PlayerPrefs.SetInt(c_gameSpeed, speedIndex);
    }

    private void ShowNotice(int _stringID)
    {
        // active notice
        if (m_noticeGameObject != null)
        {
            m_noticeGameObject.SetActive(true);
        }

        // string db
        SetNoticeText(_stringID);

        // Restarts the close timer so each new notice stays a full three seconds; this stops every
        // coroutine on this component, and DelayCloseNotice is the only one it starts.
        StopAllCoroutines();
        StartCoroutine(DelayCloseNotice());
    }

    private void SetNoticeText(int _stringID)
    {
        if (m_noticeString != null)
        {
            m_noticeString.text = GameDataManager.GetInstance.GetStringDBInfo(_stringID);
        }

        AdjustNoticeBackground();
    }

    /// <summary>
    /// notice UI adjustment by text width, than notice requirement is only horizontal
    /// </summary>
    private void AdjustNoticeBackground()
    {
        // adjust background sprite width as text width
        if (m_noticeBackground != null && m_noticeString != null)
        {
            // A text width of 180 gives a background 200 wide.
            m_noticeBackground.width = m_noticeString.width + 20;
        }
    }

    public void Set1xSpeed()
    {
        speedIndex = 1;
        SetSpeed();
        // speedIndex is 1 here, so this always hides the focus effect; in time-attack mode,
        // SetSpeed reapplies the locked speed instead.
        PlayFocusEffect(speedIndex != 1);
    }

    public void SetSpeed()
    {
        // In time-attack mode this ignores speedIndex and reapplies the locked speed.
        if (_isTimeAttackMode)
        {
            OnTimeAttackMode();
            return;
        }

        Time.timeScale = timeSpeed[speedIndex];
        GameStatus.instance.TimeScale = Time.timeScale;

        if (m_speedIcon != null && m_speedIcon.Count > 1)
        {
            // Indices 0 and 1 show the first icon, and 2 and 3 the second; other values leave the
            // icons as they were.
            if (speedIndex == 0 || speedIndex == 1)
            {
                m_speedIcon[0].SetActive(true);
                m_speedIcon[1].SetActive(false);
            }
            else if (speedIndex == 2 || speedIndex == 3)
            {
                m_speedIcon[0].SetActive(false);
                m_speedIcon[1].SetActive(true);
            }
        }
    }

    private IEnumerator DelayCloseNotice()
    {
        yield return new WaitForSeconds(3.0f);

        if (m_noticeGameObject != null)
        {
            m_noticeGameObject.SetActive(false);
        }
    }

    private void PlayFocusEffect(bool _play)
    {
        if (m_effect == null)
        {
            return;
        }

        // Shown only while a speed other than 1x is chosen; time-attack mode hides it.
        m_effect.SetActive(_play);
    }
}
