/*
 * Runs a timed hazard that fires weapons at the hero in a pattern chosen by m_Type. Start reloads
 * each weapon's properties from MSEnemyWeaponInfoTable, applies damage overrides, and starts the
 * WeaponFire coroutine unless m_Type is None. WeaponFire waits m_FireDelay and then sets
 * m_StartFire, which lets Update refresh aiming state every frame: the hero reference, weapon
 * placement, m_FixedPosition and m_FireDir. WeaponFire then loops, and after each
 * m_Missile.m_Delay it shows warnings, plays a sound and calls Fire for a chain of shots spaced by
 * m_ChainDelay. Update stops the coroutine once the mission has failed.
 */
using UnityEngine;
using System.Collections;
using PathologicalGames;

public class MapMissileManager : MonoBehaviour 
{
	[SerializeField]
	public MapWeapon m_Missile;

    /// <summary>
    /// Inspector settings for one hazard: chain size and spacing, the wait between volleys, the
    /// weapon slots with per-slot damage overrides, and an optional animation used on some shots.
    /// </summary>
    [System.Serializable]
    public class MapWeapon
    {
        /// <summary>
        /// A float; the loops run while i &lt; m_ChainCount, so a value such as 2.5 gives three
        /// shots.
        /// </summary>
        public float m_ChainCount;
        public float m_ChainDelay;
        public float m_Delay;
        public float m_RandomRadius;        

        public MSWeapon[] m_Weapon;
        /// <summary>
        /// Entry i overrides m_Weapon[i]'s damage in Start. A shorter or null array leaves the
        /// remaining weapons at their table damage.
        /// </summary>
        public int[] m_Damage;
        public SkeletonAnimation m_Animation;
    }

	/// <summary>
	/// Horizontal distance from the hero at which Missile and Laser_Missile place their launch
	/// point, 50 units above the hero.
	/// </summary>
	public float m_DistanceX = 1500;
	/// <summary>
	/// Height above the hero at which Update places the Stalactite weapon.
	/// </summary>
	public float m_DistanceY = 800;

	public float m_FireDelay;
	/// <summary>
	/// Its x position splits the map. A hero left of it is attacked from the left, firing Right;
	/// otherwise the attack comes from the right, firing Left.
	/// </summary>
	public GameObject m_LeftRightPosition;
	
	public UISpawnWarning m_MissileWarning;

	public UISprite m_SpriteVertical;
	public UISprite m_SpriteHorizontal;
	
	private float m_ElapsedTime;
	private float m_PreviousTime;	
	private bool m_StartFire = false;
	private Transform m_HeroTransform;
	private MSDirection m_FireDir;

	/// <summary>
	/// Weapon and direction used by Fire(). Update sets them each frame for Stalactite, and
	/// WeaponFire sets them at the start of each volley for the other types.
	/// </summary>
	private MSDirection m_FixedDirection;
	private MSWeapon m_FixedWeapon;

	/// <summary>
	/// Launch point for side attacks. Update refreshes it every frame, but it is applied to the
	/// weapon only once, at the start of each Missile or Laser_Missile volley.
	/// </summary>
	private Vector3 m_FixedPosition = new Vector3(0, 0, 0);

    public enum Type
    {
        None = 0,
        Stalactite,       //석순( 위에서 아래로 떨어짐 )
		Missile,          //미사일 ( 좌우에서 왔다갔다 )
		Laser_Missile,
		END
    }
    public Type m_Type;

	void Awake()
	{
		// The warning and direction sprites start hidden; WeaponFire shows them for each shot.
		if( m_MissileWarning != null )	m_MissileWarning.gameObject.SetActive( false );
		if( m_SpriteHorizontal != null ) m_SpriteHorizontal.gameObject.SetActive(false);
		if( m_SpriteVertical != null ) m_SpriteVertical.gameObject.SetActive(false);
		m_StartFire = false;
	}

	void OnEnable()
	{
		// Initializes the skeleton first when it reports itself uninitialized, then subscribes
		// OnAnimationComplete on every enable.
		if( m_Missile.m_Animation != null )
		{
			if(m_Missile.m_Animation.Initialized == false ) m_Missile.m_Animation.Initialize();

			if( m_Missile.m_Animation != null )
				m_Missile.m_Animation.state.Complete += this.OnAnimationComplete;
		}
	}
	
