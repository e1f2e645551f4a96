/*
 * Holds a bullet resource and an id that defaults to -1.
 */
using UnityEngine;

public class BulletInfo
{
	private ResBullet res;
	private int id = -1;

	public BulletInfo ()
	{
	}
}
