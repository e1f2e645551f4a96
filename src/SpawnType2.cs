/*
 * Calls Spawn on every MSUpdate while _isAllDie is set.
 */
using UnityEngine;
public class SpawnType2 : MSSpawnType 
{
    public MSEnemy[] conditions;
    public bool _isAllDie;
    protected override void MSUpdate()
    {
        if(_isAllDie)
        {
           Spawn();
        }
    }
}
