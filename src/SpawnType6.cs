/*
 * Spawns when the assigned prisoner reports the Prisoner behavior; with no prisoner assigned, no
 * handler is added.
 */
using UnityEngine;

public class SpawnType6 : MSSpawnType
{
    public NPC_Prisoner prisoner;

    protected override void MSOnEnable()
    {
        if (prisoner)
        {
            prisoner.NpcBehavior += delegate(object sender, string behaviorName)
            {
                if (behaviorName == "Prisoner")
                    Spawn();
            };
        }
    }
}
