/*
 * Flies a pooled effect toward a target and despawns it on arrival. OnEnable resolves the target
 * transform and starts StartMove. StartMove waits DelayStartTime, then either tweens the object
 * Distance units along FlyDirection or sets _start at once; when the tween ends, OnMoveUpFinished
 * also sets _start. While _start is true, Update homes in at Speed units per second, and within
 * HideDistance it spawns endEffectName and returns the object to the "MSEffect" pool.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GEffectsMove : MonoBehaviour
{
    public string TargetTag = "Hero";
    public float HideDistance = 30f;
    public float Speed = 1000.5f;
    public float DelayStartTime = 3f;
    public float FlyTime = 1f;
    public Vector3 FlyDirection = Vector3.zero;
    public float Distance = 0f;
    public string endEffectName = "";

    /// <summary>
    /// The curve starts flat and ends with slope 2, so the move-up begins slowly and speeds up.
    /// </summary>
    private AnimationCurve _moveUpAnimationCuve = new AnimationCurve(new Keyframe(0f, 0f, 0f, 0f), new Keyframe(1f, 1f, 2f, 2f));
    private Transform _targetTransform = null;
    private bool _start = false;


    private void OnEnable()
    {
        GameObject targetGameObject = GameObject.FindGameObjectWithTag(TargetTag);
        // The hero fallback applies only to the "Hero" tag: an active hero root wins, otherwise
        // the active slug is used; if both are missing the target stays null and Update keeps
        // retrying by tag.
        if (targetGameObject == null && TargetTag == "Hero")
        {
            MSGameObject hero = MSUtil.FindHero();
            if(null != hero && hero.RootGameObject.activeSelf)
            {
                targetGameObject = hero.RootGameObject;
            }
            else
            {
                MSGameObject slug = MSUtil.FindActiveSlug();
                if (null != slug)
                {
                    targetGameObject = slug.RootGameObject;
                }
            }
        }
        if (targetGameObject)
        { 
            _targetTransform = targetGameObject.transform;
        }

        // Cleared on every enable, so a reused object waits for its delay and move-up again before
        // chasing.
        _start = false;
        StartCoroutine(StartMove());
    }

    IEnumerator StartMove()
    {
        yield return new WaitForSeconds(DelayStartTime);
        if (Distance > 0.0001f)
        {
            Vector3 movePos = transform.position + FlyDirection * Distance;
            GTweenPosition tween = GTweenPosition.Begin(gameObject, FlyTime, movePos);
            tween.animationCurve = _moveUpAnimationCuve;
            tween.eventReceiver = this.gameObject;
            tween.callWhenFinished = "OnMoveUpFinished";
        }
        else
        {
            _start = true;
        }
    }

	private void Update()
	{
        if (_targetTransform == null)
        {
            var go = GameObject.FindGameObjectWithTag(TargetTag);
            if (go)
            {
                _targetTransform = go.transform;
            }
        }
        if(_start && _targetTransform != null)
        {
            Vector3 body = _targetTransform.position;
            Vector3 result = body - transform.position;
            if (result.magnitude < HideDistance)
            {
                _start = false;
                showEndEffect();
                SpawnManager.Despawn("MSEffect", transform, true);
            }
            else
            {
                // Example: at Speed 1000.5 and 60 frames per second each step is about 16.7 units,
                // under the 30-unit HideDistance, so the object lands inside that range.
                transform.position += result.normalized * (Speed * Time.deltaTime);
            }
        }

    }

    void OnMoveUpFinished(GTweener tweener)
    {
        _start = true;
    }

    //移动到目标显示的效果
    void showEndEffect()
    {
        if (!string.IsNullOrEmpty(endEffectName))
        {
            // The instance is generated only after the "Effects/" asset load completes, at this
            // object's position at that moment.
            StartCoroutine(AssetManager.Instance.Down("Effects/" + endEffectName, delegate(System.Object u)
            {
                GameObject go = MSObjectGenerator.Instance.GenerateEffect(endEffectName);//生产对象
                if (go != null)
                {
                    go.transform.localScale = Vector3.one;
                    go.transform.position = transform.position;
                }
            }, null));
           
        }
    }
}
