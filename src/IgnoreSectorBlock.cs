/*
 * Controls whether the owner's CharacterController collides with SectorBlock-layer walls listed by
 * IgnoreGameObjectManger. IgnoreSectorBlockCollisions ignores every such camera block in one pass.
 * Update then re-decides, each frame, only the far start, far left and far right walls from
 * m_ignoreCameraBlockType and the owner's x position. The controller is cached by the data-load
 * broadcast or that method, and Update does nothing until it exists.
 */
using UnityEngine;

public class IgnoreSectorBlock : MSComponent
{
    /// <summary>
    /// AllIgnore lets the owner pass all three far walls, OnlyEnter passes a wall only from its
    /// outer side, and any other value makes all three collide.
    /// </summary>
    [SerializeField] private IgnoreCameraBlockType m_ignoreCameraBlockType;

    private CharacterController m_ownerCharController;

    /// <summary>
    /// Holds the SectorBlock layer index, which is compared directly with GameObject.layer.
    /// </summary>
    private LayerMask m_sectorBlockMask = 0;

    public IgnoreCameraBlockType IgnoreCameraType
    {
        get
        {
            return m_ignoreCameraBlockType;
        }
        set
        {
            m_ignoreCameraBlockType = value;
        }
    }

    private void Broadcast_InitializeAfterDataLoad()
    {
        CacheCharacterController();
    }

    protected virtual void Awake()
    {
        base.Awake();
        m_sectorBlockMask = LayerMask.NameToLayer("SectorBlock");
    }

    public void IgnoreSectorBlockCollisions()
    {
        // SectorBlock 레이어 메쉬는 모든 게임오브젝트가 충돌되지 않도록 한다.
        CacheCharacterController();

        if (IgnoreGameObjectManger.Instance == null || m_ownerCharController == null || m_ownerCharController.collider == null)
        {
            return;
        }

        GameObject[] cameraBlocks = IgnoreGameObjectManger.Instance.CameraBlocks;

        if (cameraBlocks != null)
        {
            for (int i = 0; i < cameraBlocks.Length; ++i)
            {
                // Only blocks on the SectorBlock layer are touched; other camera blocks are left
                // as they are.
                if (cameraBlocks[i].layer == m_sectorBlockMask)
                {
                    if (m_ownerCharController.collider.enabled && cameraBlocks[i].activeInHierarchy && cameraBlocks[i].collider.enabled)
                    {
                        Physics.IgnoreCollision(m_ownerCharController.collider, cameraBlocks[i].collider, true);
                    }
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
        // SectorBlock 레이어 메쉬는 어느 곳에서 들어왔는 지 알수 없기 때문에 반대편 SectorBlock 레이어 메쉬와는 충돌되지 않도록 한다.
        if (IgnoreGameObjectManger.Instance == null || m_ownerCharController == null || m_ownerCharController.collider == null)
        {
            return;
        }

        // Each flag starts false, so a wall not granted below is made to collide again when the
        // flags are applied.
        bool ignoreFarStartWallCollider = false;
        bool ignoreFarLeftWallCollider = false;
        bool ignoreFarrightWallCollider = false;

        GameObject farStartWall = IgnoreGameObjectManger.Instance.GetFarStartWall();
        GameObject farLeftWall = IgnoreGameObjectManger.Instance.GetFarLeftCameraBlockBySector();
        GameObject farRightWall = IgnoreGameObjectManger.Instance.GetFarRightCameraBlockBySector();

        // AllIgnore passes through all three far walls.
        if (m_ignoreCameraBlockType == IgnoreCameraBlockType.AllIgnore)
        {
            ignoreFarStartWallCollider = true;
            ignoreFarLeftWallCollider = true;
            ignoreFarrightWallCollider = true;
        }
        else if (m_ignoreCameraBlockType == IgnoreCameraBlockType.OnlyEnter)
        {
            if (farStartWall != null && farStartWall.layer == m_sectorBlockMask)
            {
                if (m_ownerCharController.collider.enabled && farStartWall.activeInHierarchy && farStartWall.collider.enabled)
                {
                    // Start and left walls are passed while the owner is at or left of them: a
                    // left wall at x 10 is ignored for an owner at x 8 and solid for one at x 12.
                    if (Owner.transform.position.x <= farStartWall.transform.position.x)
                    {
                        ignoreFarStartWallCollider = true;
                    }
                }
            }

            if (farLeftWall != null && farLeftWall.layer == m_sectorBlockMask)
            {
                if (m_ownerCharController.collider.enabled && farLeftWall.activeInHierarchy && farLeftWall.collider.enabled)
                {
                    if (Owner.transform.position.x <= farLeftWall.transform.position.x)
                    {
                        ignoreFarLeftWallCollider = true;
                    }
                }
            }

            if (farRightWall != null && farRightWall.layer == m_sectorBlockMask)
            {
                if (m_ownerCharController.collider.enabled && farRightWall.activeInHierarchy && farRightWall.collider.enabled)
                {
                    // The right wall mirrors this and is passed while the owner is at or right of
                    // it.
                    if (Owner.transform.position.x >= farRightWall.transform.position.x)
                    {
                        ignoreFarrightWallCollider = true;
                    }
                }
            }
        }

        // Applying a false flag restores the collision, so a wall turns solid again once the owner
        // crosses to its inner side.
        if (farStartWall != null && farStartWall.layer == m_sectorBlockMask)
        {
            if (m_ownerCharController.collider.enabled && farStartWall.activeInHierarchy && farStartWall.collider.enabled)
            {
                Physics.IgnoreCollision(m_ownerCharController.collider, farStartWall.collider, ignoreFarStartWallCollider);
            }
        }

        if (farLeftWall != null && farLeftWall.layer == m_sectorBlockMask)
        {
            if (m_ownerCharController.collider.enabled && farLeftWall.activeInHierarchy && farLeftWall.collider.enabled)
            {
                Physics.IgnoreCollision(m_ownerCharController.collider, farLeftWall.collider, ignoreFarLeftWallCollider);
            }
        }

        if (farRightWall != null && farRightWall.layer == m_sectorBlockMask)
        {
            if (m_ownerCharController.collider.enabled && farRightWall.activeInHierarchy && farRightWall.collider.enabled)
            {
                Physics.IgnoreCollision(m_ownerCharController.collider, farRightWall.collider, ignoreFarrightWallCollider);
            }
        }
    }
}
