/*
 * When enabled, shakes the main camera's CameraShake on both axes for ShakeTime with ShakeDecay,
 * and a coroutine calls Off after ShakeTime seconds. DoOff has nothing to undo.
 */
using UnityEngine;
using System.Collections;
using Holoville.HOTween;

public class DirectingHitCameraShake : SkillDirecting
{
    public float ShakeTime = 0.1f;
    public float ShakeDecay = 0.001f;

    void OnEnable()
    {
        DoOn();
        StartCoroutine(Stop());
    }
   
    IEnumerator Stop()
    {
        yield return new WaitForSeconds(ShakeTime);
        Off();
    }


    protected override void DoOn()
    {
        // Needs Camera.main to exist. A camera without CameraShake gives no shake, but Off is
        // still scheduled.
        CameraShake shake = Camera.main.GetComponent<CameraShake>();
        if (shake != null)
        {
            // 震动
            shake.Shake(CameraShake.Axis.Both, ShakeTime, ShakeDecay);
        }
    }

    protected override void DoOff()
    {
    }

}
