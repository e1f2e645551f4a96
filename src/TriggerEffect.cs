/*
 * Spawns the effect named _effectName near this trigger on each hit, after loading its asset under
 * Effects/ through AssetManager. Awake registers with a GObjectHitTrigger on the same object and,
 * unless _keepInspectorTag is set, widens the hit tags to every object.
 */
using UnityEngine;

/// <summary>
/// Trigger effect.
/// </summary>
public class TriggerEffect : GTriggerAction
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
    [SerializeField]
    bool _keepInspectorTag;

	public float OffsetX = 0;
	public float OffsetY = 0;

    void Awake()
    {
        if(_keepInspectorTag == false)
        {
            _tags = EObjectTagsExtensions.EverythingObejctHitTag;
        }

        GObjectHitTrigger peerTrigger = gameObject.GetComponent<GObjectHitTrigger>();
        if(peerTrigger != null)
        {
           peerTrigger.AddTriggerAction(this);
        }
        
    }

    public override void DoAction(Transform other)
    {
        base.DoAction(other);

        if(string.IsNullOrEmpty(_effectName) == false)
        {
            // The load runs on GCoroutine's object, so disabling this trigger does not stop it.
            // The callback reads this transform and the hit object's position when the load
            // finishes, not at hit time.
            GCoroutine.GetInstance.StartCoroutine(AssetManager.Instance.Down("Effects/" + _effectName,(object u) =>
            {
                GameObject obj = MSObjectGenerator.Instance.GenerateEffect(_effectName);

                if (obj != null)
                {
                    Transform t = obj.transform;
                    Vector3 pos = this.transform.position;
                    Vector3 otherPos = other.position;
                    // Example: a trigger at (1,2,0), a hit object at z 3, SpawnDepth -1.1 and
                    // OffsetX 0.5 put the effect at (1.5, 2, 1.9); with ForceDepth, z is -1.1.
                    if (ForceDepth)
                    {
                        pos.z = SpawnDepth;
                    }
                    else
                    {
                        pos.z = otherPos.z + SpawnDepth;
                    }
                    pos.x += OffsetX;
                    pos.y += OffsetY;
                    t.position = pos;

                    if(obj.GetComponent<SpinePlayer>())
                    {
                        t.localRotation = transform.localRotation;
                    }
                    else
                    {
                        t.localRotation = Quaternion.identity;
                    }
                }

                return;
            }, null));
            
        }
    }

    
}
