/*
 * Provides a lazily created singleton that hands out bullet team IDs and groups bullets by team ID
 * in a dictionary. Bullets with a positive team ID join their group through AddToTeam, and
 * RemoveFromTeam drops a whole group at once.
 */
using UnityEngine;
using System.Collections.Generic;

public class BulletManager
{
	public const int kMaxTeamID = 10000000;

	private static BulletManager instance;
	public int idCounter = 0; // 子弹组ID

	private bool isRunning = true;
	private Dictionary<int, List<NewBullet>> bullets = new Dictionary<int, List<NewBullet>>();

	public static BulletManager Instance
	{
		get
		{
			if (instance == null)
			{
				instance = new BulletManager();
				instance.Init();
			}
			return instance;
		}
	}

	public void Init()
	{
	}

	public void Exit()
	{
	}

	public int GenerateTeamID()
	{
		// Starting from 0, the counter yields 1 up to 10000000 and then wraps back to 1, which
		// fits AddToTeam skipping any TeamID <= 0.
		if (++idCounter > kMaxTeamID)
		{
			idCounter = 1;
		}
		return idCounter;
	}

	public void Pause()
	{
		isRunning = false;
	}

	public void Resume()
	{
		isRunning = true;
	}

	public void AddToTeam(NewBullet bullet)
	{
		if (bullet.TeamID <= 0)
		{
			return; // 不属于其一组，不运动控制
		}

		if (!bullets.ContainsKey(bullet.TeamID))
		{
			List<NewBullet> group = new List<NewBullet>();
			group.Add(bullet);
			bullets.Add(bullet.TeamID, group);
		}
		else
		{
			bullets[bullet.TeamID].Add(bullet);
		}
	}

	public void RemoveFromTeam(int teamID)
	{
		if (bullets.ContainsKey(teamID))
		{
			bullets.Remove(teamID);
		}
	}

	private void Update()
	{
		foreach (KeyValuePair<int, List<NewBullet>> kv in bullets)
		{
			for (int i = 0; i < kv.Value.Count; ++i)
			{
			}
		}
	}
}
