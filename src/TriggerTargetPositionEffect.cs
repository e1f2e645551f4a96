/*
 * Spawns the effect named _effectName at the hit object rather than at the trigger, right away,
 * with no asset load and no offset. Awake always widens the hit tags to every object.
 */
using UnityEngine;

/// <summary>
/// Trigger effect.
/// </summary>
public class TriggerTargetPositionEffect : GTriggerAction
{
    public string EffectName
    {
        get
        {
            return _effectName;
        }
        set
        {
            _effectName = value;
        }
    }
    
    [SerializeField]
    string _effectName;
    
    public bool ForceDepth;
    public float SpawnDepth = -1.1F;
    
    void Awake()
    {
        _tags = EObjectTagsExtensions.EverythingObejctHitTag;
    }
    
    public override void DoAction(Transform other)
    {
        base.DoAction(other);
        
        if(string.IsNullOrEmpty(_effectName) == false)
        {
            GameObject obj = MSObjectGenerator.Instance.GenerateEffect(_effectName);
            
            if (obj != null)
            {
                Transform t = obj.transform;
                Vector3 pos;
                // Uses the Center transform of an MSGameObject found above the hit object when
                // there is one, and otherwise the hit transform's own position.
                MSGameObject o = GComponentUtil.GetComponentInParent<MSGameObject>(other);
                if(o!=null && o.Center!=null)
                {
                    pos = o.Center.position;
                }
                else
                {
                    pos = other.position;
                }

                // Ground hits and ForceDepth use SpawnDepth as an absolute z; otherwise it offsets
                // the chosen point's z, so 3 becomes 1.9.
                if (ForceDepth || other.tag.IsGround())
                {
                    pos.z = SpawnDepth;
                }
                else
                {
                    pos.z = pos.z + SpawnDepth;
                }
                t.position = pos;

                // Spine effects take this trigger's local rotation; all others are reset to
                // identity.
                if(obj.GetComponent<SpinePlayer>())
                {
                    t.localRotation = transform.localRotation;
                }
                else
                {
                    t.localRotation = Quaternion.identity;
                }
            }
        }
    }
}
