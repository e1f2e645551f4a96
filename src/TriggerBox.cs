/*
 * Tracks which of the configured tags are inside a trigger volume and relays enter and exit to
 * other objects through SendMessage. A matching enter marks that tag's slot, sends every non-empty
 * triggerEnter message, may start a delayed effect and calls TriggerDamage. The exit messages go
 * out only when no slot is still marked. With DelayDestory, an object that nothing entered since
 * enabling plays its effect and deactivates itself, and Update periodically drops a slug that has
 * left the scene or been replaced.
 */
using System;
using UnityEngine;
using System.Collections;


[System.Serializable]
public class TriggerObject
{
    public GameObject TriggerSendOb;
    public string triggerEnter;
    public string triggerStay;
    public string triggerExit;
}
public class TriggerBox : MonoBehaviour
{
    public Tags[] tagNames;
    public bool[] EnterCol;
    public Transform[] EnterObjects;
    public TriggerObject[] TriggerSendOb;
    public Transform EffectPos;
    public string EffectName;
    public float DealyTime;
    public int Damege;
    public OnDamage TriggerDamage;
    private int SpashDir;
    public float SplashDis;
    public float SplashTime;
    public bool DelayDestory;
    public float DelayDestoryTime;
    public float ActiveTime;
    /// <summary>
    /// Set by any matching enter and cleared on enable; Destory does nothing once it is set.
    /// </summary>
    private bool _Ones;
    public bool SendObAction;
    protected float currentTime;
    protected float m_lastTime;
    public bool ThrowNotContainTag = false;

    #region 파괴 및 이펙트

    public delegate void OnDamage();

    public void OnEnable()
    {
        _Ones = false;

        // Destory is scheduled once per enable, and the slot arrays are rebuilt to the length of
        // tagNames, so entries left from an earlier activation are lost.
        if (DelayDestory)
            Invoke("Destory", DelayDestoryTime);

        EnterCol = new bool[tagNames.Length];
        EnterObjects = new Transform[tagNames.Length];
    }

    public void Destory()
    {
        if (_Ones)
            return;

        if (EffectName != string.Empty)
        {
            EffectManager.GetInstance.CreateEffect(EffectName, transform.position, DealyTime);
        }

        // The effect is created at once, with DealyTime passed to the effect manager, and the
        // object is switched off ActiveTime seconds later.
        Invoke("ActiveDelayTime", ActiveTime);
    }

    public void ActiveDelayTime()
    {
        gameObject.SetActive(false);
    }

    #endregion

    #region 충돌

    protected virtual void Update()
    {
        // currentTime is brought up to Time.time at each check and then grows by frame time, so
        // the check runs about once every three seconds.
        currentTime += Time.deltaTime;

        if (currentTime - m_lastTime > 3f)
        {
            m_lastTime = Time.time;
            currentTime = m_lastTime;

            // Index 1 is read as the slug slot, so the check runs only when tagNames has at least
            // two entries in that order.
            if (EnterCol.Length > 1 && EnterCol[1])
            {
                GameObject[] slug =
                    GameObject.FindGameObjectsWithTag("Slug");

                if (slug.Length <= 0)
                {
                    EnterCol[1] = false;
                    if (TriggerSendOb != null && EnterObjects[1] != null)
                    {
                        TriggerSendOb[0].TriggerSendOb.
                            SendMessage(TriggerSendOb[0].triggerExit);
                    }
                    EnterObjects[1] = null;
                }

                // With slugs present, the first one found is compared by name with the stored one.
                // A different name counts as the tracked slug having left, and only
                // TriggerSendOb[0] receives the exit message.
                if (EnterObjects[1] != null && slug[0].name != EnterObjects[1].name)
                {
                    EnterCol[1] = false;
                    if (TriggerSendOb != null && EnterObjects[1] != null)
                    {
                        TriggerSendOb[0].TriggerSendOb.
                            SendMessage(TriggerSendOb[0].triggerExit);
                    }
                    EnterObjects[1] = null;
                }
            }
        }

    }

    void OnTriggerEnter(Collider other)
    {
        string targetTag = other.tag;

        if (IsThrowTag(targetTag))
            return;

            for (int i = 0; i < tagNames.Length; i++)
            {
                if (targetTag == tagNames[i].ToString())
                {
                    _Ones = true;
                    EnterCol[i] = true;
                    EnterObjects[i] = other.transform;

                    if (TriggerSendOb.Length > 0)
                    {
                        foreach (var VARIABLE in TriggerSendOb)
                        {
                            if (VARIABLE.triggerEnter != string.Empty)
                            {
                                VARIABLE.TriggerSendOb.SendMessage(VARIABLE.triggerEnter);
                            }
                        }

                    }

                    if (EffectName != string.Empty)
                    {
                        // The coroutine is started by its name, so this string has to match
                        // delayExplostion.
                        StartCoroutine("delayExplostion", DealyTime);
                    }

                    // TriggerDamage is invoked only with DelayDestory, and it has to be assigned
                    // by then.
                    if (DelayDestory)
                        TriggerDamage();
                }
            }
    }


    /// <summary>
    /// Returns -1 when the target is level with or to the left of this object on x, and 1 when it
    /// is to the right. At x 5 against a target at 3 it returns -1.
    /// </summary>
    int DirTarget(Transform taget)
    {
        if (transform.position.x - taget.position.x >= 0)
        {
            return -1;
        }
        else
        {
            return 1;
        }
    }

    IEnumerator delayExplostion(float t)
    {
        yield return new WaitForSeconds(t);

        EffectManager.GetInstance.CreateEffect(EffectName, EffectPos.position, 0);

        if (SendObAction)
            gameObject.SetActive(false);
    }

    void OnTriggerExit(Collider other)
    {
        string targetTag = other.tag;

        if (IsThrowTag(targetTag))
            return;

            for (int i = 0; i < tagNames.Length; i++)
            {
                if (targetTag == tagNames[i].ToString())
                {
                    EnterCol[i] = false;
                    EnterObjects[i] = null;
                }
            }


        // The exit message goes out only once every tag slot is clear, so with Hero and Slug both
        // inside, the Hero leaving sends nothing.
        foreach (var col in EnterCol)
        {
            if (col)
                return;
        }

        if (TriggerSendOb.Length > 0)
        {
            foreach (var VARIABLE in TriggerSendOb)
            {
                if (VARIABLE.triggerExit != string.Empty)
                {
                    VARIABLE.TriggerSendOb.SendMessage(VARIABLE.triggerExit);
                }
            }

        }
    }

    #endregion

    /// <summary>
    /// 태그 목록에 없는 태그인지 확인합니다.
    /// </summary>
    private bool IsThrowTag(string name)
    {
        // Returns true for a tag found in none of tagNames, which makes both trigger handlers
        // ignore the collider.
        bool notContainTag = true;

        for (int i = 0; i < tagNames.Length; i++)
        {
            if (name == tagNames[i].ToString())
            {
                notContainTag = false;
                break;
            }
        }

        return notContainTag;
    }
}
