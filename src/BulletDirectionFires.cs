/*
 * Fires one bullet per configured angle after a delay, each placed on a circle around this object.
 * Awake creates one bullet up front and then either disables it or returns it to the pool.
 * OnSetInfo lets the base class store the skill and then starts DelayFire. DelayFire fills the
 * shared start fields and hands each spawned bullet to GPositionSetter.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class BulletDirectionFires : SkillInterface
{
    [SerializeField]
    private float[] _angles;
    private Vector3 _startPosition;
    private Quaternion _startRotation;

    public float DelayFireTime = 1.5f;
    public float StartPositionDistance = 100f;

    public override Vector3 StartPosition { get { return _startPosition; } }
    public override Quaternion StartRotation { get { return _startRotation; } }

    void Awake()
    {
        //先生成資源
        var _tempGameObject = MSObjectGenerator.Instance.GenerateBullet(BulletName);

        //初始setting路磅...
        if (!!_tempGameObject.GetComponent<GObjectAutoDespawner>() &&
            _tempGameObject.GetComponent<GObjectAutoDespawner>().IsDisableDespawn)
        {
            _tempGameObject.SetActive(false);
        }
        else
        {
            SpawnManager.Despawn(EPoolTypes.MSBullet, _tempGameObject.transform);
        }
    }

    protected override void OnSetInfo(MSSkill skill)
    {
        base.OnSetInfo(skill);
        StartCoroutine(DelayFire());
    }

    /// <summary>
    /// 執行
    /// </summary>
    private IEnumerator DelayFire()
    {
        yield return new WaitForSeconds(DelayFireTime);

        // Position is read once after the wait, so every bullet in the volley shares the same
        // centre.
        Vector3 pos = this.transform.position;

        foreach (var angle in _angles)
        {
            // Example: angle 90 gives dir (0,1,0), so with distance 100 the bullet starts 100
            // units above pos; the fields keep the last angle's values after the loop.
            _startRotation = Quaternion.Euler(0, 0, angle);
            Vector3 dir = _startRotation * Vector3.right;
            _startPosition = pos + dir * StartPositionDistance;
            GameObject go = _skill.GenerateSkillBullet(BulletName);
            if (go != null)
            {
                GPositionSetter.SetPosition<BulletDirectionFires>(go, this, this.StartPosition, this.StartRotation);
            }
        }
    }
}
