/*
 * Sizes a box collider into a continuous beam that runs from the owner's weapon point to the edge
 * of the camera view in the owner's facing direction. Init reads the orthographic camera's visible
 * width and the cast point's viewport x, then sets the collider length to the part of that width
 * ahead of the owner. Each FixedUpdate after any delay repeats this from the skill start position.
 * It also follows the weapon point and aim rotation, and keeps the duration effect and the laser
 * sprite aligned with the beam.
 */
using UnityEngine;

/// <summary>
/// 持续性激光类型
/// </summary>
public class BulletLaser : NewBullet
{ 
    public BoxCollider Collider;
    private Vector3 _viewPoint;
    private float laserWidth;
    public Transform LaserEffect;

    //初始化
    public override void Init(BulletManager manager, ResBullet res, Skill skill, int teamID, Vector3 castPos, Vector3 targetPos)
    {
        base.Init(manager, res, skill, teamID, castPos, targetPos);

        Collider = gameObject.GetComponent<BoxCollider>();
        // Without a main camera Init stops here and the collider keeps its current size.
        if (CameraController._instance.MainCamra == null)
        {
            return;
          
        }
        // Visible world width of an orthographic camera: half the height times the aspect ratio,
        // doubled.
        laserWidth = CameraController._instance.MainCamra.orthographicSize * CameraController._instance.MainCamra.aspect * 2;
        _viewPoint = CameraController._instance.MainCamra.WorldToViewportPoint(castPos);
        // Viewport x runs from 0 to 1 across the screen. With a 20-unit width and the caster at
        // 0.3, a left-facing beam is 6 units long and a right-facing one 14.
        var alpha = skill.Owner.Unit.CurDirection.HasValue(MSDirection.Left) ? _viewPoint.x : 1 - _viewPoint.x;

        if (skill.Owner.Unit.CurDirection.HasValue(MSDirection.Up))
        {
            // Facing up uses the screen height in pixels as the length.
            Collider.size = new Vector3(Screen.height, Collider.size.y, skill.Owner.Unit.transform.position.z);
        }
        else
        {
            Collider.size = new Vector3(laserWidth * alpha, Collider.size.y, skill.Owner.Unit.transform.position.z);
        }
        // Centering at half the length puts the near end at the pivot, so the box extends only
        // forward.
        Collider.center = new Vector3(Collider.size.x / 2, 0, 0);
        _cachedTrans.position = castPos;

    }

    private void FixedUpdate()
    {
        if (isDelay == true)
            return;
        _cachedTrans.position = Skill.Owner.Unit.GetWeaponPoint();
        // Units of type Slug do not copy the skill's aim rotation.
        if (this.Skill.Owner.Unit.UnitType != UnitType.Slug)
        {
            _cachedTrans.localRotation = Skill.Owner.Unit.SkillDirection.localRotation;
        }

        _viewPoint = CameraController._instance.MainCamra.WorldToViewportPoint(skill.StartPos);
        var alpha = skill.Owner.Unit.CurDirection.HasValue(MSDirection.Left) ? _viewPoint.x : 1 - _viewPoint.x;
        if (skill.Owner.Unit.CurDirection.HasValue(MSDirection.Up))
        {
            Collider.size = new Vector3(Screen.height, Collider.size.y, skill.Owner.Unit.transform.position.z);
        }
        else
        {
            Collider.size = new Vector3(laserWidth * alpha, Collider.size.y, skill.Owner.Unit.transform.position.z);
        }

        
        Collider.center = new Vector3(Collider.size.x / 2, 0, 0);
        if (this.Skill.DurationEffect != null)
        {
            var pos = new Vector3(_cachedTrans.position.x, _cachedTrans.position.y, Skill.DurationEffect.transform.position.z);
            Skill.DurationEffect.transform.position = pos;
            Skill.DurationEffect.transform.localRotation = _cachedTrans.localRotation;
        }
        if (LaserEffect != null)
        {
            // The sprite's x scale tracks the beam length, mirrored by the negative sign.
            LaserEffect.localScale = new Vector3(-1 * Collider.size.x, 100, 0);
        }
    }

}
