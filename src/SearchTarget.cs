/*
 * Base for target searchers: it holds the tag to search for and the current result in _target. It
 * also owns an observable that pushes that result to every subscriber when a subclass calls
 * SendTarget. The two GetNearestTarget overloads do a linear nearest-pick over either searchable
 * objects or already resolved target params.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


//只有一个搜索目标支持多个监听对象
public class SearchTarget : MonoBehaviour, IGSearchTargetObjectObservable
{
    [SerializeField]
    [EnumFlags]
    public EObjectTags SearchTag = EObjectTags.NULL;

    public bool IsCostCheck = false;
    //current谁输出来的结果
    protected SearchTargetParam _target;

    /// <summary>
    /// Subclasses skip their search entirely while this is false.
    /// </summary>
    public bool Searching = true;

    #region IGSearchTargetObjectObservable
    private GObservable<SearchTargetParam> _targetProvider = new GObservable<SearchTargetParam>();

    public IGObservable<SearchTargetParam> SearchTargetProvider
    {
        get { return _targetProvider; }
    }
    #endregion

    protected virtual void OnEnable()
    {
    }

    /// <summary>
    /// Waits frame by frame until the MSGameObjectData on this object has a tag, then searches for
    /// that tag's GetTargetTag. Returns at once if SearchTag is already set.
    /// </summary>
    private IEnumerator InitObject()
    {
        MSGameObjectData data = GetComponent<MSGameObjectData>();

        while (SearchTag == EObjectTags.NULL)
        {
            if (data.ObjectTag != EObjectTags.NULL)
            {
                SearchTag = data.ObjectTag.GetTargetTag();
            }
            yield return null;
        }


    }

    protected void SendTarget()
    {
        _targetProvider.SendUpdate(_target);
    }



    /// <summary>
    /// Despite its name, the last parameter is a plain distance used as the starting bound. Only
    /// candidates strictly closer than it win, and ties keep the earlier one. With the default, no
    /// distance is smaller, so null comes back and callers must pass a range. Example: with a bound
    /// of 300 and hittable candidates at 250 and 120, the one at 120 wins; one at exactly 300 never
    /// qualifies.
    /// </summary>
    protected IGSearchObject GetNearestTarget(IList<IGSearchObject> collects, Vector3 position, float nearestDistanceSqr = Mathf.NegativeInfinity)
    {
        IGSearchObject result = null;
        if (collects.Count > 0)
        {
            for (int i = 0; i < collects.Count; ++i)
            {
                IGSearchObject searchObject = collects[i];

                //可被命中，才有效
                if (searchObject.State.EnableHit)
                {
                    float curDistance = Mathf.Abs((searchObject.SearchTransform.position - position).magnitude);
                    if (curDistance < nearestDistanceSqr)
                    {
                        nearestDistanceSqr = curDistance;
                        result = searchObject;
                    }
                }
            }

        }

        return result;
    }


    /// <summary>
    /// Runs the same scan over resolved params, without the EnableHit filter, and returns the
    /// winning TargetTrans.
    /// </summary>
    protected Transform GetNearestTarget(IList<SearchTargetParam> collects, Vector3 position, float nearestDistanceSqr = Mathf.NegativeInfinity)
    {
        Transform result = null;
        if (collects.Count > 0)
        {
            for (int i = 0; i < collects.Count; ++i)
            {
                SearchTargetParam searchObject = collects[i];

                float curDistance = Mathf.Abs((searchObject.TargetTrans.position - position).magnitude);
                if (curDistance < nearestDistanceSqr)
                {
                    nearestDistanceSqr = curDistance;
                    result = searchObject.TargetTrans;
                }
            }

        }

        return result;
    }
}
