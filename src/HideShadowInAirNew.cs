/*
 * Toggles a unit's shadow object every frame using the owning MSUnitObject's Motion: by its
 * grounded flag by default, or, once UpdateShadowPosOnCollision is set, by a downward raycast that
 * also moves the shadow to the ground it hits. owner is only set by the data-load broadcast, so
 * Update does nothing before it arrives.
 */
using UnityEngine;

public class HideShadowInAirNew : MonoBehaviour
{
    [SerializeField] private GameObject m_shadowObj;
    private bool m_updateShadowPosOnCollision = false;

    private MSUnitObject owner;

    public bool UpdateShadowPosOnCollision
    {
        set
        {
            m_updateShadowPosOnCollision = value;
        }
    }

    public float FlyHeight
    {
        get;
        set;
    }

    private void Broadcast_InitializeAfterDataLoad()
    {
        owner = gameObject.GetComponent<MSUnitObject>();
    }


    private void Update()
    {
        if (owner == null)
            return;

        // A dead owner, or a missing Motion or CharController, leaves the shadow in its last
        // state.
        if (owner.IsDead)
        {
            return;
        }

        Motion motion = owner.Motion;

        if (motion == null)
        {
            return;
        }

        if (motion.CharController == null)
        {
            return;
        }

        if (m_updateShadowPosOnCollision)
        {
            // The ray length is CharacterHeight plus FlyHeight, so a unit lifted by FlyHeight
            // still reaches the ground: height 2 with FlyHeight 3 checks 5 units down.
            UpdateShadowPositionOnCollision(owner.CachedTrans.position, motion.CharacterHeight + FlyHeight);
        }
        else
        {
            if (motion.IsGrounded)
            {
                ShowShadow();
            }
            else
            {
                HideShadow();
            }
        }
    }

    private void UpdateShadowPositionOnCollision(Vector3 _rayStartPos, float _rayLength)
    {
        Ray ray = new Ray(_rayStartPos, Vector3.down);
        RaycastHit hit;

        // Shifting 1 by the layer index builds a mask that hits only the DetectRayGround layer.
        if (Physics.Raycast(ray.origin, ray.direction, out hit, _rayLength, 1 << LayerMask.NameToLayer("DetectRayGround")))
        {
            ShowShadow();
            // The shadow keeps its x and z and takes the ground's y.
            m_shadowObj.transform.position = new Vector3(m_shadowObj.transform.position.x, hit.point.y, m_shadowObj.transform.position.z);
        }
        else
        {
            HideShadow();
        }
    }

    private void ShowShadow()
    {
        if (m_shadowObj == null)
        {
            return;
        }

        // The activeSelf checks avoid repeated SetActive calls while the state is unchanged.
        if (!m_shadowObj.activeSelf)
        {
            m_shadowObj.SetActive(true);
        }
    }

    private void HideShadow()
    {
        if (m_shadowObj == null)
        {
            return;
        }

        if (m_shadowObj.activeSelf)
        {
            m_shadowObj.SetActive(false);
        }
    }
}
