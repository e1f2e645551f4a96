/*
 * Draws an overhead HP bar and level badge for the unit on the same GameObject. On the data-load
 * broadcast it takes the MSUnitObject, builds or reuses the HUD, places it above the body collider
 * and tints the bar by tag. It then subscribes to the unit data's HP and level events and pushes
 * the current HP once. HP changes then flow through OnSetHP into the slider, and in Duration mode
 * Update hides the bar some seconds after the last change. Unsubscribing on disable needs unit to
 * be set, so nothing is removed if the broadcast never ran.
 */
using UnityEngine;

public class HPBarSetterNew : MonoBehaviour
{
    #region enum, const

    /// <summary>
    /// Always keeps the bar visible; Duration shows it on each HP change and hides it once
    /// m_showDuration seconds have passed.
    /// </summary>
    private enum ShowType
    {
        Always,
        Duration,
    }

    /// <summary>
    /// Foreground sprite names, picked by the unit's tag in SetForegroundColorByMSGameObjectType.
    /// </summary>
    private const string c_orangeBar = "hud_slug_hp_progress_bar";
    private const string c_greenBar = "hud_slug_hp_progress";
    private const string c_yellowBar = "hud_slug_hp_progress_yellow";
    #endregion

    /// <summary>
    /// When left unassigned in the inspector, these references are filled in by InitHPBar from the
    /// instantiated HUD prefab.
    /// </summary>
    [SerializeField] private Transform m_HUD;
    [SerializeField] private UISlider m_progressBar;
    [SerializeField] private UISprite m_foreground;

    [SerializeField] private Transform m_uiCenterPosTrans;
    [SerializeField] private UISprite m_uiStratum;
    [SerializeField] private UILabel m_uiLevel;

    [SerializeField] private ShowType m_showType = ShowType.Always;
    /// <summary>
    /// Seconds the bar stays up in Duration mode; m_showTimeElapsed counts up toward it while
    /// m_showHPBar is true.
    /// </summary>
    private float m_showDuration = 3f;
    private MSUnitObject unit;

    private MSGameObjectData m_msGameObjectData;
    private float m_showTimeElapsed = 0f;
    private bool m_showHPBar = false;

    protected void OnEnable() { }
    protected void OnDisable()
    {
        RemoveDelegateOnSetHP();
        RemoveDelegateOnSetLevel();
    }

    private GameObject hudparent;
    void Start()
    {
        // Until the data-load broadcast sets unit, the HUD is built and placed there instead.
        if (unit == null)
        {
            return;
        }

        InitHPBar();

        PositionHUD();
        SetForegroundColorByMSGameObjectType();
    }

    private void Broadcast_InitializeAfterDataLoad()
    {
        // unit has to be set first: InitHPBar reads its UnitType, and the later steps read its
        // transform, tags and data component.
        unit = gameObject.GetComponent<MSUnitObject>();

        InitHPBar();

        PositionHUD();
        SetForegroundColorByMSGameObjectType();

        RegisterDelegateOnSetHP();
        RegisterDelegateOnSetLevel();

        // In Duration mode the bar is hidden here, but UpdateHP below goes through OnSetHP, which
        // shows it again, so it appears for m_showDuration seconds after load.
        if (m_showType == ShowType.Duration)
        {
            HideHPBar();
        }
        else
        {
            ShowHPBar();
        }

        UpdateHP();
    }

    private void InitHPBar()
    {
        // A HUD wired in the inspector is kept as it is; only a missing one is built from the
        // prefab.
        if (m_HUD == null)
        {
            var hudPrefab = Resource.Load("UI/Misc/HUD");

            hudparent =  Instantiate(hudPrefab) as GameObject;

            GameObject hud = null;

            // Hero, Slug and Monster map to the prefab children Hero, Slug and Enemy; any other
            // type returns with m_HUD and m_foreground still null, so positioning and tinting are
            // skipped.
            if (unit.UnitType == UnitType.Hero)
            {
                hud = hudparent.transform.FindChild("Hero").gameObject;
            }
            else if (unit.UnitType == UnitType.Slug)
            {
                hud = hudparent.transform.FindChild("Slug").gameObject;
            }
            else if (unit.UnitType == UnitType.Monster)
            {
                hud = hudparent.transform.FindChild("Enemy").gameObject;
            }
            else
            {
                return;
            }

            hud.SetActive( true );

            hudparent.transform.parent = unit.transform;
            hudparent.transform.localPosition += new Vector3(0, 0, -5);

            hud.transform.localPosition = new Vector3(0, 0, -5 );

            m_HUD = hud.transform.FindChild("OverHead");
            m_uiCenterPosTrans = hud.transform.FindChild("Center");

            // Each of these paths must exist in the prefab, because a null from FindChild makes
            // the chained GetComponent call throw.
            m_progressBar = m_HUD.FindChild("Progress Bar").GetComponent<UISlider>();
            m_foreground = m_progressBar.transform.FindChild("Foreground").GetComponent<UISprite>();

            m_uiStratum = m_HUD.FindChild("Level/class").GetComponent<UISprite>();
            m_uiLevel = m_HUD.FindChild("Level/level").GetComponent<UILabel>();

            // Places the HUD root at the unit's Center transform in world space.
            hudparent.transform.position = unit.Center.position;
        }
    }

