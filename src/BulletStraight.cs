/*
 * Fires a bullet that travels along its local x axis at the skill's bullet speed while drifting
 * vertically. Consecutive bullets get different drift offsets from a counter shared by all
 * instances, and that drift fades over time.
 */
using UnityEngine;

public class BulletStraight : NewBullet
{
    private float initY;
    /// <summary>
    /// Static, so it is shared by every instance. Each Init adds 30, wrapping to -OffSetY once its
    /// absolute value exceeds OffSetY. With OffSetY 60 the sequence is 30, 60, -60, -30, 0, 30.
    /// </summary>
    private static float addval = 0;
    public float value;

    public override void Init(BulletManager manager, ResBullet res, Skill skill,int teamID, Vector3 castPos, Vector3 targetPos)
    {
        base.Init(manager, res, skill, teamID, castPos, targetPos);
        Speed = skill.Res.BulletSpeed;
        addval += 30;
        if (Mathf.Abs(addval) > Res.OffSetY)
        {
            addval = -Res.OffSetY;
        }
        // Scales the shared counter to a vertical factor. An addval of -60 gives -0.6.
        value = addval * 0.01f;
        initY = Res.InitY;
    }

    protected override void FixedUpdate()
    {
        base.FixedUpdate();
        UpdateTrans();
    }

    public virtual void UpdateTrans()
    {
        if (isDelay)
        {
            return;
        }

        // The vertical step shrinks by a factor of 1.1 each call, so total drift converges to
        // value × InitY × 11, the sum of the geometric series 1/(1 − 1/1.1).
        _cachedTrans.Translate(Speed * Time.deltaTime, value * initY, 0); 
        initY = initY / 1.1f;
    }
}
