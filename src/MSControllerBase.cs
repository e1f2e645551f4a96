/*
 * A base controller component. On Awake it finds its owning MSGameObject; its Locomotion is
 * assigned from outside. Subclasses publish search targets through an observable that is exposed
 * read-only, and they override the virtual skill, jump and lifecycle hooks. IsJumpGround relies on
 * both Owner and Locomotion being set.
 */
using UnityEngine;

public class MSControllerBase : MonoBehaviour, IGSearchTargetObjectObservable
{
    private MSGameObject m_owner = null;
	private Locomotion m_locomotion = null;

    /// <summary>
    /// Subclasses push values into this observable. Outside code only sees it as IGObservable
    /// through SearchTargetProvider.
    /// </summary>
    protected GObservable<SearchTargetParam> m_targetProvider = new GObservable<SearchTargetParam>();

    public MSGameObject Owner
    {
        set
        {
            m_owner = value;
        }
        get
        {
            return m_owner;
        }
    }

	public Locomotion Locomotion
	{
		set
		{
			m_locomotion = value;
		}
		get
		{
			return m_locomotion;
		}
	}

    public IGObservable<SearchTargetParam> SearchTargetProvider
    {
        get
        {
            return m_targetProvider;
        }
    }

    protected virtual void Awake()
    {
        // Owner must be found here, because IsJumpGround reads Owner.Center.
        Owner = MSUtil.FindComponentInChildren_Parent<MSGameObject>(gameObject);
    }

    protected virtual void OnEnable()
    {
    }

    protected virtual void OnDisable()
    {
    }

    public virtual void Initialize()
    {
    }

    public virtual void PauseController()
    {
        // Disabling the component stops Unity's per-frame callbacks for it and runs OnDisable.
        enabled = false;
    }

    public virtual void ResumeController()
    {
        enabled = true;
    }

    public virtual void UserSkill(MSSkill _skill)
    {

    }

    public virtual bool isUserSkill(MSSkill _skill)
    {
        // By default every skill is accepted.
        return true;
    }

    public virtual bool isReleaseSkill()
    {
        return false;
    }

	public virtual bool isJumping()
	{
		return false;
	}

	protected bool IsJumpGround()
	{
        Ray ray = new Ray(Owner.Center.position, Vector3.down);
		RaycastHit hit;

		LayerMask layerMask = 1 << LayerMask.NameToLayer("DetectRayGround") | 1 << LayerMask.NameToLayer("Default");

        // The ray runs straight down from the owner's center for twice the character height. For
        // example, a height of 1.5 gives a 3-unit ray.
        if (Physics.Raycast(ray.origin, ray.direction, out hit, Locomotion.CharacterHeight * 2f, layerMask))
        {
            // Only the nearest hit is tested, so a collider on these layers that isn't tagged
            // Ground, Floor or Lift makes this return false.
            if (hit.collider.CompareTag("Ground") == true || hit.collider.CompareTag("Floor") == true || hit.collider.CompareTag("Lift") == true)
            {
                return true;
            }
        }

		return false;
	}
}
