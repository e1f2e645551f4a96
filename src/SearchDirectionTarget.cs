/*
 * Finds a target by casting rays from the search transform in each direction that is both the
 * current facing and an allowed search direction. Facing arrives through OnUpdateObserverState
 * from the direction source this observer is subscribed to. Hits on the DetectRayTarget layer are
 * mapped to their parent MSGameObject and filtered by the condition's Catch. The closest remaining
 * hit becomes the target and is published through SendTarget. Nothing runs unless Searching is
 * true, and the search repeats every frame.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 通过方向来搜索目标
/// </summary>
public class SearchDirectionTarget : SearchTarget, IGObserver<MSDirection> {

    /// <summary>
    /// Supplies the search transform, the distance, the current facing and the allowed directions,
    /// and decides which hit objects count.
    /// </summary>
    protected GSearchConditionLookAt _searchCondition = new GSearchConditionLookAt();

    //restore current touch objects
    protected IList<SearchTargetParam> _collects = new List<SearchTargetParam>(5);


    public GSearchConditionLookAt SearchCondition
    {
        get { return _searchCondition; }
    }
    void Awake()
    {
        // Rays start from this object's position.
        _searchCondition.SearchTrans = this.transform;
    }

	// Update is called once per frame
	void Update () {
        if (false == Searching)
        {
            return;
        }
	    Search();
	}

    /// <summary>
    /// Rebuilds the hit list from scratch on each call. Example: facing Left with Left and Right
    /// allowed, only the left ray is cast.
    /// </summary>
    private void Search()
    {
        _collects.Clear();

        MSDirection currentDirection = _searchCondition.CurrentDirection;
        MSDirection searchDirection = _searchCondition.SearchDirections;

        //左边是否探测到目标
        if (currentDirection.HasValue(MSDirection.Left) 
            && searchDirection.HasValue(MSDirection.Left))
        {
            // The ray length is SearchDistance and the mask selects only the DetectRayTarget
            // layer; Physics.Raycast reports just the nearest collider it hits.
            IGSearchObject leftHit = DetectObjectByRay(
                new Ray(_searchCondition.SearchTrans.position,
                Vector3.left),
                _searchCondition.SearchDistance, 1 << LayerMask.NameToLayer("DetectRayTarget"),
                Color.cyan);

            if (leftHit != null)
            {
                _collects.Add(new SearchTargetParam() { TargetTrans = leftHit.MainTransform, Direction = MSDirection.Left });
            }
        }

        //右边是否探测到目标
        if (currentDirection.HasValue(MSDirection.Right) 
            && searchDirection.HasValue(MSDirection.Right))
        {
            IGSearchObject rightHit = DetectObjectByRay(
                new Ray(_searchCondition.SearchTrans.position, Vector3.right),
                _searchCondition.SearchDistance, 1 << LayerMask.NameToLayer("DetectRayTarget"),
                Color.cyan);
            if (rightHit != null)
            {
                _collects.Add(new SearchTargetParam() { TargetTrans = rightHit.MainTransform, Direction = MSDirection.Right });
            }
        }

        //向上方向是否探测到目标
        if (currentDirection.HasValue(MSDirection.Up) 
            && searchDirection.HasValue(MSDirection.Up))
        {
            IGSearchObject upHit = DetectObjectByRay(
                new Ray(_searchCondition.SearchTrans.position, Vector3.up),
                _searchCondition.SearchDistance, 1 << LayerMask.NameToLayer("DetectRayTarget"),
                Color.cyan);

            if (upHit != null)
            {
                _collects.Add(new SearchTargetParam() { TargetTrans = upHit.MainTransform, Direction = MSDirection.Right });
            }
        }

        //向下方向是否探测到目标
        if (currentDirection.HasValue(MSDirection.Down) 
            && searchDirection.HasValue(MSDirection.Down))
        {
            IGSearchObject downHit = DetectObjectByRay(
                new Ray(_searchCondition.SearchTrans.position, Vector3.down),
                _searchCondition.SearchDistance, 1 << LayerMask.NameToLayer("DetectRayTarget"),
                Color.cyan);

            if (downHit != null)
            {
                _collects.Add(new SearchTargetParam() { TargetTrans = downHit.MainTransform, Direction = MSDirection.Right });
            }
        }



        //如果有探测到目标
        if (_collects.Count > 0)
        {
            // SearchDistance also serves as the starting bound, so a hit must be strictly closer
            // than it to be chosen.
            Transform target = GetNearestTarget(_collects, _searchCondition.SearchTrans.position, _searchCondition.SearchDistance);

            //如果找到目标不为空
            if (target != null)
            {
                // The published transform is the hit object's Center, not the transform that was
                // measured.
                _target.TargetTrans = target.GetComponent<MSGameObject>().Center;
                // While a target is found, it is sent again every frame.
                SendTarget ();
            }
            else
            {
                //如果原来的目标不为空，则把目标置空
                if (_target.TargetTrans != null)
                {
                    _target.TargetTrans = null;
                    SendTarget();
                }
            }
        }
        else
        {
            //如果原来的目标不为空，则把目标置空
            if (_target.TargetTrans != null)
            {
                _target.TargetTrans = null;
                SendTarget();
            }
        }
    }

    /// <summary>
    /// Draws the ray in the Scene view for debugging. Returns null when nothing is hit, when the
    /// hit has no MSGameObject above it, or when Catch rejects it.
    /// </summary>
    private IGSearchObject DetectObjectByRay(Ray ray, float range,int mask,Color color)
    {
        RaycastHit hit ;
        IGSearchObject searchResult = null;
        Debug.DrawRay(ray.origin, ray.direction * range , color);
        if (Physics.Raycast(ray.origin, ray.direction, out hit, range, mask))
        {

            MSGameObject FriendlyReset = GComponentUtil.GetComponentInParent<MSGameObject>(hit.transform);
            if (FriendlyReset != null)
            {
                searchResult = _searchCondition.Catch(FriendlyReset.gameObject, false);
            }
        }

        return searchResult;
    }


    /// <summary>
    /// Only records the facing; the next Update's Search uses it.
    /// </summary>
    public void OnUpdateObserverState(MSDirection observerData)
    {
        _searchCondition.CurrentDirection = observerData;

    }

    /// <summary>
    /// Errors and completion from the direction source are ignored.
    /// </summary>
    public void OnError(System.Exception error)
    {
        
    }

    public void OnCompleted()
    {
        
    }
}
