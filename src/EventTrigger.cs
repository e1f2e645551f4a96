/*
 * MonoBehaviour with enemy and player fields and empty Start and Active methods.
 */
using UnityEngine;

public class EventTrigger : MonoBehaviour
{
	MSEnemy _enemy;
	MSPlayer _player;
	void Start()
	{
	}
	
	public void Active()
	{
	}
}
