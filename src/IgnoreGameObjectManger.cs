/*
 * Caches the scene's Floor, CameraBlock and Door objects, then uses them to switch physics
 * collisions on or off and to find the camera's boundary walls. Each array is looked up by tag on
 * first read and kept until Reset refreshes it or the singleton is destroyed, so objects tagged
 * after the first read are missed until Reset. The first instance to run Awake becomes the
 * singleton; later instances do not replace it, and destroying them leaves it alone. Once the
 * singleton is destroyed, Instance returns null until another instance wakes.
 */
using UnityEngine;

public class IgnoreGameObjectManger : MonoBehaviour
{
    private static bool s_isDestroyed = false;

    #region 单例
	private static IgnoreGameObjectManger s_instance = null;
	public static IgnoreGameObjectManger Instance 
	{
		get 
		{
            // Nothing is created here, so the value is null before any instance has run Awake.
            return s_isDestroyed ? null : s_instance;
		}
	}
    #endregion

    #region 属性及字段
    private GameObject[] m_floors = null;
    public GameObject[] Floors 
    {
        get
        {
            // The ?? assignment runs the tag search once; an empty result array is not null, so it
            // stays cached too.
            return m_floors ?? (m_floors = GameObject.FindGameObjectsWithTag("Floor"));
        }
    }

    private GameObject[] m_cameraBlocks = null;
    public GameObject[] CameraBlocks 
    {
        get 
        {
            return m_cameraBlocks ?? (m_cameraBlocks = GameObject.FindGameObjectsWithTag("CameraBlock"));
        }
    }

    private GameObject[] m_doors = null;
    public GameObject[] Doors 
    {
        get 
        {
            return m_doors ?? (m_doors = GameObject.FindGameObjectsWithTag("Door"));
        }
    }
    #endregion

    #region 单例初始化
    private void Awake()
	{
		// A second instance leaves the existing singleton in place and stays only as a plain
		// component.
		if(s_instance != null) return;
		s_instance = this;
        s_isDestroyed = false;
	}

    private void OnDestroy()
    {
        // Non-singleton instances skip Clear, so destroying them does not reset the shared state.
        if (s_instance != this) return;
        Clear();
        s_isDestroyed = true;
    }
    #endregion   

    private void Clear()
    {
        m_doors = null;
        m_floors = null;
        m_cameraBlocks = null;
        // Only the singleton itself reaches here on destroy, so this clears the shared singleton.
        s_instance = null;
    }

    /// <summary>
    /// Queries all three tags again, which picks up objects spawned or activated after the first
    /// lazy read.
    /// </summary>
    public void Reset()
    {
        m_cameraBlocks = GameObject.FindGameObjectsWithTag("CameraBlock");
        m_floors = GameObject.FindGameObjectsWithTag("Floor");
        m_doors = GameObject.FindGameObjectsWithTag("Door");    
    }

    public void IgnoreCameraBlockCollisions(MSGameObject _subject, bool _ignore)
    {

		// Reads the singleton's cached blocks, not this object's own cache.
		if(Instance == null) return;
        var blocks = Instance.CameraBlocks;
        if (blocks == null)
            return;

        for (int i = 0; i < blocks.Length; i++)
        {
            // Blocks that lack a collider or are inactive in the hierarchy are skipped, and the
            // subject's collider must be enabled.
            if (_subject.collider.enabled && blocks[i].collider != null && blocks[i].activeInHierarchy)
            {
                Physics.IgnoreCollision(_subject.collider, blocks[i].collider, _ignore);
            }
        }
    }

    public void IgnoreCameraBlockCollisions(MSUnitObject _subject, bool _ignore)
    {
		
		if(Instance == null) return;
        var blocks = Instance.CameraBlocks;
        if (blocks == null)
            return;

        for (int i = 0; i < blocks.Length; i++)
        {
            // Stricter than the MSGameObject overload: the subject must be active, and both
            // colliders must be enabled.
            if (_subject.gameObject.activeSelf && _subject.collider.enabled 
                && blocks[i].collider != null && blocks[i].activeSelf 
                && blocks[i].collider.enabled && blocks[i].activeInHierarchy)
            {
                Physics.IgnoreCollision(_subject.collider, blocks[i].collider, _ignore);
            }
        }
    }

