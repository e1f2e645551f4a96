/*
 * Spawns whenever the TriggerManager tm raises TriggerBehavior, whatever behavior name it passes.
 */
using UnityEngine;

public class SpawnType4 : MSSpawnType 
{
    public TriggerManager tm;
    
    protected override void MSOnEnable()
    {
        tm.TriggerBehavior += delegate(object sender, string behaviorName)
        {
            Spawn();
        };
    }
}
