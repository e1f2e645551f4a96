/*
 * Stores added enemies into spawnedList in order and reports how many were added.
 */
using UnityEngine;

public class DetectSpawnedObject : MSObject
{
	public MSEnemy[] spawnedList;
	private int _cnt;

	public void Add(MSEnemy trans)
	{
		spawnedList[_cnt++] = trans;
	}

	public int GetTotalSpawnedListCount()
	{
		return _cnt;
	}
}
