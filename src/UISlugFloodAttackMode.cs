/*
 * Moves the player's UI input from the hero to a slug for a flood attack and back. The start and
 * stop messages are heard for the whole life of the object, and the death, slug-count and lift
 * messages only while it is enabled. GetOnSlug boards through the hero's BoardSlug, saves and
 * clears the input controller, and disables the buttons; OnFinish_GetOn then gives input to the
 * slug. A stop request is put off while the hero is on a lift. OnFinish_GetOff restores the saved
 * controller and buttons, clears the state and runs the stored callback.
 */
using UnityEngine;

public class UISlugFloodAttackMode : UIFloodAttackMode
{
	#region fields
	[SerializeField] private UIInputConnector	m_uiInputConnector;
	
	/// <summary>
	/// The controller in use before boarding. OnFinish_GetOff restores it and then clears it.
	/// </summary>
	private IUIInputController	m_oldController;
	
	private BoardSlug		m_boradSlugComp;
	private MSGameObject	m_activeSlug;
	/// <summary>
	/// True from a successful GetOnSlug until OnFinish_GetOff. It blocks a second boarding.
	/// </summary>
	private bool			m_isFloodAttacking;
	
	private bool			m_isHeroOnLift;
	/// <summary>
	/// Set when a stop arrives while the hero is on a lift. GMessenger_OnFinishLift replays it with
	/// the stored callback.
	/// </summary>
	private bool			m_reserveGetOff;
	private bool			m_isGettingOff;
	private BoardSlug.OnFinished m_reserveBoardOnFinished;

	private bool			m_pauseCooltime;
	private float			m_pausedTime;

	/// <summary>
	/// The caller's callback, run once after the get-off completes.
	/// </summary>
	private BoardSlug.OnFinished		m_boardSlugOnFinished;
	#endregion

	#region Unity Function
	private void Awake()
	{
		GMessenger<MSGameObject,SlugFloodAttackParams>.AddListener("OnStartSlugFloodAttck", GMessenger_OnStartSlugFloodAttck);
		GMessenger<MSGameObject,BoardSlug.OnFinished>.AddListener("OnStopSlugFloodAttck", GMessenger_OnStopSlugFloodAttck);
	}
	private void OnDestroy()
	{
		GMessenger<MSGameObject,SlugFloodAttackParams>.RemoveListener("OnStartSlugFloodAttck", GMessenger_OnStartSlugFloodAttck);
		GMessenger<MSGameObject,BoardSlug.OnFinished>.RemoveListener("OnStopSlugFloodAttck", GMessenger_OnStopSlugFloodAttck);
	}
	private void OnEnable(){
		// The lift listeners are removed while the object is disabled, so a finish-lift message
		// could be missed. Resetting the flag stops a stale lift from holding back a get-off.
		m_isHeroOnLift = false;
		
		GMessenger<MSGameObject>.AddListener("OnDied",	GMessenger_OnMSGameObjectDied);
		GMessenger.AddListener("SlugChangeCount",			GMessenger_OnSlugChanged);
		GMessenger.AddListener("OnStartLift",			GMessenger_OnStartLift);
		GMessenger.AddListener("OnFinishLift",			GMessenger_OnFinishLift);
	}
	private void OnDisable(){
		GMessenger<MSGameObject>.RemoveListener("OnDied",	GMessenger_OnMSGameObjectDied);
		GMessenger.RemoveListener("SlugChangeCount",			GMessenger_OnSlugChanged);
		GMessenger.RemoveListener("OnStartLift",			GMessenger_OnStartLift);
		GMessenger.RemoveListener("OnFinishLift",			GMessenger_OnFinishLift);
	}
	#endregion

	#region Event Methods
	private void GMessenger_OnStartSlugFloodAttck(MSGameObject _subject, SlugFloodAttackParams _slugFloodAttackParams)
	{
		GetOnSlug(_slugFloodAttackParams);
	}
	/// <summary>
	/// Stops for another slug are ignored, as are stops while a get-off is already running. On a
	/// lift, a later request overwrites the earlier stored callback.
	/// </summary>
	private void GMessenger_OnStopSlugFloodAttck(MSGameObject _subject, BoardSlug.OnFinished _onFinished)
	{
		if(m_activeSlug != _subject)
		{
			return;
		}
		if(m_isGettingOff)
		{
			return;
		}
		
		if(m_isHeroOnLift)
		{
			m_reserveGetOff = true;
			m_reserveBoardOnFinished = _onFinished;
			return;
		}

		GetOffSlug(_onFinished);
		m_isGettingOff = true;
	}
	
