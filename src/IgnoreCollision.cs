/*
 * Switches physics collisions between the owner's CharacterController and the level's floors and
 * doors, as listed by IgnoreGameObjectManger. IgnoreFloorCollisions ignores every listed floor and
 * door in one pass. When m_ignoreFloorsHigherThanMyCenter is set, Update re-decides each floor
 * every frame: floors above the owner, or every floor for a flying unit, are ignored and the rest
 * collide again, while doors are ignored each frame. The controller is found on first use and
 * cached.
 */
using UnityEngine;

public class IgnoreCollision : MSComponent
{
    /// <summary>
    /// A flying unit ignores every floor in Update, whatever its height.
    /// </summary>
    [SerializeField] private bool m_isFlight;
    [SerializeField] private bool m_ignoreFloorsHigherThanMyCenter = true;
    /// <summary>
    /// Chooses whether height is judged from Owner.Center or from the owner's own transform.
    /// </summary>
    [SerializeField] private bool m_checkWithCenterTrans = true;

    private CharacterController m_ownerCharController;
    private float m_ownerCenterHeight = 0f;

    public bool IgnoreFloorsHigherThanMyCenter
    {
        set
        {
            m_ignoreFloorsHigherThanMyCenter = value;
        }
    }

    private void Broadcast_InitializeAfterDataLoad()
    {
        CacheCharacterController();

        m_ownerCenterHeight = m_ownerCharController.height;
        
        float capsuleDiameter = m_ownerCharController.radius * 2f;
        
        // A controller shorter than its diameter falls back to half the diameter: height 1 with
        // radius 0.75 gives 0.75.
        if (m_ownerCenterHeight < capsuleDiameter )
        {
            m_ownerCenterHeight = capsuleDiameter * 0.5f;
        }
    }

    public void IgnoreFloorCollisions()
    {
        CacheCharacterController();

        if (IgnoreGameObjectManger.Instance == null)
        {
            return;
        }

        // ignore all floors
        GameObject[] floors = IgnoreGameObjectManger.Instance.Floors;

        if (floors != null)
        {
            for (int i = 0; i < floors.Length; ++i)
            {
                if (floors[i] == null)
                {
                    continue;
                }

                // A pair is ignored only while the owner's collider is enabled and the floor is
                // active with an enabled collider.
                if (m_ownerCharController.collider.enabled && floors[i].activeInHierarchy && floors[i].collider.enabled)
                {
                    Physics.IgnoreCollision(m_ownerCharController.collider, floors[i].collider, true);
                }
            }
        }

        // ignore doors
        GameObject[] doors = IgnoreGameObjectManger.Instance.Doors;

        if (doors != null)
        {
            for (int i = 0; i < doors.Length; ++i)
            {
                if (doors[i] == null || doors[i].collider == null)
                {
                    continue;
                }

                if (m_ownerCharController.collider.enabled && doors[i].activeInHierarchy && doors[i].collider.enabled)
                {
                    Physics.IgnoreCollision(m_ownerCharController.collider, doors[i].collider, true);
                }
            }
        }
    }

    private void CacheCharacterController()
    {
        if (m_ownerCharController == null)
        {
            m_ownerCharController = MSUtil.FindComponentInChildren_Parent<CharacterController>(gameObject);
        }
    }

    private void Update()
    {
        if (!m_ignoreFloorsHigherThanMyCenter)
        {
            return;
        }

        if (IgnoreGameObjectManger.Instance == null)
        {
            return;
        }

        // ignore all floors
        GameObject[] floors = IgnoreGameObjectManger.Instance.Floors;

        if (floors != null)
        {
            for (int i = 0; i < floors.Length; ++i)
            {
                if (floors[i] == null || floors[i].collider == null)
                {
                    continue;
                }

                // Without a controller or its collider there is nothing to pair, so the floor is
                // skipped.
                if (m_ownerCharController == null || m_ownerCharController.collider == null)
                {
                    continue;
                }

                // ignore upper floors
                if (m_isFlight || IsHigherThanMyCenter(floors[i]))
                {
                    if (m_ownerCharController.collider.enabled && floors[i].activeInHierarchy && floors[i].collider.enabled)
                    {
                        Physics.IgnoreCollision(m_ownerCharController.collider, floors[i].collider, true);
                    }
                }
                else
                {
                    if (m_ownerCharController.collider.enabled && floors[i].activeInHierarchy && floors[i].collider.enabled)
                    {
                        Physics.IgnoreCollision(m_ownerCharController.collider, floors[i].collider, false);
                    }
                }
            }
        }

        // ignore doors
        GameObject[] doors = IgnoreGameObjectManger.Instance.Doors;

        if (doors != null)
        {
            for (int i = 0; i < doors.Length; ++i)
            {
                if (doors[i] == null || doors[i].collider == null)
                {
                    continue;
                }

                if (m_ownerCharController == null || m_ownerCharController.collider == null)
                {
                    continue;
                }

                // Doors are ignored again every frame, since Unity drops an ignore pair once
                // either collider is deactivated.
                if (m_ownerCharController.collider.enabled && doors[i].activeInHierarchy && doors[i].collider.enabled)
                {
                    Physics.IgnoreCollision(m_ownerCharController.collider, doors[i].collider, true);
                }
            }
        }
    }

    private bool IsHigherThanMyCenter(GameObject _floor)
    {
        if (m_checkWithCenterTrans)
        {
            // The test is strict: an owner centre at y 2 and a floor bounds centre at y 3 counts
            // as higher, while equal heights do not.
            if (Owner.Center.position.y < _floor.collider.bounds.center.y)
            {
                return true;
            }
        }
        else
        {
            if (Owner.CachedTrans.position.y < _floor.collider.bounds.center.y)
            {
                return true;
            }
        }

        return false;
    }
}