	void Start () 
	{
		m_ElapsedTime = 0;
		m_PreviousTime = 0;
				
		var hero = GameObject.FindWithTag("Hero");
		if(hero != null)
			m_HeroTransform = hero.transform;
		
		// With no weapons, firing never starts. With m_Type None the properties are still
		// refreshed, but WeaponFire is not started.
		if(m_Missile.m_Weapon.Length > 0 )
		{			
			for( int i = 0; i < m_Missile.m_Weapon.Length; ++i )
			{
				// Replaces the weapon's property with the table entry for its current WeaponIndex
				// before the damage override is applied.
				m_Missile.m_Weapon[i].Property = MSEnemyWeaponInfoTable.Get(m_Missile.m_Weapon[i].Property.WeaponIndex);
				if( i < m_Missile.m_Weapon.Length && m_Missile.m_Damage != null && m_Missile.m_Damage.Length > i )
				{
					m_Missile.m_Weapon[i].Property.Damage = m_Missile.m_Damage[i];
				}
			}			

			if( m_Type != Type.None )	StartCoroutine("WeaponFire");
		}		
	}


	void Update () 
	{
		// Stays idle until WeaponFire has waited m_FireDelay and set m_StartFire.
		if( m_StartFire == false )	return;
		// Stops the coroutine by the same name string used to start it, and clears m_StartFire so
		// Update stays idle from then on.
		if( AliveModeManager.m_Instance.MissionFail == true )
		{
			StopCoroutine("WeaponFire");
			m_StartFire = false;
			return;
		}

		m_ElapsedTime += Time.deltaTime;
		if( m_ElapsedTime - m_PreviousTime > m_FireDelay )
		{			
			m_PreviousTime = m_ElapsedTime;
		}						

		// Retries the Hero tag lookup each frame; aiming is skipped on frames without a hero.
		if( m_HeroTransform == null )
		{
			var hero = GameObject.FindWithTag("Hero");
			if(hero == null ) 
				return;
			m_HeroTransform = hero.transform;
		}

		switch( m_Type )
        {
            // Places weapon 0 m_DistanceY above the hero and reselects it as the fixed weapon each
            // frame. For example, a hero at (200, 100) with m_DistanceY 800 puts the weapon at
            // (200, 900).
            case Type.Stalactite:          //여러마리의 가시,           
            {
					m_Missile.m_Weapon[0].transform.position = new Vector3( m_HeroTransform.position.x, m_HeroTransform.position.y + m_DistanceY, m_HeroTransform.position.z );
					m_FireDir = MSDirection.Down;
					
					m_FixedWeapon = m_Missile.m_Weapon[0];
					m_FixedWeapon.transform.position = m_Missile.m_Weapon[0].transform.position;
					m_FixedDirection = m_FireDir;
					break;
			}
            case Type.Missile:   
					// Example: with the hero at x 300, the marker at x 500 and m_DistanceX 1500,
					// the launch point is (-1200, heroY + 50) and the direction is Right.
					if( m_HeroTransform.position.x < m_LeftRightPosition.transform.position.x )	
					{
						m_FixedPosition = new Vector3(m_HeroTransform.position.x - m_DistanceX, m_HeroTransform.position.y + 50, m_HeroTransform.position.z);
						m_FireDir = MSDirection.Right;
					}
					else
					{
						m_FixedPosition = new Vector3(m_HeroTransform.position.x + m_DistanceX, m_HeroTransform.position.y + 50, m_HeroTransform.position.z);
						m_FireDir = MSDirection.Left;
					}					
                break;
			case Type.Laser_Missile:
					if( m_HeroTransform.position.x < m_LeftRightPosition.transform.position.x )	
					{
						m_FixedPosition = new Vector3(m_HeroTransform.position.x - m_DistanceX, m_HeroTransform.position.y + 50, m_HeroTransform.position.z);
						m_FireDir = MSDirection.Right;
					}
					else
					{
						m_FixedPosition = new Vector3(m_HeroTransform.position.x + m_DistanceX, m_HeroTransform.position.y + 50, m_HeroTransform.position.z);
						m_FireDir = MSDirection.Left;
					}	
					// Also keeps weapon 0 over the hero by copying the hero's x and z while
					// keeping weapon 0's own height.
					m_Missile.m_Weapon[0].transform.position = new Vector3(m_HeroTransform.position.x, m_Missile.m_Weapon[0].transform.position.y, m_HeroTransform.position.z );
				break;
        }		
	}

