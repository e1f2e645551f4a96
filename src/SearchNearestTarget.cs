/*
 * On each physics step while Searching is true, asks GameObjectManager for objects matching
 * SearchTag and the distance condition. It then picks the closest hittable one within
 * SearchDistance and publishes it, or null, through SendTarget.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// 搜索最近目标（包括距离在内)
/// </summary>
public class SearchNearestTarget : SearchTarget
{
    protected GSearchConditionDistance _searchCondition = new GSearchConditionDistance();
    private GSearchCondition _basicSearch = new GSearchCondition();

    //restore current touch objects
    protected IList<IGSearchObject> _collects = new List<IGSearchObject>(10);
    /// <summary>
    /// Assigning a left/right condition also subscribes it to the direction provider found by
    /// GetInterfaceInParent; without a provider it never receives facing updates. The setter does
    /// not set SearchTrans.
    /// </summary>
    public GSearchConditionDistance SearchCondition
    {
        set
        {
            _searchCondition = value;
            var leftrightSearch = _searchCondition as GSearchConditionLeftRight;
            if (leftrightSearch != null)
            {
                var watcher = GComponentUtil.GetInterfaceInParent<IGDirectionChangeProvider>(transform);
                if (watcher != null)
                {
                    watcher.DirectionProvider.Subscribe(leftrightSearch);
                }

            }

        }
        get
        {
            return _searchCondition;
        }
    }

    void Awake()
    {
        // Only the condition present at Awake gets this transform; one assigned later through the
        // setter keeps its own SearchTrans.
        _searchCondition.SearchTrans = transform;
    }

    void FixedUpdate()
    {
        if (false == Searching)
        {


            return;
        }

        // The target is cleared first, so when SearchTrans is null it ends up null without
        // subscribers being told.
        _target.TargetTrans = null;

        if (Searching && SearchCondition.SearchTrans != null)
        {
            _collects.Clear();
            _basicSearch.State = _searchCondition.State;
            //search target
            _basicSearch.SearchTrans = _searchCondition.SearchTrans;
            GameObjectManager.Search(SearchTag, _searchCondition, _collects);

            //get touch object
            var target = GetNearestTarget(_collects, _searchCondition.SearchTrans.position, _searchCondition.SearchDistance);

            _target.TargetTrans = (target != null ? target.SearchTransform : null);

            // Sent on every step, even when the target is unchanged or null.
            SendTarget();
        }
    }
}
