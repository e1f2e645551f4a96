/*
 * Base class for components that set or clear the Up bits of Owner.CurDirection. Up is exclusive
 * with the LeftUp and RightUp diagonals. Removing Up raises onRemoveUpDirection only if the bit
 * was actually set.
 */
using UnityEngine;

public abstract class UpdateUpDirection : MSComponent
{
	public delegate void DoRemoveUpDirection();
	public DoRemoveUpDirection onRemoveUpDirection = null;

	protected void SetToUpDirection()
	{
		// Each diagonal is XORed only when present, because XOR on an absent bit would add it.
		if (Owner.CurDirection.HasValue(MSDirection.LeftUp))
		{
			Owner.CurDirection ^= MSDirection.LeftUp;
		}
		if (Owner.CurDirection.HasValue(MSDirection.RightUp))
		{
			Owner.CurDirection ^= MSDirection.RightUp;
		}
		Owner.CurDirection |= MSDirection.Up;
	}

	protected void RemoveUpDirection()
	{
		if (Owner.CurDirection.HasValue(MSDirection.Up) == true)
		{
			Owner.CurDirection ^= MSDirection.Up;

			// Listeners hear only real transitions from Up to not-Up.
			if (onRemoveUpDirection != null)
			{
				onRemoveUpDirection();
			}
		}
	}
}
