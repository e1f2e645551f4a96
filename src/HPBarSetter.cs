/*
 * Shows an over-head HP bar and level for its owner, building the HUD from the "UI/Misc/HUD"
 * resource when no HUD is assigned in the Inspector. OnEnable builds the HUD, subscribes to the
 * owner's MSGameObjectData HP and level events and draws the current HP. Start places the bar
 * above the body capsule and picks its sprite by tag, and OnDisable unsubscribes. In Duration mode
 * every HP change shows the bar and Update hides it after m_showDuration seconds; in Always mode
 * it is never hidden by time.
 */
using UnityEngine;

public class HPBarSetter : MSComponent
{
	private enum ShowType
	{
		Always,
		Duration,
	}

	private const string c_orangeBar = "hud_slug_hp_progress_bar";
	private const string c_greenBar = "hud_slug_hp_progress";
	private const string c_yellowBar = "hud_slug_hp_progress_yellow";

	[SerializeField] private Transform		m_HUD;
	[SerializeField] private UISlider		m_progressBar;
	[SerializeField] private UISprite		m_foreground;
	[SerializeField] private Transform 		m_uiCenterPosTrans;
	[SerializeField] private UISprite 		m_uiStratum;
	[SerializeField] private UILabel 		m_uiLevel;
	[SerializeField] private ShowType 		m_showType;

	private	MSGameObjectData	m_msGameObjectData;
	/// <summary>
	/// Seconds a Duration-mode bar stays visible after the last HP change.
	/// </summary>
	private float m_showDuration = 3.0f;
	private	float			    m_showTimeElapsed;
	private	bool			    m_showHPBar;

	private void InitHPBar()
	{
		// A HUD assigned in the Inspector skips the build, and because m_HUD is set here, the call
		// from Start after OnEnable does nothing.
		if (m_HUD == null)
		{
			UnityEngine.Object original = Resource.Load("UI/Misc/HUD");
            GameObject obj = Instantiate(original) as GameObject;
			GameObject child = null;
			// The exact runtime type chooses the child layout: MSSlugData uses Slug, MSHeroData
			// uses Hero, and every other type, subclasses included, uses Enemy.
			if (Owner.GameObjectData.GetType() == typeof(MSSlugData))
			{
				child = obj.transform.FindChild("Slug").gameObject;
			}
			else if (Owner.GameObjectData.GetType() == typeof(MSHeroData))
			{
				child = obj.transform.FindChild("Hero").gameObject;
			}
			else
			{
				child = obj.transform.FindChild("Enemy").gameObject;
			}
			child.SetActive(true);
			// The HUD is parented under the owner, and both it and the chosen child are placed at
			// -5 on z.
			obj.transform.parent = Owner.transform;
			obj.transform.localPosition += new Vector3(0, 0, -5);
			child.transform.localPosition = new Vector3(0, 0, -5);

			m_HUD = child.transform.FindChild("OverHead");
			m_uiCenterPosTrans = child.transform.FindChild("Center");
			m_progressBar = m_HUD.FindChild("Progress Bar").GetComponent<UISlider>();
			m_foreground = m_progressBar.transform.FindChild("Foreground").GetComponent<UISprite>();

	 	    m_uiStratum = m_HUD.FindChild("Level/class").GetComponent<UISprite>();
			m_uiLevel = m_HUD.FindChild("Level/level").GetComponent<UILabel>();
		}
	}
	
    #region MonoBehaviour Functions
    protected override void OnEnable()
	{
		InitHPBar();

		Broadcast_InitializeAfterDataLoad();
	}

	private void Start()
	{
		InitHPBar();
		
		PositionHUD();

		// MSGameObject별로 foreground sprite를 다르게 설정한다.
		SetForegroundColorByMSGameObjectType();
	}

	private void Broadcast_InitializeAfterDataLoad()
    {
		RegisterDelegateOnSetHP();
		RegisterDelegateOnSetLevel();
		// Pushes the current ratio once so the bar is correct before any HP event fires; with HP
		// 30 and MaxHP 120 the slider gets 0.25.
		UpdateHP();
	}

    protected override void OnDisable()
    {
        RemoveDelegateOnSetHP();
        RemoveDelegateOnSetLevel();
    }
    #endregion

    private void UpdateHP()
	{
		if (Owner != null)
			OnSetHP(((float)Owner.GameObjectData.HP / (float)Owner.GameObjectData.MaxHP));
	}

