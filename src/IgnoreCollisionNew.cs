/*
 * Switches physics collisions between this object's CharacterController and the level's floors and
 * doors listed by IgnoreGameObjectManger. IgnoreFloorCollisions ignores every listed floor and
 * door in one pass. When m_ignoreFloorsHigherThanMyCenter is set, Update re-decides each floor
 * every frame, ignoring floors above the owner or every floor for a flying unit and letting the
 * rest collide, and it ignores doors each frame. The owner is set by the data-load broadcast,
 * which IsHigherThanMyCenter relies on.
 */
using UnityEngine;

public class IgnoreCollisionNew : MonoBehaviour
{
    /// <summary>
    /// A flying unit ignores every floor in Update, whatever its height.
    /// </summary>
    [SerializeField] private bool m_isFlight;
    [SerializeField] private bool m_ignoreFloorsHigherThanMyCenter = true;
    /// <summary>
    /// Chooses whether height is judged from the owner's Center or from its own transform.
    /// </summary>
    [SerializeField] private bool m_checkWithCenterTrans = true;

    private CharacterController charController;
    private MSUnitObject owner;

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
        // Both the owner and the controller are taken from this GameObject itself, not from
        // children or parents.
        owner = gameObject.GetComponent<MSUnitObject>();
        CacheCharacterController();

        m_ownerCenterHeight = charController.height;

        float capsuleDiameter = charController.radius * 2f;

        // A controller shorter than its diameter falls back to half the diameter: height 1 with
        // radius 0.75 gives 0.75.
        if (m_ownerCenterHeight < capsuleDiameter)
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
                // active with a present, enabled collider.
                if (charController.collider.enabled && floors[i].activeInHierarchy && floors[i].collider != null && floors[i].collider.enabled)
                {
                    Physics.IgnoreCollision(charController.collider, floors[i].collider, true);
                }
            }
        }

        // ignore doors
        GameObject[] doors = IgnoreGameObjectManger.Instance.Doors;

        if (doors != null)
        {
            for (int i = 0; i < doors.Length; ++i)
            {
                if (charController.collider.enabled && doors[i].activeInHierarchy && doors[i].collider != null && doors[i].collider.enabled)
                {
                    Physics.IgnoreCollision(charController.collider, doors[i].collider, true);
                }
            }
        }
    }

    private void CacheCharacterController()
    {
        if (charController == null)
        {
            charController = gameObject.GetComponent<CharacterController>();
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
                if (charController == null || charController.collider == null)
                {
                    continue;
                }

                // ignore upper floors
                if (m_isFlight || IsHigherThanMyCenter(floors[i]))
                {
                    if (charController.collider.enabled && floors[i].activeInHierarchy && floors[i].collider.enabled)
                    {
                        Physics.IgnoreCollision(charController.collider, floors[i].collider, true);
                    }
                }
                else
                {
                    if (charController.collider.enabled && floors[i].activeInHierarchy && floors[i].collider.enabled)
                    {
                        Physics.IgnoreCollision(charController.collider, floors[i].collider, false);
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
                // Doors are ignored again every frame, since Unity drops an ignore pair once
                // either collider is deactivated.
                if (charController != null && charController.collider.enabled && doors[i].activeInHierarchy && doors[i].collider != null && doors[i].collider.enabled)
                {
                    Physics.IgnoreCollision(charController.collider, doors[i].collider, true);
                }
            }
        }
    }

    private bool IsHigherThanMyCenter(GameObject _floor)
    {
        if (m_checkWithCenterTrans)
        {
            // The test is strict: an owner centre at y 2 against a floor bounds centre at y 3
            // counts as higher, while equal heights do not.
            if (owner.Center.position.y < _floor.collider.bounds.center.y)
            {
                return true;
            }
        }
        else
        {
            if (owner.CachedTrans.position.y < _floor.collider.bounds.center.y)
            {
                return true;
            }
        }

        return false;
    }
}
