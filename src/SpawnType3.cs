/*
 * Spawns when the condition NPC reports the NPC_Siren behavior, subscribing on each MSOnEnable.
 */
using UnityEngine;

public class SpawnType3 : MSSpawnType
{
    public MSNPC condition;

    protected override void MSOnEnable()
    {
        condition.NpcBehavior += delegate(object sender, string behaviorName)
        {
            if (behaviorName == "NPC_Siren")
                Spawn();
        };
    }
}
