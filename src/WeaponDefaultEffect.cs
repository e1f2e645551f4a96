/*
 * Shows and hides a weapon's effect object and its ParticlePlayer, and can swap that object for a
 * newly generated pooled effect. Show cancels any pending delayed hide, activates the object and
 * restarts stopped particles. Hide either deactivates the object at once or stops the particles
 * and deactivates it two seconds later.
 */
using UnityEngine;
using System.Collections;

public class WeaponDefaultEffect : MonoBehaviour
{
    public GameObject EffectObject;
    public Vector3 OffsetPosition = Vector3.zero;
    public bool AutoHide = false;
    ParticlePlayer _pariclePlayer;
    Coroutine _delayDeactive;

    public bool IsPlaying
    {
        get { return _pariclePlayer != null && _pariclePlayer.IsPlaying; }
    }

    public void Show()
    {
        StopDelayDeactive();
        if (EffectObject != null)
            EffectObject.SetActive(true);

        if (_pariclePlayer != null && !_pariclePlayer.IsPlaying)
            _pariclePlayer.Play();
    }

    /// <summary>
    /// The delayed path needs a ParticlePlayer; without one, or with isDirect true, the object is
    /// deactivated at once.
    /// </summary>
    public void Hide(bool isDirect = true)
    {
        if (_pariclePlayer != null && !isDirect)
        {
            _pariclePlayer.Stop();
            StopDelayDeactive();
            // Any earlier delayed hide is cancelled first, so only one timer runs and a later Show
            // can stop it.
            _delayDeactive = StartCoroutine(DelayDeactive());
        }
        else if (EffectObject != null)
        {
            EffectObject.SetActive(false);
        }
    }

    IEnumerator DelayDeactive()
    {
        yield return new WaitForSeconds(2f);
        // Cleared before deactivating so StopDelayDeactive won't try to stop a finished coroutine.
        _delayDeactive = null;
        EffectObject.SetActive(false);

    }

    void StopDelayDeactive()
    {
        if (_delayDeactive != null)
        {
            StopCoroutine(_delayDeactive);
            _delayDeactive = null;
        }
    }

    public void Rotate(MSDirection dir)
    {
        if (EffectObject != null)
        {
            EffectObject.transform.localRotation = MSUtil.GetZRotateFromDirection(dir);
        }
    }

    public void SetEffect(string name)
    {
        // A coroutine can't start on an inactive object, so the load is skipped and EffectObject
        // stays unchanged.
        if (!gameObject.activeInHierarchy)
            return;

        if (!string.IsNullOrEmpty(name))
        {
            StartCoroutine(AssetManager.Instance.Down("Effects/" + name, (u) =>
            {

                // Each call replaces EffectObject with a new instance; the previous instance goes
                // back to its pool.
                if (EffectObject != null)
                    SpawnManager.Despawn(EPoolTypes.MSEffect, EffectObject.transform);
                EffectObject = MSObjectGenerator.Instance.GenerateEffect(name);
                if (EffectObject != null)
                {
                    // Placed at OffsetPosition with no local rotation, and its ParticlePlayer is
                    // cached for Show and Hide.
                    EffectObject.transform.parent = transform;
                    EffectObject.transform.localPosition = OffsetPosition;
                    EffectObject.transform.localRotation = Quaternion.identity;
                    _pariclePlayer = EffectObject.GetComponent<ParticlePlayer>();


                    Resource.UnloadAsset("Effects/" + name, false);
                }
            }));
        }
    }
}
