/*
 * In LateUpdate, while there is a target, picks one Up bit from the angle between the world right
 * axis and the vector from the owner's center to the target's center. The bands are RightUp
 * [30,60), Up [60,120) and LeftUp [120,150). Any other angle clears all three bits. With no
 * target, the bits are left as they are.
 */
using UnityEngine;

public class UpdateUpDirectionByAngle : UpdateUpDirection
{
	public bool m_drawGizmos = false;

	void LateUpdate()
	{
		if (Owner.Target != null)
		{
			var attackLoc = Owner.Target.Center.position - Owner.Center.position;
			var angle = MSUtil.ContAngle(Vector3.right, attackLoc);
			
			// The bands are half-open. For example, 45 gives RightUp, 60 gives Up and 150 falls
			// through to clearing.
			if (30 <= angle && angle < 60) //Right Up
			{
				SetToRightUpDirection();
			}
			else if (120 <= angle && angle < 150) //Left Up
			{
				SetToLeftUpDirection();
			}
			else if (60 <= angle && angle < 120) //Up
			{
				SetToUpDirection();
			}
			else
			{
				// Up is removed first, so its callback fires before the diagonals are cleared.
				RemoveUpDirection();
				RemoveLeftRightUpDirection();
			}
		}
	}

	void SetToLeftUpDirection()
	{
		if (Owner.CurDirection.HasValue(MSDirection.Up))
		{
			Owner.CurDirection ^= MSDirection.Up;
		}
		if (Owner.CurDirection.HasValue(MSDirection.RightUp))
		{
			Owner.CurDirection ^= MSDirection.RightUp;
		}
		// LeftUp is made exclusive by clearing Up and RightUp before it is set.
		Owner.CurDirection |= MSDirection.LeftUp;
	}

	void SetToRightUpDirection()
	{
		if (Owner.CurDirection.HasValue(MSDirection.Up))
		{
			Owner.CurDirection ^= MSDirection.Up;
		}
		if (Owner.CurDirection.HasValue(MSDirection.LeftUp))
		{
			Owner.CurDirection ^= MSDirection.LeftUp;
		}
		Owner.CurDirection |= MSDirection.RightUp;
	}

	void RemoveLeftRightUpDirection()
	{
		// Each bit is XORed only after checking it, because XOR on an unset bit would set it.
		if (Owner.CurDirection.HasValue(MSDirection.LeftUp))
		{
			Owner.CurDirection ^= MSDirection.LeftUp;
		}
		if (Owner.CurDirection.HasValue(MSDirection.RightUp))
		{
			Owner.CurDirection ^= MSDirection.RightUp;
		}
	}
}
