/*
 * Moves the owner to a point 250 units above the hero's centre, keeps the owner's own z, then
 * plays a teleport effect at that point. The hero is found once by its Hero tag in
 * CharacterManager's list and then cached. Before the move, x is clamped to stay 200 units inside
 * the far left and right camera blocks. The effect loads in a coroutine, restarts from its first
 * frame and is despawned three seconds later, unless the component is disabled, a level is loading
 * or the manager is gone by then.
 */
using System.Collections;
using UnityEngine;

/// <summary>
/// 瞬移至玩家
/// </summary>
public class ActionTeleportToHero : MSComponent
{
    public enum Direction
    {
        Front,
        Center,
        Back,
    }

    private string m_teleEffectName = "FX_TeleportEffect";

    const float c_distFromHero = 0f;
    const float c_teleHeightFromHero = 250f;

    MSGameObject m_hero;
    Transform    m_teleEffectTrans;

    protected override void OnDisable()
    {
        // This also stops any pending load and despawn coroutines.
        base.StopAllCoroutines();
    }

    /// <summary>
    /// 瞬移至玩家身后
    /// </summary>
    public void Teleport(Direction _teleDireciton = Direction.Back)
    {
        if (!enabled)
            return;

        if (!FindHero())
            return;

        Vector3 telePos = m_hero.Center.position;
        // Every case leaves x at the hero's centre x, so the direction does not change the result.
        switch (_teleDireciton)
        {
            case Direction.Front:
                telePos.x = telePos.x ;
                break;
            case Direction.Back:
                telePos.x = telePos.x ;
                break;
        }
        telePos.y += c_teleHeightFromHero;
        telePos.z = Owner.CachedTrans.position.z;

        // Fix for teleport position
        FixTeleportPosXInSector( ref telePos.x );

        Owner.CachedTrans.position = telePos;

        PlayEffect(telePos);
    }

    // Fix for teleport position
    // Clamping in the range
    private void FixTeleportPosXInSector(ref float _teleposX)
    {
        GameObject leftSector = IgnoreGameObjectManger.Instance.GetFarLeftCameraBlockBySector();
        if (leftSector != null)
        {
            // Example: a left block at 0 and a right block at 1000 allow x from 200 to 800, so 50
            // becomes 200; if the two bounds cross, the right one wins because it is applied last.
            if (_teleposX < (leftSector.transform.position.x + 200f))
                _teleposX = leftSector.transform.position.x + 200f;
        }

        GameObject rightSector = IgnoreGameObjectManger.Instance.GetFarRightCameraBlockBySector();
        if (rightSector == null)
            return;

        if ((rightSector.transform.position.x - 200f) < _teleposX)
            _teleposX = rightSector.transform.position.x - 200f;
    }

    private bool FindHero()
    {
        // A cached hero is reused without being checked again.
        if(m_hero != null)
        {
            return true;
        }

        if (CharacterManager.Instance == null)
        {
            return false;
        }

        m_hero = CharacterManager.Instance.CharacterList.Find(rhs => rhs.CompareTag("Hero"));
       
        return m_hero!=null;
    }

    void PlayEffect(Vector3 _effectPos)
    {
        // Coroutines cannot be started on an inactive object.
        if (!gameObject.activeInHierarchy)
            return;

        StartCoroutine(
        AssetManager.Instance.Down("Effects/" + m_teleEffectName, delegate(object u)
        {
            GameObject goEffect = MSObjectGenerator.Instance.GenerateEffect(m_teleEffectName);
            if (goEffect != null)
            {
                m_teleEffectTrans = goEffect.transform;
                m_teleEffectTrans.position = _effectPos;
                ParticleSystem pSystem = goEffect.GetComponentInChildren<ParticleSystem>();
                if(pSystem != null)
                {
                    // Calling Stop, Simulate(0) and Play in that order rewinds the particle
                    // system, so the effect plays from its start.
                    pSystem.Stop();
                    pSystem.Simulate(0f);
                    pSystem.Play();
                }

                StartCoroutine(DespawnEffectWithDelay());
                Resource.UnloadAsset("Effects/" + m_teleEffectName, false);
            }
        }, null));
    }

    IEnumerator DespawnEffectWithDelay()
    {
        yield return new WaitForSeconds(3f);

        if (!enabled)
            yield break;

        if (Application.isLoadingLevel)
        {
            yield break;
        }
        if (CharacterManager.Instance == null)
        {
            yield break;
        }
        if (m_teleEffectTrans == null)
            yield break;

        SpawnManager.DespawnEffect(m_teleEffectTrans);
        m_teleEffectTrans = null;
    }
}
