/*
 * Launches a bullet in two phases: an optional eased move from the cast point to an offset point,
 * then straight flight along its local x axis at the skill's bullet speed. The _finishedMove flag
 * links the phases. Init clears it only when an offset is configured, the tween's finish handler
 * OnMoveFinished sets it, and Motion, run from each FixedUpdate, moves the bullet only once it is
 * set. Subclasses override Motion and OnMoveFinished to replace the straight flight.
 */
using UnityEngine;

public class BulletGuidedMissile : NewBullet
{
    protected bool _finishedMove = false;

    /// <summary>
    /// Default easing for the offset tween; Init replaces it with the first curve of a child
    /// ComplexVariable when GetAnimCurve finds one.
    /// </summary>
    protected AnimationCurve _moveUpAnimationCuve = new AnimationCurve(new Keyframe(0, 0, 0, 0), new Keyframe(1, 1, 2, 2));

    //初始化
    public override void Init(BulletManager manager, ResBullet res, Skill skill, int teamID, Vector3 castPos, Vector3 targetPos)
    {
        base.Init(manager, res, skill, teamID, castPos, targetPos);

        AnimationCurve animCurve = GetAnimCurve();
        if (animCurve != null)
        {
            _moveUpAnimationCuve = animCurve;
        }
        Speed = skill.Res.BulletSpeed;
        transform.position = castPos;
        if (res.OffSetX != 0 || res.OffSetY != 0)
        {
            float x = res.OffSetX;
            // The horizontal offset is mirrored for left-facing owners, so an OffSetX of 30 ends
            // 30 units to the left of the cast point.
            if (Skill.Owner.Unit.CurDirection == MSDirection.Left)
                x = res.OffSetX * -1;

            Vector3 offSetpos = new Vector3(x, res.OffSetY, 0);
            Vector3 targetPosition = castPos + offSetpos;
            // Tween length is in milliseconds and defaults to 100, which is 0.1 s after the
            // division by 1000 below.
            int time = 100;
            if (res.DelayTime > 0)
                time = res.DelayTime;
            GTweenPosition tweenPosition = GTweenPosition.Begin(gameObject, ((float)time) / 1000f, targetPosition);
            if (Res.IsLookAtTarget)
            {
                 float angle = MSUtil.GetAngle(transform.position, targetPosition);
                 Skill.StartRot =  Quaternion.Euler(new Vector3(0,0,angle));
            }

            tweenPosition.animationCurve = _moveUpAnimationCuve;
            tweenPosition.eventReceiver = gameObject;
            // The name given here must match OnMoveFinished, which is the only place in this class
            // that sets _finishedMove after an offset tween.
            tweenPosition.callWhenFinished = "OnMoveFinished";
            tweenPosition.delay = 0;
            _finishedMove = false;
        }
        else
        {
            // With no offset there is no tween, so straight flight starts on the first
            // FixedUpdate.
            _finishedMove = true;
        }
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();

        Motion(Time.deltaTime);
    }

    protected virtual void Motion(float time)
    {
		if(_finishedMove)
		{
			// Moves Speed units per second along the bullet's own facing; inside FixedUpdate,
			// Time.deltaTime is the fixed step.
			_cachedTrans.Translate(1 * Time.deltaTime * Speed, 0, 0);
		}
    }

    protected virtual void OnMoveFinished(GTweener tweener)
    {
        _finishedMove = true;

		if(Res.IsLookAtTarget)
        {
	        // On arrival the bullet turns about z to face targetPos, so the straight flight heads
	        // toward it.
	        float angle = MSUtil.GetAngle(transform.position, targetPos);
           transform.localRotation = Quaternion.Euler(new Vector3(0, 0, angle));
        }
    }

    public AnimationCurve GetAnimCurve()
    {
        // Returns null when there is no child ComplexVariable or its curve array is null or empty,
        // so the caller keeps its default.
        var vb = gameObject.GetComponentInChildren<ComplexVariable>();
        if (vb == null)
            return null;
        if (vb.AnimCurve == null || vb.AnimCurve.Length < 1)
            return null;

        return vb.AnimCurve[0];
    }
}
