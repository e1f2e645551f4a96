/*
 * ISearcher that always reports a target and returns true without changing the searched position.
 */
using UnityEngine;

public class SlugBasicPositionSearcher : ISearcher
{
    public MSSlug Slug;    
    public Vector2 PositionOffset;

    public bool ExistTarget
    {
        get { return true; }
    }

    public virtual bool SearchTargetPosition(ref Vector3 searched)
    {
        return true;
    }
}
