/*
 * Shows or hides a unit's shadow object each frame, either by its Locomotion's grounded flag or,
 * once UpdateShadowPosOnCollision is set, by a downward raycast that also drops the shadow onto
 * the ground it hits. The Locomotion is looked up on the first enable and kept, and Owner comes
 * from MSComponent.
 */
using UnityEngine;

public class HideShadowInAir : MSComponent
{
    [SerializeField] private GameObject m_shadowObj;
    private bool m_updateShadowPosOnCollision = false;

    private Locomotion m_locomotion;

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

    protected override void OnEnable()
    {
        if (m_locomotion == null)
        {
            m_locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
        }
    }

    private void Update()
    {
        // A dead owner leaves the shadow in whatever state it last had.
        if (Owner.IsDead)
        {
            return;
        }

        if (m_locomotion == null)
        {
            return;
        }

        if (m_updateShadowPosOnCollision)
        {
            // The ray reaches down from the owner's position by CharacterHeight plus FlyHeight:
            // with 2 and 3 it is 5 units long, so ground 6 units below hides the shadow.
            UpdateShadowPositionOnCollision(Owner.CachedTrans.position, m_locomotion.CharacterHeight + FlyHeight);
        }
        else
        {
            if (m_locomotion.IsGrounded)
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

        // Shifting 1 by the layer index turns DetectRayGround into a mask, so only that layer can
        // be hit.
        if (Physics.Raycast(ray.origin, ray.direction, out hit, _rayLength, 1 << LayerMask.NameToLayer("DetectRayGround")))
        {
            ShowShadow();
            // Only y follows the hit point; the shadow's x and z stay where they were.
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

        // Checking activeSelf first skips a SetActive call when the state already matches.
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
