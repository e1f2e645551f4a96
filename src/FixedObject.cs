/*
 * Static scene object built from a FixedObjectTable row. Init fetches the row and wraps it in a
 * FixedObjectInfo. It then loads the Spine skeleton from an "Object/" path, sizes the collider
 * from the row's block box text, sets the tag and loops a stand animation on the models. When the
 * row is missing, Init returns false and does nothing else. The object never reports itself dead
 * and starts no passive skill buffs. Its sector and editor template ID are serialized fields.
 */
using UnityEngine;

public class FixedObject : MSUnitObject
{
    private ResObjectData objectData;

    [SerializeField]
    private int curSectorID = 1;

    [SerializeField]
    private int templateIDForEditor = -1;

	void Start () 
	{
	
	}
	
	public ResObjectData Res
    {
        get
        {
            if (objectData == null)
            {
                return null;
            }

            return objectData;
        }
    }

    public override int ID
    {
        get
        {
            return unitInfo.ID;
        }
    }

    /// <summary>
    /// Always false, so the object is never treated as dead whatever its HP.
    /// </summary>
    public override bool IsDead
    {
        get
        {
            return false;
        }
    }

    public string Name
    {
        get
        {
            if (objectData == null)
            {
                return string.Empty;
            }

            return objectData.Name;
        }
    }

    public override int SectorID
    {
        get { return curSectorID; }
        set
        {
            curSectorID = value;
        }
    }

    public int TemplateIDForEditor
    {
        get { return templateIDForEditor; }
        set { templateIDForEditor = value; }
    }

    public bool Init(int objectId)
    {
        objectData = FixedObjectTable.Get(objectId);

        if (objectData == null)
        {
            return false;
        }

        FixedObjectInfo monsterInfo = new FixedObjectInfo();
        monsterInfo.Init(objectData, objectId);
        Init(monsterInfo);

        TemplateIDForEditor = objectId;

        LoadSkeletonAnimation("Object/", objectData.SkeletonAnimationPath);

        // BlockBoxSize is text parsed into a Vector3; half of x becomes the radius and y the
        // height, so a size of 4,2,1 gives radius 2 and height 2.
        Vector3 boxSize = ParseStringToVector3(objectData.BlockBoxSize);
        SetCollier(objectData.BlockBoxCenter, boxSize.x / 2, boxSize.y);

        this.tag = objectData.BlockBoxTag;

        // The animation is chosen from MainModel's skeleton data but applied to every model on
        // track 0, looping. Stand is preferred, then Stand_Front_; if MainModel has neither, no
        // model's animation is set.
        for (int i = 0; i < ModelList.Count; i++)
        {
            if (MainModel.state.Data.skeletonData.FindAnimation("Stand") != null)
            {
                ModelList[i].state.SetAnimation(0, "Stand", true);

            }
            else if(MainModel.state.Data.skeletonData.FindAnimation("Stand_Front_") != null)
            {
                ModelList[i].state.SetAnimation(0, "Stand_Front_", true);
            }
        }

        return true;
    }

    /// <summary>
    /// Overridden as a no-op, so this object starts no passive buffs.
    /// </summary>
    public override void StartPassiveSkillBuffs()
    { 
        return;
    }

    private void SetBlockBoxCollider()
    {
        BoxCollider blockBoxCollider = MSUtil.FindComponentInChildren_Parent<BoxCollider>(gameObject);

        if (blockBoxCollider != null)
        {
            blockBoxCollider.tag = objectData.BlockBoxTag;
            blockBoxCollider.size = ParseStringToVector3(objectData.BlockBoxSize);
            blockBoxCollider.center = ParseStringToVector3(objectData.BlockBoxCenter);
        }
    }  
}