	public void IgnoreFloorCollisions(MSGameObject _subject)
	{
		if(_subject == null) return;
        // Hands the work to IgnoreCollision and IgnoreSectorBlock components on the subject's
        // ComponentsObject; either component may be absent.
        IgnoreCollision ic = _subject.ComponentsObject.GetComponent<IgnoreCollision>();
        if (ic != null)
        {
            ic.IgnoreFloorCollisions();
        }

        var ignoreSectorBlock = _subject.ComponentsObject.GetComponent<IgnoreSectorBlock>();
        if (ignoreSectorBlock != null)
        {
            ignoreSectorBlock.IgnoreSectorBlockCollisions();
        }
	}

    public void IgnoreFloorCollisions(MSUnitObject _subject)
    {
        if (_subject == null) return;
        IgnoreCollisionNew ic = _subject.gameObject.GetComponent<IgnoreCollisionNew>();
        if (ic)
        {
            ic.IgnoreFloorCollisions();
        }

        IgnoreSectorBlockNew ignoreSectorBlock = _subject.gameObject.GetComponent<IgnoreSectorBlockNew>();
        if (ignoreSectorBlock)
        {
            ignoreSectorBlock.IgnoreSectorBlockCollisions();
        }
    }


    public GameObject GetFarStartWall()
    {
        if ( CameraBlocks == null  )
            return null;

        for (int i = 0; i < CameraBlocks.Length; i++)
        {
            // Returns the first camera block named StartWall, or null.
            if (CameraBlocks[i].name == ("StartWall"))
                return CameraBlocks[i];
        }

        return null;
    }

    public GameObject GetFarLeftCameraBlockBySector()
    {
        if (CameraBlocks == null)
            return null;

        // Sector objects come first: the playerL of the first non-null sector entry that is active
        // in the hierarchy wins. Only when none qualifies does the search fall back to the camera
        // block with the smallest x. Example: blocks at x -5, 0 and 12 give the one at -5, and on
        // an equal x the earlier block stays.
        if (CameraController._instance != null)
        {
            for (int i = 0; i < CameraController._instance._sectorObjects.Length; i++)
            {
                if (CameraController._instance._sectorObjects[i] != null)
                {
					GameObject tempGameObject = CameraController._instance._sectorObjects[i].playerL;
					if(tempGameObject == null)
						continue;

					if(!tempGameObject.activeInHierarchy)
						continue;

					return tempGameObject;
                }
            }
        }

        GameObject cameraBlock = null;
        for (int i = 0; i < CameraBlocks.Length; i++)
        {
            if (cameraBlock == null)
            {
                cameraBlock = CameraBlocks[i];
            }
            else
            {
                if (CameraBlocks[i].transform.position.x < cameraBlock.transform.position.x)
                {
                    cameraBlock = CameraBlocks[i];
                }
            }
        }

        return cameraBlock;
    }

    public GameObject GetFarRightCameraBlockBySector()
    {
        if (CameraBlocks == null)
            return null;

        // Mirror of GetFarLeftCameraBlockBySector, using playerR and the largest x.
        if (CameraController._instance != null)
        {
            for (int i = 0; i < CameraController._instance._sectorObjects.Length; i++)
            {
                if (CameraController._instance._sectorObjects[i] != null)
                {
					GameObject tempGameObject = CameraController._instance._sectorObjects[i].playerR;
					if(tempGameObject == null)
						continue;

					if(!tempGameObject.activeInHierarchy)
						continue;

					return tempGameObject;
                }
            }
        }

        GameObject cameraBlock = null;
        for (int i = 0; i < CameraBlocks.Length; i++)
        {
            if (cameraBlock == null)
            {
                cameraBlock = CameraBlocks[i];
            }
            else
            {
                if (cameraBlock.transform.position.x < CameraBlocks[i].transform.position.x)
                {
                    cameraBlock = CameraBlocks[i];
                }
            }
        }

        return cameraBlock;
    }
}
