/*
 * Moves the bullet in a straight line along a configured direction at the skill's bullet speed,
 * mirrored on x when the owner faces left. After the base trigger handling, it despawns when the
 * collider's tag counts as ground.
 */
using UnityEngine;

public class BulletFixedDirection : NewBullet
{
	private Vector3 _direction;
    private float _speed;

    public override void Init (BulletManager manager, ResBullet res, Skill skill, int teamID, Vector3 castPos, Vector3 targetPos)
    {
        base.Init(manager, res, skill, teamID, castPos, targetPos);
        _direction = res.FixedDirectionVec;
		if (MSDirectionExtensions.HasValue(skill.Owner.Unit.CurDirection, MSDirection.Left)) {
			_direction.x = -_direction.x;
		}
		_speed = skill.Res.BulletSpeed;
	}

    protected override void FixedUpdate()
    {
		UpdateTrans ();
	}

	public virtual void UpdateTrans()
	{
		if (isDelay) {
			return;
		}

		// Rotation is reset on every step so the bullet never turns, and movement waits while the
		// base delay is active.
		transform.rotation = Quaternion.identity;
		transform.position += _direction * Time.deltaTime * _speed;
	}

	protected override void OnTriggerEnter (Collider other)
	{
		base.OnTriggerEnter (other);
		if (other.tag.IsGround ()) {
			Despawn ();
		}
	}
}