	private void OnAnimationComplete(System.Object sender, Spine.CompleteArgs e)
    {
		string animation = sender.ToString();
		switch( animation )
		{
			case "StandShot_Front_":
			{
				break;
			}
			default:
				break;
		}
	}

	/// <summary>
	/// For Stalactite, always fires the fixed weapon and plays StandShot_Front_ when an animation
	/// is set. For the other types, true fires the fixed weapon in m_FixedDirection. False fires
	/// weapon 0 straight Down with that animation, and only when both weapon 0 and the animation
	/// are set; otherwise nothing fires.
	/// </summary>
	void Fire(bool _fixedWeapon = true)
	{
		if( m_Type == Type.Stalactite )
		{
			if( m_Missile.m_Animation != null )
			{
				m_Missile.m_Animation.state.SetAnimation (0, "StandShot_Front_", false );
			}
			
			m_FixedWeapon.Fire( m_FixedDirection );
		}
		else
		{
			if( _fixedWeapon == true)
			{
				m_FixedWeapon.Fire( m_FixedDirection );
			}
			else if( m_Missile.m_Weapon[0] != null && m_Missile.m_Animation != null )
			{
				m_Missile.m_Animation.state.SetAnimation (0, "StandShot_Front_", false );
				m_Missile.m_Weapon[0].Fire( MSDirection.Down );
			}
		}
	}
    IEnumerator WeaponFire()
    {
		// Keeps Update idle during the first m_FireDelay wait.
		m_StartFire = false;
		yield return new WaitForSeconds(m_FireDelay);
		m_StartFire = true;
        // Runs until stopped. Each pass waits m_Delay and then runs one volley if a hero is known.
        // The volley's own waits add to that, so with Missile, m_Delay 3, m_ChainDelay 0.5 and
        // m_ChainCount 4, volleys start 5 seconds apart.
        while (true)
        {          
            yield return new WaitForSeconds( m_Missile.m_Delay );            
            if (m_HeroTransform != null)
            {
                m_MissileWarning.gameObject.SetActive(true);
                switch ( m_Type )
                {
                    case Type.Stalactite:  
					{

						// Each shot places the warning 300 above the hero's current position and
						// fires at once, then waits m_ChainDelay. The weapon itself is kept over
						// the hero by Update.
						for( int i= 0; i < m_Missile.m_ChainCount; i++)
						{																	
							Vector3 v = m_HeroTransform.position;
							m_SpriteVertical.gameObject.SetActive(true);
							m_SpriteHorizontal.gameObject.SetActive(false);
							v = new Vector3(v.x, v.y + 300, v.z);
							
							m_MissileWarning.transform.position = v;						
							m_MissileWarning.Show();
							MasterAudio.PlaySound("e_middle_warning");

							Fire();
							
							yield return new WaitForSeconds(m_Missile.m_ChainDelay);
						}
						break;
					}
                    // Fixes weapon 0's position and direction once per volley, so every shot in
                    // the chain leaves from the same point even if the hero moves. The warning is
                    // shown once, 100 units toward the incoming side and 50 above the hero.
                    case Type.Missile:   

							m_FixedWeapon = m_Missile.m_Weapon[0];
							m_FixedWeapon.transform.position = m_FixedPosition;
							m_FixedDirection = m_FireDir;

							Vector3 v1 = m_HeroTransform.position;
							m_SpriteVertical.gameObject.SetActive(false);
							m_SpriteHorizontal.gameObject.SetActive(true);

							if( m_FixedDirection == MSDirection.Left)
							{
								m_MissileWarning.transform.position = new Vector3(v1.x+100, v1.y+50, 0);
							}
							else
							{
								m_MissileWarning.transform.position = new Vector3(v1.x+-100, v1.y+50, 0);
							}							

							m_MissileWarning.Show();
							MasterAudio.PlaySound("e_middle_warning");

							// Here the wait comes before each shot, giving the warning
							// m_ChainDelay of lead time.
							for( int i= 0; i < m_Missile.m_ChainCount; i++)
							{									
								yield return new WaitForSeconds (m_Missile.m_ChainDelay);
								Fire();
							}
						break;		
					case Type.Laser_Missile:
							// This first warning position is overwritten by every shot in the
							// chain below.
							if( m_HeroTransform.position.x < m_LeftRightPosition.transform.position.x )
							{
								m_MissileWarning.transform.position = new Vector3(m_HeroTransform.position.x + -100, m_HeroTransform.position.y + 50, 0);
							}
							else
							{
								m_MissileWarning.transform.position = new Vector3(m_HeroTransform.position.x + 100, m_HeroTransform.position.y + 50, 0);
							}

							// Slot 1 is used when present; a Laser_Missile setup with a single
							// weapon entry falls back to slot 0.
							if( m_Missile.m_Weapon.Length > 1 && m_Missile.m_Weapon[1] != null )
							{
								m_FixedWeapon = m_Missile.m_Weapon[1];
							}
							else
							{
								m_FixedWeapon = m_Missile.m_Weapon[0];
							}
							m_FixedWeapon.transform.position = m_FixedPosition;
							m_FixedDirection = m_FireDir;

							for( int i= 0; i < m_Missile.m_ChainCount; i++)
							{									
								Vector3 v = m_HeroTransform.position;
								// Random.Range with int bounds excludes the upper bound, so rand
								// is 0 or 1. That gives an even split between a vertical drop and
								// a side shot.
								int rand = Random.Range(0, 2);
								
								
								// Vertical: shows the warning above the hero, waits, then
								// Fire(false) drops weapon 0, which Update keeps at the hero's x.
								if( rand % 2 == 0 )
								{
									m_SpriteVertical.gameObject.SetActive(true);
									m_SpriteHorizontal.gameObject.SetActive(false);

									v = new Vector3(v.x, v.y + 300, v.z);
									m_MissileWarning.transform.position = v;						
									m_MissileWarning.Show();
									MasterAudio.PlaySound("e_middle_warning");
									yield return new WaitForSeconds (m_Missile.m_ChainDelay);
									Fire(false);

								}
								else
								{
									

									// Side: shows the warning 100 units toward the incoming side,
									// waits, then fires the fixed weapon from the launch point set
									// at the start of the volley.
									m_SpriteVertical.gameObject.SetActive(false);
									m_SpriteHorizontal.gameObject.SetActive(true);
									if( m_FixedDirection == MSDirection.Left)
									{
										m_MissileWarning.transform.position = new Vector3(m_HeroTransform.position.x + 100, m_HeroTransform.position.y + 50, 0);
									}
									else
									{
										m_MissileWarning.transform.position = new Vector3(m_HeroTransform.position.x - 100, m_HeroTransform.position.y + 50, 0);
									}							
									m_MissileWarning.Show();
									MasterAudio.PlaySound("e_middle_warning");
									yield return new WaitForSeconds (m_Missile.m_ChainDelay);
									Fire();
								}
							}
						break;
                    default:
                        break;
                }
            }
        }
    }

