/*
 * Plays a satellite bombing sequence for a skill. OnSetInfo places the pad above the first found
 * target, or Offset.x ahead, raised by the camera height, and tweens it down by Offset.y; Arrived
 * then resumes the paused "Ready" animation. Spine completion events drive the rest: finishing
 * Ready starts firing, and finishing "Out" tweens the pad up 300 units and despawns it. The
 * particle stop callback despawns the bullet and plays Out, using the despawner that the
 * GenerateSkillBullet coroutine stores 0.2 seconds after firing starts.
 */
using System.Collections;
using UnityEngine;

public class SatellitePad : SkillInterface
{
    [SerializeField]
    private ParticleMessage _particleMessage;

    [SerializeField]
    private SkeletonAnimation _skeletonAnimation;

    private GObjectDespawner _bulletDespawner;

    public Vector3 Offset = new Vector3(100, -100, 0);
    public float FallDuration = 1;
    public float OutDuration = 1;

    public override Vector3 StartPosition
    {
        get { return transform.position; }
    }

    public override Quaternion StartRotation
    {
        get { return transform.localRotation; }
    }

    private void Awake()
    {
        _particleMessage.StopCallback = StopFire;
        _skeletonAnimation.Update();
        _skeletonAnimation.state.Complete += StateOnComplete;
    }

    private void StateOnComplete(object sender, Spine.CompleteArgs completeArgs)
    {
        // Completion events are told apart by whether the sender's text contains the animation
        // name.
        if (sender.ToString().Contains("Ready"))
        {
            StartFire();
        }
        else if (sender.ToString().Contains("Out"))
        {
            Out();
        }
    }

    protected override void OnSetInfo(MSSkill skill)
    {
        base.OnSetInfo(skill);
        _particleMessage.gameObject.SetActive(false);
        _skeletonAnimation.state.SetAnimation(0, "Ready", false);
        // A time scale of 0 holds Ready on its first frame until Arrived sets it back to 1 after
        // the fall.
        _skeletonAnimation.state.TimeScale = 0;

        GameObject goMainCamera = GameObject.FindGameObjectWithTag("MainCamera");
        if (goMainCamera == null)
        {
            GLog.LogError("not found main camera");
            return;
        }
        var fromCameraPositionUtil = goMainCamera.GetComponent<FromCameraPositionUtil>();
        
        var skillRotation = skill.StartRotation;
        var skillPosition = skill.StartPosition;
        // target[0] is the first element of SearchTarget's sorted list; with no result, the pad
        // moves Offset.x against or along x depending on the skill's yaw.
        var target = _skill.SearchTarget();
        if (target.Count > 0)
        {
            skillPosition.x = target[0].MainTransform.position.x;
        }
        else if (skillRotation.eulerAngles.y > 0.0f)
        {
            skillPosition.x -= this.Offset.x;
        }
        else
        {
            skillPosition.x += this.Offset.x;
        }

        // Starts the pad the camera's height above the skill, so it falls into view.
        skillPosition.y += fromCameraPositionUtil.GetHeight();

        var endPos = skillPosition;
        endPos.y += this.Offset.y;


        GTweenPosition tp = GTweenPosition.Begin(gameObject, this.FallDuration, skillPosition, endPos);
        tp.ClearOnFinished();
        tp.AddOnFinished(Arrived);
    }

    private void Arrived()
    {
        _skeletonAnimation.state.TimeScale = 1;
    }


    private void StartFire()
    {
        _skeletonAnimation.state.SetAnimation(0, "Fire", true);
        _particleMessage.gameObject.SetActive(true);
        StartCoroutine(GenerateSkillBullet());
        // Spawns the fall effect object through the skill, then pushes its effect 150 units lower
        // in z and 50 units lower in y.
        GameObject effect = _skill.GenerateSkillBullet("Fall_EffectObject");
        TriggerEffect triggerEffect = effect.GetComponent<TriggerEffect>();

        if (triggerEffect != null)
        {
            triggerEffect.ForceDepth = true;
            triggerEffect.SpawnDepth = transform.position.z - 150.0f;
            triggerEffect.OffsetY -= 50;
            triggerEffect.EffectName = "Skill_SatelliteBombing_Damage";
        }
        GPositionSetter.SetPosition(effect, this, transform.position, transform.localRotation);
    }

    private void StopFire()
    {
        _bulletDespawner.Despawn();
        _skeletonAnimation.state.SetAnimation(0, "Out", false);
    }

    private void Out()
    {
        var endPos = transform.position;
        endPos.y += 300;
        GTweenPosition tp = GTweenPosition.Begin(gameObject, this.OutDuration, endPos);
        tp.AddOnFinished(Outed);
    }

    private void Outed()
    {
        GetComponent<GObjectDespawner>().Despawn();
    }

    private IEnumerator GenerateSkillBullet()
    {
        // The bullet appears 0.2 seconds after the Fire animation starts; its despawner is what
        // StopFire uses.
        yield return new WaitForSeconds(0.2f);
        GameObject go = _skill.GenerateSkillBullet(BulletName);
        _bulletDespawner = go.GetComponent<GObjectDespawner>();
        GPositionSetter.SetPosition(go, this, transform.position, Quaternion.identity);
    }
}
