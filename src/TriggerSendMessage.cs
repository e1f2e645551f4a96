/*
 * Sends funcName to Ob delayTime seconds after a collider with one of targetTags enters the
 * trigger, once unless loop is set. With no tags set and the default flag on, Hero and Slug are
 * used. A Slug-tagged collider also counts when Hero is listed and the hero's BoardSlug is
 * enabled.
 */
using UnityEngine;

public class TriggerSendMessage : MonoBehaviour {
    public GameObject Ob;
    public float delayTime;
    public string funcName;
    public bool loop;
    [SerializeField]
    private string[] targetTags;
    private bool _isHeroTagExist = false;
    [SerializeField]
    private bool setHeroTagByDefaultWhenNoTags = true;     // 기계식 열쇠 개방 트리거를 위해 else 처리하는 부분 추가.

    bool Once = true;

    void Start()
    {
        if (string.IsNullOrEmpty(funcName))
            funcName = "CloseDoorLeft";

        SetDefaultTargetTag();
        // CheckHeroTagExistence reads targetTags, so it runs after the defaults are filled in.
        CheckHeroTagExistence();
    }

    private void SetDefaultTargetTag()
    {
        if (false == setHeroTagByDefaultWhenNoTags)
            return;

        if (null != targetTags && 0 < targetTags.Length)
            return;

        targetTags = new string[2];
        targetTags[0] = "Hero";
        targetTags[1] = "Slug";
    }

    private void CheckHeroTagExistence()
    {
        _isHeroTagExist = false;

        for (int index = 0; index < targetTags.Length; ++index)
        {
            if ("Hero" != targetTags[index])
                continue;

            _isHeroTagExist = true;
            break;
        }
    }

    void OnTriggerEnter(Collider other)
    {
        if (IsTarget(other) == false)
            return;

        // When loop is off, Once is cleared on the first matching enter, so later enters schedule
        // nothing. When loop is on, every matching enter queues its own call.
        if (Once)
        {
            Invoke("DelayFunc", delayTime);
        }

        if (!loop)
            Once = false;
    }

    private bool IsTarget(Collider _hitCollider)
    {
        if (null == _hitCollider)
            return false;
        if (null == targetTags)
            return false;
        if (0 >= targetTags.Length)
            return false;

        for (int index = 0; index < targetTags.Length; ++index)
        {
            if (true == _hitCollider.CompareTag(targetTags[index]))
                return true;
        }

        // 특수 케이스를 간편하게 처리하기 위해 함수 분리.
        return CheckTargetWhenHeroInFloodAttackMode(_hitCollider);
    }

    /// <summary>
    /// Reached only for a collider whose tag is not in targetTags, so a Slug gets here only when
    /// Slug is not listed.
    /// </summary>
    private bool CheckTargetWhenHeroInFloodAttackMode(Collider _hitCollider)
    {
        if (false == _isHeroTagExist)
            return false;
        if (false == _hitCollider.CompareTag("Slug"))
            return false;

        MSGameObject masterObject = MSUtil.FindHero();
        if (null == masterObject)
            return false;

        BoardSlug hitSlug = masterObject.ComponentsObject.GetComponent<BoardSlug>();
        if (null == hitSlug)
            return false;

        return hitSlug.enabled;
    }

    void DelayFunc()
    {
        if (null != Ob)
            Ob.SendMessage(funcName);
    }
}