	private void GMessenger_OnMSGameObjectDied(MSGameObject _dieMSGameObject)
	{
		if(!m_isFloodAttacking)
		{
			return;
		}
		if(!_dieMSGameObject.CompareTag("Slug"))
		{
			return;
		}
		if(m_activeSlug != _dieMSGameObject)
		{
			return;
		}

		OnActiveSlugDisabled();
	}
	/// <summary>
	/// A slug-count change during an attack ends it, unless the active slug is dead, because that
	/// case is handled by the OnDied listener.
	/// </summary>
	private void GMessenger_OnSlugChanged()
	{
		if(!m_isFloodAttacking)
		{
			return;
		}
		if(m_activeSlug != null && m_activeSlug.IsDead)
		{
			return;
		}

		OnActiveSlugDisabled();

	}
	
	private void GMessenger_OnStartLift()
	{
		m_isHeroOnLift = true;
	}
	private void GMessenger_OnFinishLift()
	{
		m_isHeroOnLift = false;
		
		if(!m_reserveGetOff)
		{
			return;
		}

		GetOffSlug(m_reserveBoardOnFinished);
		m_reserveGetOff = false;
		m_reserveBoardOnFinished = null;
	}
	#endregion
	
	#region Private Mthods
	/// <summary>
	/// Coroutines are stopped first. If the hero's BoardSlug reports no get-off, the finish runs at
	/// once so the state still resets. With no hero or no BoardSlug, nothing resets.
	/// </summary>
	private void OnActiveSlugDisabled()
	{
		StopAllCoroutines();

		MSGameObject hero = MSUtil.FindHero();
		if(hero != null)
		{
			BoardSlug boardSlug = hero.ComponentsObject.GetComponent<BoardSlug>();
			if(boardSlug)
			{
				bool getOffSlug = false;
				boardSlug.OnActiveSlugDisabled(out getOffSlug, new BoardSlug.OnFinished(OnFinish_GetOff));
				if(!getOffSlug)
				{
					OnFinish_GetOff();
				}
			}
		}
	}

	/// <summary>
	/// Returns with nothing changed if an attack is already running, there is no hero, the hero is
	/// dead, or BoardSlug.GetOn refuses.
	/// </summary>
	private void GetOnSlug(SlugFloodAttackParams _slugFloodAttackParams)
	{
		if(m_isFloodAttacking)
		{
			return;
		}
		
		MSGameObject hero = MSUtil.FindHero();
		if(hero == null)
		{
			return;
		}
		if(hero.IsDead)
		{
			return;
		}
		
		m_boradSlugComp = hero.ComponentsObject.GetComponent<BoardSlug>();
		if(!m_boradSlugComp.GetOn(_slugFloodAttackParams, new BoardSlug.OnFinished(OnFinish_GetOn)))
		{
			return;
		}

		m_activeSlug = MSUtil.FindActiveSlug();

		// Input goes nowhere between boarding and OnFinish_GetOn, so neither the hero nor the slug
		// gets input while boarding.
		m_oldController = m_uiInputConnector.TargetController;
		m_uiInputConnector.TargetController = null;

		EnableGameObjectsOnClicked(false);
		
		CancelReserveSkills();
		
		m_isFloodAttacking = true;
		m_isGettingOff = false;
	}
	private void OnFinish_GetOn()
	{
		// The "as" cast yields null when the slug's controller is not an IUIInputController, and
		// input then stays disconnected.
		m_uiInputConnector.TargetController = m_activeSlug.Controller as IUIInputController;
	}

	/// <summary>
	/// Does nothing unless an attack is running. If BoardSlug.GetOff returns false, the finish runs
	/// at once instead of waiting for a callback.
	/// </summary>
	private void GetOffSlug(BoardSlug.OnFinished _onFinished = null)
	{
		if(!m_isFloodAttacking)
		{
			return;
		}
		
		m_boardSlugOnFinished = _onFinished;
		
		m_uiInputConnector.TargetController = null;

		if(!m_boradSlugComp.GetOff(new BoardSlug.OnFinished(OnFinish_GetOff)))
		{
			OnFinish_GetOff();
		}
	}
	private void OnFinish_GetOff()
	{
		if(m_oldController != null)
		{
			m_uiInputConnector.TargetController = m_oldController;
			m_oldController = null;
		}
		
		
		EnableGameObjectsOnClicked(true);
		
		// Runs after the old controller is back in place, so the semi-auto update applies to the
		// hero's input.
		m_uiInputConnector.UpdateHeroControllerSemiAuto();
		
		m_isFloodAttacking = false;
		m_isGettingOff = false;
		m_activeSlug = null;
		
		// The callback is cleared after it runs, so a later get-off without a callback cannot
		// repeat it.
		if(m_boardSlugOnFinished == null)
		{
			return;
		}
		m_boardSlugOnFinished();
		m_boardSlugOnFinished = null;
	}
	#endregion

}
