/*
 * Builds a trigger-box shield that follows the owner's Spine bone named by SHIELD_BONE. InitShield
 * runs once and sizes the box from the owner's capsule. LateUpdate then moves this object to the
 * bone every frame, and ActiveShield and DeActiveShield switch both the collider and ShieldStatus.
 */
using UnityEngine;
using Spine;

public class ShieldComponent : MonoBehaviour
{
    public const string SHIELD_BONE = "Weapon_L";
    /// <summary>
    /// Box size along x; the y and z sizes come from the owner's capsule.
    /// </summary>
    public const int SHIELD_WIDTH = 35;

    private GameObject m_owner;
    private SkeletonAnimation m_ownerAnimationComponent;
    private BoxCollider m_shieldCollider;
    private Bone m_shieldBone;

    private MSShieldWeapon m_weapon;

    private bool m_isInitialed = false;

    private bool m_shieldState = true;

    public void InitShield(GameObject owner)
    {
       
        // Later calls are ignored, so the first owner passed in stays bound.
        if (false == m_isInitialed)
        {
            m_owner = owner;
            m_ownerAnimationComponent = owner.GetComponentInChildren<SkeletonAnimation>();
            m_shieldBone = m_ownerAnimationComponent.skeleton.FindBone(SHIELD_BONE);
            // Without the bone no collider is created, and LateUpdate never moves the object.
            if (m_shieldBone != null)
            {
                m_shieldCollider = gameObject.AddComponent<BoxCollider>();
                m_shieldCollider.isTrigger = true;
                float height = m_owner.GetComponentInChildren<CapsuleCollider>().height;
                float width = m_owner.GetComponentInChildren<CapsuleCollider>().radius * 2;

                // Example: a capsule height of 120 and radius of 20 give a box of 35 by 120 by 40.
                m_shieldCollider.size = new Vector3(SHIELD_WIDTH, height, width);
            }

            // The shield weapon is looked up on this object's parent.
            m_weapon = transform.parent.GetComponent<MSShieldWeapon>();


            m_isInitialed = true;
        }
    }

    public void LateUpdate()
    {
        if (m_shieldBone != null)
        {
            // The bone's world coordinates are treated as points in the owner's local space, at
            // local z 0, and converted to world space. This runs in LateUpdate, after the Update
            // phase.
            Vector3 pos = m_owner.transform.TransformPoint(m_shieldBone.WorldX, m_shieldBone.WorldY, 0);
            transform.position = pos;
        }
    }

    public bool ShieldStatus
    {
        get { return this.m_shieldState; }
    }

    public void ActiveShield()
    {
        m_shieldState = true;
        m_shieldCollider.enabled = true;
    }

    public void DeActiveShield()
    {
        m_shieldState = false;
        m_shieldCollider.enabled = false;
    }
}