    void UpdateHP()
    {
        if (unit != null)
        {
            // Casting both values to float makes this real division: 30 HP of 120 gives 0.25, a
            // slider value in the 0 to 1 range.
            OnSetHP(((float)unit.GetHp() / (float)unit.GetMaxHp()));
        }
    }

    private void PositionHUD()
    {
        if (m_HUD == null)
        {
            return;
        }

        // Only the first capsule carrying one of the five body tags is used; the loop breaks right
        // after it.
        CapsuleCollider[] collider = MSUtil.FindComponentsInChildren_Parent<CapsuleCollider>(gameObject);

        for (int i = 0; i < collider.Length; ++i)
        {
            if (collider[i].gameObject.CompareTag("HeroBody")
             || collider[i].gameObject.CompareTag("SlugBody")
             || collider[i].gameObject.CompareTag("EnemyBody")
             || collider[i].gameObject.CompareTag("BlueTeamBody")
             || collider[i].gameObject.CompareTag("RedTeamBody"))
            {
                float height = collider[i].height;

                // A capsule is never shorter than its diameter, so the larger value is the real
                // height: height 1 with radius 0.8 gives 1.6.
                if (height < collider[i].radius * 2f)
                {
                    height = collider[i].radius * 2f;
                }

                // Shifting x by half the foreground width centres the bar over the unit, and y
                // sits 20 above the body height.
                m_HUD.localPosition = new Vector3(-m_foreground.width * 0.5f, height + 20, unit.transform.position.z);

                if (m_uiCenterPosTrans != null)
                {
                    // The Center marker moves to half the body height while keeping its own x and
                    // z.
                    m_uiCenterPosTrans.localPosition = new Vector3(m_uiCenterPosTrans.localPosition.x, height * 0.5f, m_uiCenterPosTrans.localPosition.z);
                }

                break;
            }
        }
    }

    private void SetForegroundColorByMSGameObjectType()
    {
        if (m_foreground == null)
        {
            return;
        }

        // Tags other than Hero, Slug, Enemy and Object leave the sprite as it is.
        if (unit.CompareTag("Hero") || unit.CompareTag("Slug"))
        {
            m_foreground.spriteName = c_greenBar;
        }
        else if (unit.CompareTag("Enemy"))
        {
            m_foreground.spriteName = c_orangeBar;
        }
        else if (unit.CompareTag("Object"))
        {
            m_foreground.spriteName = c_yellowBar;
        }
    }

    private void RegisterDelegateOnSetHP()
    {
        if (unit == null)
        {
            return;
        }

        m_msGameObjectData = unit.GetComponent<MSGameObjectData>();

        if (m_msGameObjectData != null)
        {
            m_msGameObjectData.OnSetHP += OnSetHP;
        }
    }

    private void RemoveDelegateOnSetHP()
    {
        if (unit == null)
        {
            return;
        }

        m_msGameObjectData = unit.GetComponent<MSGameObjectData>();

        if (m_msGameObjectData != null)
        {
            m_msGameObjectData.OnSetHP -= OnSetHP;
        }
    }

    private void OnSetHP(float _hpRate)
    {
        if (m_progressBar != null)
        {
            m_progressBar.value = _hpRate;
        }

        // Every HP change restarts the Duration countdown, so a unit taking repeated damage keeps
        // its bar shown.
        ShowHPBar();
    }

    private void ShowHPBar()
    {
        m_showHPBar = true;
        m_showTimeElapsed = 0f;

        if (m_progressBar != null)
        {
            m_progressBar.gameObject.SetActive(true);
        }
    }

    private void Update()
    {
        if (m_showType != ShowType.Duration)
        {
            return;
        }

        if (!m_showHPBar)
        {
            return;
        }

        // The check runs before the increment, so the bar hides on the first frame whose elapsed
        // time is already at least m_showDuration; HideHPBar clears m_showHPBar, and later frames
        // return early until the bar is shown again.
        if (m_showDuration <= m_showTimeElapsed)
        {
            HideHPBar();
        }

        m_showTimeElapsed += Time.deltaTime;
    }

    private void HideHPBar()
    {
        if (m_progressBar != null)
        {
            m_progressBar.gameObject.SetActive(false);
        }

        m_showHPBar = false;
    }

    private void RegisterDelegateOnSetLevel()
    {
        if (unit == null)
        {
            return;
        }

        m_msGameObjectData = unit.GetComponent<MSGameObjectData>();

        if (m_msGameObjectData != null)
        {
            m_msGameObjectData.OnSetLevel += OnSetLevel;
        }
    }

    private void RemoveDelegateOnSetLevel()
    {
        if (unit == null)
        {
            return;
        }

        m_msGameObjectData = unit.GetComponent<MSGameObjectData>();

        if (m_msGameObjectData != null)
        {
            m_msGameObjectData.OnSetLevel -= OnSetLevel;
        }
    }

    private void OnSetLevel(string _stratum, int _lev, int _enchant)
    {
        if (m_uiStratum != null)
        {
            m_uiStratum.spriteName = _stratum;
        }

        if (m_uiLevel != null)
        {
            // A level of 12 shows as Lv.12.
            m_uiLevel.text = "Lv." + _lev;
        }

        ShowLevel();
    }

    private void ShowLevel()
    {
        if (m_uiStratum != null)
        {
            m_uiStratum.gameObject.SetActive(true);
        }

        if (m_uiLevel != null)
        {
            m_uiLevel.gameObject.SetActive(true);
        }
    }
}
