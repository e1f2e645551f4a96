/*
 * Implements ISearcher on top of SearchEnemy. ExistTarget reports whether an enemy is found, and
 * SearchTargetPosition copies that enemy's position. With no enemy it returns false and leaves the
 * ref argument unchanged.
 */
using UnityEngine;

public class EnemySearcher : ISearcher
{
    public MSSlug Slug;

    public bool ExistTarget
    {
        get { return SearchEnemy() != null; }
    }

    public virtual bool SearchTargetPosition(ref Vector3 searched)
    {
        MSEnemy enemy = SearchEnemy();
        if(enemy == null)
        {
            return false;
        }
        searched = enemy.transform.position;
        return true;
    }

    protected MSEnemy SearchEnemy()
    {
        return null;
    }   
}
