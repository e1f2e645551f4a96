/*
 * Static lookups over tagged scene objects. Search walks every EObjectTags value; for each value
 * that tags.HasValue accepts, it maps the value to a Unity tag through GetTag, finds the active
 * objects with that tag and appends those the condition's Catch returns. The other helpers pick or
 * order those results: GetTargetEnemyByCost by State cost, and SortDistance by distance to a
 * point.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Random = UnityEngine.Random;

public class GameObjectManager
{
    public struct DistanceComparer : IComparer<IGSearchObject>
    {
        public Vector3 SearchPosition ;

        public int Compare ( IGSearchObject x , IGSearchObject y )
        {
            float dist1 = Mathf.Abs( Vector3.Distance( x.SearchTransform.position , SearchPosition ) );
            float dist2 = Mathf.Abs( Vector3.Distance( y.SearchTransform.position , SearchPosition ) );
            
            if ( dist1 > dist2 )
            {
                return 1 ;
            }
            else if ( dist1 < dist2 )
            {
                return -1 ;
            }
            else
            {
                return 0 ;
            }
        }
    }
    
    /// <summary>
    /// The enum's values are read once, when the type is first used, and are shared by every Search
    /// call.
    /// </summary>
    static Array _objectTags = Enum.GetValues(typeof(EObjectTags));

    public static Array ObjectTags
    {
        get
        {
            return _objectTags;
        }
    }

    public static void Search(EObjectTags tags, IGSearchCondition searcher, IList<IGSearchObject> outObjects)
    {
        for (int i = 0; i < ObjectTags.Length; ++i)
        {
            EObjectTags tag = (EObjectTags)ObjectTags.GetValue(i);
            if (tags.HasValue(tag))
            {
                DoSearch(tag, searcher, outObjects);
            }
        }
    }

    public static void Search(string tag, IList<GameObject> outObjects)
    {
        // FindGameObjectsWithTag returns only active objects and throws if the tag isn't defined
        // in the project; results are appended to whatever the list already holds.
        var objects = GameObject.FindGameObjectsWithTag(tag);
        foreach (var obj in objects)
        {
            outObjects.Add(obj);
        }
    }

    static void DoSearch(EObjectTags tag, IGSearchCondition searcher, IList<IGSearchObject> outObjets)
    {
        string tagString = GetTag(tag);

        // Enum values without a case in GetTag give an empty string and are skipped.
        if (string.IsNullOrEmpty(tagString))
            return;

        var objects = GameObject.FindGameObjectsWithTag(tagString);

        foreach (var obj in objects)
        {
            IGSearchObject searchObject = searcher.Catch(obj, false);
            if (searchObject != null)
            {
                outObjets.Add(searchObject);
            }
        }
    }

    public static string GetTag(EObjectTags tag)
    {
        switch (tag)
        {
            case EObjectTags.Hero:
                return "Hero";

            case EObjectTags.Slug:
                return "Slug";

            case EObjectTags.Enemy:
                return "Enemy";

            case EObjectTags.NPC:
                return "NPC";

            case EObjectTags.Boss:
                return "Boss";

            case EObjectTags.SkillObject:
                return "SkillObject";

            case EObjectTags.BlueTeam:
                return "BlueTeam";

            case EObjectTags.RedTeam:
                return "RedTeam";

            case EObjectTags.BreakableFloor:
                return "BreakableFloor";

            case EObjectTags.Lift:
                return "Lift";

            case EObjectTags.Object:
                return "Object";
        }

        return string.Empty;
    }

    public static IGSearchObject GetTargetEnemyByCost(IList<IGSearchObject> list)
    {
        IGSearchObject result = null;

        // Starting from Int32.MaxValue, the lowest cost wins and ties go to the later item.
        // Example: costs 3, 1, 1 return the third item; an empty list returns null.
        int cost = Int32.MaxValue;

        for(int i = 0; i < list.Count; ++i)
        {
            var item = list[i];
            if (cost > item.State.Cost)
            {
                cost = item.State.Cost;
                result = item;
            }
            else if (cost == item.State.Cost)
            {
                result = item;
            }
        }

        return result;
    }

    /// <summary>
    /// Unit Vector3.Distance 최소 리스트
    /// </summary>
    /// <param name="searchPosition"></param>
    /// <param name="list"></param>
    /// <returns></returns>
    public static void SortDistance(Vector3 searchPosition, List<IGSearchObject> list)
    {
        var comparer = new DistanceComparer()
        {
            SearchPosition = searchPosition
        };

        // Orders nearest first; List.Sort is unstable, so objects at equal distance have no
        // defined order.
        list.Sort(comparer);
    }
}
