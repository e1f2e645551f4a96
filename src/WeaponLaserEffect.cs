/*
 * Manages a laser effect object much like WeaponDefaultEffect, but also stretches the beam. Show
 * reads BoxColliderWidth from a laser position setter under the given object and passes it to the
 * WeaponLaserData inside the current effect. IsPlaying reports whether the effect object is
 * active, not whether its particles are running.
 */
using UnityEngine;
using System.Collections;

public class WeaponLaserEffect : MonoBehaviour
{
    public GameObject EffectObject;
    public Vector3 OffsetPosition = Vector3.zero;
    public bool AutoHide = false;
    ParticlePlayer _pariclePlayer;
    WeaponLaserData _weaponLaserData;
    Coroutine _delayDeactive;

    public bool IsPlaying
    {
        get { return EffectObject != null && EffectObject.activeSelf; }
    }

    public void Update()
    {

    }

    public void Show(GameObject go)
    {
        if (EffectObject == null)
            return;

        if (_delayDeactive != null)
        {
            StopCoroutine(_delayDeactive);
            _delayDeactive = null;
        }

        if (EffectObject != null && !EffectObject.activeSelf)
            EffectObject.SetActive(true);

        if (_pariclePlayer != null && !_pariclePlayer.IsPlaying)
            _pariclePlayer.Play();

        // Both checks matter: _weaponLaserData exists only when SetEffect found one inside the
        // effect, and go supplies the setter whose width drives the scale.
        if (_weaponLaserData != null && go != null)
        {
            GPositionSetter setter = go.GetComponentInChildren<GPositionSetter>();

            // The two setter types are tried in turn; a setter of any other type leaves the beam
            // width unchanged.
            if (setter != null && setter as GPositionLaserSetter)
            {
                GPositionLaserSetter lase = setter as GPositionLaserSetter;
                float boxColliderWidth = lase.BoxColliderWidth;

                _weaponLaserData.setWeaponLaserData(boxColliderWidth);
            }
            else if (setter != null && setter as GPositionLaserSetterSlug)
            {
                GPositionLaserSetterSlug lase = setter as GPositionLaserSetterSlug;
				float boxColliderWidth = lase.BoxColliderWidth;

                _weaponLaserData.setWeaponLaserData(boxColliderWidth);
            }
        }
    }

    public void Show(GameObject go, Quaternion _rotation)
    {
        if (EffectObject == null)
            return;

        // Show runs first and the rotation is written afterwards, so it overrides the effect's own
        // rotation; the position overload below works the same way.
        Show(go);
        EffectObject.transform.localRotation = _rotation;
    }

    public void Show(GameObject go, Vector3 _position)
    {
        if (EffectObject == null)
            return;

        Show(go);
        EffectObject.transform.position = _position;
    }

    public void Hide(bool isDirect = true)
    {
        // Unlike WeaponDefaultEffect, the delayed hide is used even when no ParticlePlayer exists,
        // and a pending timer is stopped before the new one starts.
        if (!isDirect)
        {
            if (_pariclePlayer != null)
            {
                _pariclePlayer.Stop();
            }

            if (_delayDeactive != null)
                StopCoroutine(_delayDeactive);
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
        // EffectObject can be null after the wait if SetEffect generated nothing.
        if (EffectObject != null)
            EffectObject.SetActive(false);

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
        if (!gameObject.activeInHierarchy)
            return;

        if (!string.IsNullOrEmpty(name))
        {
            StartCoroutine(AssetManager.Instance.Down("Effects/" + name, (u) =>
            {

                if (EffectObject != null)
                    SpawnManager.Despawn(EPoolTypes.MSEffect, EffectObject.transform);
                EffectObject = MSObjectGenerator.Instance.GenerateEffect(name);
                if (EffectObject != null)
                {
                    // Local scale is saved before reparenting and restored afterwards, since
                    // assigning transform.parent keeps world scale and would change the prefab's
                    // local scale.
                    Vector3 _originTransformScale = EffectObject.transform.localScale;	
                    EffectObject.transform.parent = transform;
                    EffectObject.transform.localPosition = OffsetPosition;
                    EffectObject.transform.localRotation = Quaternion.identity;
                    EffectObject.transform.localScale = _originTransformScale;
                    _pariclePlayer = EffectObject.GetComponent<ParticlePlayer>();
                    // Searched in children so the laser data can sit anywhere inside the effect;
                    // when it is null, Show skips width scaling.
                    _weaponLaserData = EffectObject.GetComponentInChildren<WeaponLaserData>();
                    Resource.UnloadAsset("Effects/" + name, false);
                }
            }));
        }
    }
}
