/*
 * Adds nothing to MSSpawnType, so it behaves exactly like its base.
 */
using UnityEngine;
public class SpawnType5 : MSSpawnType 
{

}
