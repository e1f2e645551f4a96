/*
 * An MSObject that holds an assignable Spawn callback and a protected spawned flag, which starts
 * false.
 */
using UnityEngine;

public class MSSpawnType : MSObject {
	public System.Action Spawn;
	protected bool _isSpawned = false;
}
