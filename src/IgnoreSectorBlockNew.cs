/*
 * Decides every frame whether the owner's CharacterController collider passes through the far
 * start wall and the far left and right camera blocks. A block counts only while it is on the
 * SectorBlock layer, active and has an enabled collider. With OnlyEnter, a block is ignored only
 * while the owner is on its outer side, so the owner can walk in but is then held inside. Any type
 * other than AllIgnore or OnlyEnter keeps all three collisions on.
 * Broadcast_InitializeAfterDataLoad reads the type from the unit's resource and caches the
 * controller that Update waits for.
 */
using UnityEngine;

public class IgnoreSectorBlockNew : MonoBehaviour
{
    private CharacterController m_ownerCharController;

    private MSUnitObject owner;

    private IgnoreCameraBlockType m_ignoreCameraBlockType = IgnoreCameraBlockType.OnlyEnter;
    /// <summary>
    /// Despite the name, this holds a layer index from NameToLayer and is compared with
    /// GameObject.layer; an unknown layer gives -1, which matches nothing.
    /// </summary>
    private LayerMask m_sectorBlockMask = 0;

    public IgnoreCameraBlockType IgnoreCameraType
    {
        get { return m_ignoreCameraBlockType; }
        set { m_ignoreCameraBlockType = value; }
    }
    protected virtual void Awake()
    {
        m_sectorBlockMask = LayerMask.NameToLayer("SectorBlock");
    }
    void Broadcast_InitializeAfterDataLoad()
    {
        owner = GetComponent<MSUnitObject>();
        m_ignoreCameraBlockType = owner.ResUnit.IgnoreSectorBlock;
        CacheCharacterController();
    }
    /// <summary>
    /// One-off pass that ignores the owner's collisions with every qualifying camera block, with no
    /// position test; Update then sets the three edge blocks again each frame.
    /// </summary>
    public void IgnoreSectorBlockCollisions()
    {
        CacheCharacterController();
        if (!IgnoreGameObjectManger.Instance || !m_ownerCharController || !m_ownerCharController.collider)
        {
            return;
        }
        GameObject[] sectorBlocks = IgnoreGameObjectManger.Instance.CameraBlocks;

        if (sectorBlocks != null)
        {
            for (int i = 0; i < sectorBlocks.Length; i++)
            {
                if (sectorBlocks[i].layer == m_sectorBlockMask && m_ownerCharController.collider.enabled && sectorBlocks[i].activeInHierarchy && sectorBlocks[i].collider.enabled)
                {
                    Physics.IgnoreCollision(m_ownerCharController.collider, sectorBlocks[i].collider, true);
                }
            }
        }

    }
    private void CacheCharacterController()
    {
        if (m_ownerCharController == null)
        {
            // The controller is looked up once and kept; while it stays null, Update and
            // IgnoreSectorBlockCollisions return early.
            m_ownerCharController = MSUtil.FindComponentInChildren_Parent<CharacterController>(this.gameObject);
        }
    }
    void Update()
    {
        if (!IgnoreGameObjectManger.Instance || !m_ownerCharController || !m_ownerCharController.collider)
        {
            return;
        }
        bool ignoreStartWall = false;
        bool ignoreLeftSectorBlock = false;
        bool ignoreRightSectorBlock = false;
        GameObject farStartBlock = IgnoreGameObjectManger.Instance.GetFarStartWall();
        GameObject farLeftMovePlane = IgnoreGameObjectManger.Instance.GetFarLeftCameraBlockBySector();
        GameObject farRightMovePlane = IgnoreGameObjectManger.Instance.GetFarRightCameraBlockBySector();
        // With AllIgnore, the owner passes through all three edge blocks.
        if (m_ignoreCameraBlockType == IgnoreCameraBlockType.AllIgnore)
        {
            ignoreStartWall = true;
            ignoreLeftSectorBlock = true;
            ignoreRightSectorBlock = true;
        }
        else if (m_ignoreCameraBlockType == IgnoreCameraBlockType.OnlyEnter)
        {
            // Example: with the start wall at x 0, an owner at -50 ignores it and can enter, while
            // an owner at 10 collides with it.
            if (farStartBlock != null && farStartBlock.layer == m_sectorBlockMask && m_ownerCharController.collider.enabled && farStartBlock.activeInHierarchy && farStartBlock.collider.enabled)
            {
                if (owner.transform.position.x <= farStartBlock.transform.position.x)
                {
                    ignoreStartWall = true;
                }
            }

            if (farLeftMovePlane != null && farLeftMovePlane.layer == m_sectorBlockMask && m_ownerCharController.collider.enabled && farLeftMovePlane.activeInHierarchy && farLeftMovePlane.collider.enabled)
            {
                if (owner.transform.position.x <= farLeftMovePlane.transform.position.x)
                {
                    ignoreLeftSectorBlock = true;
                }
            }
            if (farRightMovePlane != null && farRightMovePlane.layer == m_sectorBlockMask && m_ownerCharController.collider.enabled && farRightMovePlane.activeInHierarchy && farRightMovePlane.collider.enabled)
            {
                // This mirrors the left test: the right block is ignored only when the owner is at
                // or beyond its x.
                if (owner.transform.position.x >= farRightMovePlane.transform.position.x)
                {
                    ignoreRightSectorBlock = true;
                }
            }
        }
        // The collision state is applied even when the flag is false, so collision switches back
        // on once the owner is inside or the type changes.
        if (farStartBlock != null && farStartBlock.layer == m_sectorBlockMask && m_ownerCharController.collider.enabled && farStartBlock.activeInHierarchy && farStartBlock.collider.enabled)
        {
            Physics.IgnoreCollision(m_ownerCharController.collider, farStartBlock.collider, ignoreStartWall);
        }
        if (farLeftMovePlane != null && farLeftMovePlane.layer == m_sectorBlockMask && m_ownerCharController.collider.enabled && farLeftMovePlane.activeInHierarchy && farLeftMovePlane.collider.enabled)
        {
            Physics.IgnoreCollision(m_ownerCharController.collider, farLeftMovePlane.collider, ignoreLeftSectorBlock);
        }
        if (farRightMovePlane != null && farRightMovePlane.layer == m_sectorBlockMask && m_ownerCharController.collider.enabled && farRightMovePlane.activeInHierarchy && farRightMovePlane.collider.enabled)
        {
            Physics.IgnoreCollision(m_ownerCharController.collider, farRightMovePlane.collider, ignoreRightSectorBlock);
        }
    }
}