    /// <summary>
    /// Places the warning and weapon 0 300 units above the hero and fires weapon 0 with its default
    /// direction and a siren sound. m_HeroTransform must be set.
    /// </summary>
    void TestFire()
    {	
        m_SpriteVertical.gameObject.SetActive(true);
        m_SpriteHorizontal.gameObject.SetActive(false);

        Vector3 v = new Vector3(m_HeroTransform.position.x, m_HeroTransform.position.y + 300, m_HeroTransform.position.z);

        m_MissileWarning.transform.position = v;
        m_MissileWarning.Show();
        MasterAudio.PlaySound("e_siren");
        m_Missile.m_Weapon[0].transform.position = v;
        m_Missile.m_Weapon[0].Fire();

    }    

    /// <summary>
    /// Schedules m_ChainCount TestFire calls at m_ChainDelay, 2 × m_ChainDelay and so on, then
    /// re-invokes itself after m_Delay plus the whole chain time.
    /// </summary>
    void DelayedFire()
    {
        if ( m_HeroTransform != null )
        {
			m_MissileWarning.gameObject.SetActive(true);
			for (int i = 0; i < m_Missile.m_ChainCount; ++i)
			{
				Invoke("TestFire", m_Missile.m_ChainDelay * (i + 1));
			}
        }
        Invoke("DelayedFire", m_Missile.m_Delay + m_Missile.m_ChainDelay * m_Missile.m_ChainCount);
    }
				
}
