/*
 * Represents a skill-spawned object that can take hits, exposing HP, damage and state through the
 * game's state interfaces, and for turret objects carrying a pooled weapon. OnSetInfo reloads the
 * behaviour list, HP and sector from the skill, attaches the weapon and starts a timer that ends
 * the object after KeepAttackTime. Ending, whether by timeout or by HP reaching zero, goes through
 * MSSkillControllerBase when one is present and otherwise through GHideObject. OnDisable returns
 * the weapon to its pool.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SkillObject : SkillInterface ,IGBaseicState, IGBehaviourArchive
{
    [SerializeField]
    private int _hp;
    [SerializeField]
    private bool _isTurretObject;
    private int _maxHP;
    private int _currentSector;

    private MSGameObject _msGameObject;
    private ActionShake _shake;
    private GHideObject _hideObject;
    private MSWeapon _weapon;
    public int CurrentFloor { get; set; }
    public int MSObjectType { get; set; }
    /// <summary>
    /// Rebuilt on every OnSetInfo from the child MonoBehaviours; Behaviours returns this list.
    /// </summary>
    private List<Component> m_Behaviours = new List<Component>(10);
	
	public T GetComponentInBehaviourArchive<T>() where T : class	{ return GComponentUtil.GetComponentInBehaviourArchive<T>(this); }

    public System.Collections.IList Behaviours   { get { return m_Behaviours; } }
	
	private MSSkillControllerBase _controllerBase;
	
    void Awake()
    {
        _msGameObject = GetComponent<MSGameObject>();
        _shake = _msGameObject.ComponentsObject.GetComponent<ActionShake>();
        // Ensures a GHideObject exists as the fallback for hiding when no controller is present.
        _hideObject = gameObject.AddComponentIfNotContain<GHideObject>();
        _controllerBase = gameObject.GetComponent<MSSkillControllerBase>();
    }
	void OnDisable()
	{
        if (_weapon != null)
        {
            // Clearing the reference lets the next AttachWeapon create a fresh weapon.
            SpawnManager.Despawn("MSWeapon", _weapon.transform, true);
            _weapon = null;
        }
	}

    protected override void OnSetInfo( MSSkill info )
    {
        base.OnSetInfo( info );
        m_Behaviours.Clear();
        // Called without arguments, GetComponentsInChildren skips inactive children and includes
        // this object's own components.
        MonoBehaviour[] behaviours = GetComponentsInChildren<MonoBehaviour>();
        foreach (MonoBehaviour behaviour in behaviours)
        {
            m_Behaviours.Add( behaviour );
        }
        _hp = info.ObjectHP;
        // MaxHP is the HP at activation.
        _maxHP = _hp;
        _currentSector = info.State.CurSectorID;
        CurrentFloor = info.CurrentFloor;

        AttachWeapon(info.Property.SkillIndex, info.MSObjectType);
		if(_controllerBase != null)
		{
			_controllerBase.Init();
			
		}
		else
		{
        	_hideObject.Init();
			
		}
        StartCoroutine(EndKeepTime());
        // This second assignment replaces the one above, so CurrentFloor ends up as the state's
        // floor.
        CurrentFloor = info.State.CurrentFloor;
    }

    private void AttachWeapon(int index, int objectType)
    {
        // Only turret objects get a weapon, and only one at a time.
        if (_weapon == null && _isTurretObject)
        {
            GameObject weaponObject = MSObjectGenerator.Instance.GenerateSlugWeapon(index, objectType);
            weaponObject.transform.parent = transform;

            Vector3 localPosition = Vector3.zero;
            // The weapon is placed at this object's centre, moved 0.1 toward negative z.
            localPosition.z = -0.1f;
            weaponObject.transform.localPosition = localPosition;
            weaponObject.SetActive(true);

            _weapon = weaponObject.GetComponent<MSWeapon>();
        }
    }

    IEnumerator EndKeepTime()
    {
        yield return new WaitForSeconds(_skill.KeepAttackTime);
		if(_controllerBase != null)
		{
			_controllerBase.TimeOut();
		}
		else
		{
        	_hideObject.Hide();
		}
    }

    public MSGameObject Owner
	{
		get	{ return _msGameObject; }
		set	{ _msGameObject = value; }
    }
    public EObjectTags ObjectTag { get { return _skill.State.ObjectTag; } }
	
	
	public int HP		
	{ 
		get { return _hp; }
		set
		{
			_hp = value;

			// Any assignment of zero or below runs the death handling. A positive value shakes the
			// object unless a shake is already running.
			if (_hp <= 0)
			{
				if ( _controllerBase != null )
				{
					_controllerBase.Death();				
				}
				else
				{
					_hideObject.Hide();
				}
			}
			else if (_shake != null && !_shake.IsShaking)
			{
				_shake.Shake();
			}
		}
	}
	/// <summary>
	/// MaxHP, Damage and Level ignore assignments because their setters are empty.
	/// </summary>
	public int MaxHP		{  get { return _maxHP ; } set{} }

	public int Damage		{  get { return _skill.Damage ; } set{} }
	public int Level		{  get { return 1 ; } set{} }
	public int Defence		{  get { return 0 ; } }
	/// <summary>
	/// Hits are accepted only while HP is above zero.
	/// </summary>
	public bool EnableHit 			{ get{ return _hp > 0; } }
	
	// GBaseicState
	public int Cost			{ get { return 1; } }
	public int CurSectorID 	{ get { return _currentSector; } }
	
	public GameObject ComponentsObject
	{
		get	{ return _msGameObject.ComponentsObject; }
	}

	public float MoveSpeed
	{
		get			{ return 0.0f; }
	}
}