	#region OverHead Position, Material Color Setting Functions
	/// <summary>
	/// HP Bar의 위치를 보정한다. HP Bar는 Body의 중앙에 위치해야 하는데 ParTen에 Script를 추가하여 처리하기 때문에 높이 보정이 필요한다.
	/// 보정에 사용할 Collider 타입 : Capsule(Body)
	/// </summary>
	private void PositionHUD()
	{
		if (m_HUD == null)
			return;

		CapsuleCollider[] capsuleColliderArray = MSUtil.FindComponentsInChildren_Parent<CapsuleCollider>(gameObject);
		for (int i = 0; i < capsuleColliderArray.Length; i++)
		{
			if (capsuleColliderArray[i].gameObject.CompareTag("HeroBody") || 
				capsuleColliderArray[i].gameObject.CompareTag("SlugBody") || 
				capsuleColliderArray[i].gameObject.CompareTag("EnemyBody") || 
				capsuleColliderArray[i].gameObject.CompareTag("BlueTeamBody") || 
				capsuleColliderArray[i].gameObject.CompareTag("RedTeamBody"))
			{
				float height = capsuleColliderArray[i].height;
				// A capsule's height cannot be less than its diameter, so the larger of height and
				// 2 × radius is used: height 40 with radius 30 gives 60, putting the bar at y 80
				// and the center marker at y 30.
				if (height < capsuleColliderArray[i].radius * 2f)
					height = capsuleColliderArray[i].radius * 2f;

				// The bar is shifted left by half its foreground width, and z takes the owner's
				// world z.
				m_HUD.localPosition = new Vector3(-(m_foreground.width * 0.5f), height + 20f, Owner.transform.position.z);

				if (m_uiCenterPosTrans != null)
					m_uiCenterPosTrans.localPosition = new Vector3(m_uiCenterPosTrans.localPosition.x, height * 0.5f, m_uiCenterPosTrans.localPosition.z);

				// Only the first capsule with a body tag is used.
				break;
			}
		}
	}

	/// <summary>
	/// Owner의 태그에 따라 foreground sprite를 설정한다.
	/// </summary>
	private void SetForegroundColorByMSGameObjectType()
	{
		if(m_foreground == null)
			return;

		// Owners with none of these tags keep the prefab's sprite.
		if (Owner.CompareTag("Hero") || Owner.CompareTag("Slug"))
		{
			m_foreground.spriteName = c_greenBar;
		}
		else if (Owner.CompareTag("Enemy"))
		{
			m_foreground.spriteName = c_orangeBar;
		}
		else if (Owner.CompareTag("Object"))
		{
			m_foreground.spriteName = c_yellowBar;
		}
	}
	#endregion
	
	#region OnSetHP Functions
    private void RegisterDelegateOnSetHP()
    {
        if (Owner == null) return;

        //  m_msGameObjectData는 SetData 시점이 Awake나 OnEnable일 수 있기 때문에
        //  RegisteerDelegateOnSetHP는 SetData되기 전에 호출될 수 있습니다.
        m_msGameObjectData = Owner.GetComponent<MSGameObjectData>();
        if (m_msGameObjectData != null)
        {
            // OnEnable registers and OnDisable removes, so each enable cycle adds one subscription
            // and later takes it away.
            m_msGameObjectData.OnSetHP += OnSetHP;
        }
    }

    private void RemoveDelegateOnSetHP()
    {
        if (Owner == null) return;

        m_msGameObjectData = Owner.GetComponent<MSGameObjectData>();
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

        // Any HP change, including the initial one from UpdateHP, shows the bar and restarts the
        // Duration timer.
        ShowHPBar();
    }

	private void ShowHPBar()
	{
		m_showHPBar = true;
		m_showTimeElapsed = 0.0f;

		if (m_progressBar != null)
			m_progressBar.gameObject.SetActive(true);
	}

	private void Update()
	{
		if (m_showType != ShowType.Duration)
			return;

		if (m_showHPBar == false)
			return;

		// The check runs before time is added, so the bar hides on the first frame where at least
		// m_showDuration seconds have accumulated.
		if (m_showDuration <= m_showTimeElapsed)
		{
			HideHPBar();
		}

		m_showTimeElapsed += Time.deltaTime;
	}

    private void HideHPBar()
	{
        if (m_progressBar != null)
            m_progressBar.gameObject.SetActive(false);

		m_showHPBar = false;
	}
	#endregion
	
	#region OnSetLevel
    private void RegisterDelegateOnSetLevel()
    {
        if (Owner == null) return;

        //  m_msGameObjectData는 SetData 시점이 Awake나 OnEnable일 수 있기 때문에
        //  RegisterDelegateOnSetLevel은 SetData되기 전에 호출될 수 있습니다.
        m_msGameObjectData = Owner.GetComponent<MSGameObjectData>();
        if (m_msGameObjectData != null)
        {
            m_msGameObjectData.OnSetLevel += OnSetLevel;
        }
    }

    private void RemoveDelegateOnSetLevel()
    {
        if (Owner == null) return;

        m_msGameObjectData = Owner.GetComponent<MSGameObjectData>();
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
			// Level 7 shows as "Lv.7"; _enchant is not displayed.
			m_uiLevel.text = "Lv." + _lev;
		}

		ShowLevel();
	}

	private void ShowLevel()
	{
		if (m_uiStratum != null)
			m_uiStratum.gameObject.SetActive(true);

		if (m_uiLevel != null)
			m_uiLevel.gameObject.SetActive(true);
	}
	#endregion
}
