/*
 * Spawns FireCount spider minions at numbered waypoints and keeps them alive: Update watches each
 * spider's IsDead, and NewCreat generates a replacement at the same waypoint after RebirthTime.
 * Each spider gets this object as its SkillInterface and the pad's parent as the transform to
 * follow, so SkillSpiderObject reads TargetTrans here every frame. Each read of TargetTrans runs a
 * new search that prefers targets not yet handed out, which spreads the spiders over different
 * targets. OnDisable despawns every spider and empties the list.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System;

/// <summary>
/// Bookkeeping for one spider slot: index is its waypoint, and state is 1 while a spider is out and
/// 0 while a respawn is pending.
/// </summary>
public class PassiveSpiderData
{
    public int index = 0;
    public GameObject Spider;
    public SkillSpiderObject skillSpiderObject;
    public int state = 0;
}

public class Skill_PassiveSpiderPad : SkillInterface
{

    public Transform WayPointRoot;
    public float RebirthTime;
    
    private MSSkill m_skill;

    private Transform[] _wayPoints;
    private Transform _currentAttackMineTrans;
    private Transform _targetTrans;

    private List<PassiveSpiderData> _mines = new List<PassiveSpiderData>();

    /// <summary>
    /// Targets already handed out by GetSearchTargetTrans, compared by reference.
    /// </summary>
    protected List<IGSearchObject> _attackedTargets = new List<IGSearchObject>(7);

    public override Transform TargetTrans
    {
        get
        {
            GetSearchTargetTrans();
            return _targetTrans;
        }
    }

    public override Transform StartTrans
    {
        get
        {
            return _currentAttackMineTrans;
        }
    }
    public override Vector3 StartPosition
    {
        get
        {
            return _currentAttackMineTrans.position;
        }
    }

    /// <summary>
    /// Places each waypoint child by its name read as an integer, so a child named 2 goes to slot
    /// 2. A non-numeric name leaves its slot null, a number at or past the child count throws, and
    /// SetAppear needs slots 0 to FireCount-1 filled.
    /// </summary>
    void Awake()
    {
        int childCount = WayPointRoot.childCount;
        _wayPoints = new Transform[childCount];
        Array.Clear(_wayPoints, 0, childCount);
        for (int i = 0; i < childCount; ++i)
        {
            Transform child = WayPointRoot.GetChild(i);
            int index = 0;
            if (int.TryParse(child.name, out index))
            {
                _wayPoints[index] = child;
            }
        }

        //8-21 뿌리는 총알 생성/ 이펙트 문제있음 삭제
        GameObject bullet = MSObjectGenerator.Instance.GenerateBullet(BulletName);
        if (bullet.GetComponent<GObjectAutoDespawner>() && bullet.GetComponent<GObjectAutoDespawner>().IsDisableDespawn)
        {
            bullet.SetActive(false);
        }
        else
        {
            SpawnManager.Despawn(EPoolTypes.MSBullet, bullet.transform);
        }
    }

    void OnEnable()
    {
        
    }

    /// <summary>
    /// Despawns each live spider and forgets all slots, so no listed spider outlives the pad's
    /// disable.
    /// </summary>
    void OnDisable()
    {
        for (int i = 0; i < _mines.Count; i++)
        {
            if (_mines[i].Spider != null)
            {
                _mines[i].Spider.GetComponent<GObjectDespawner>().Despawn();
            }
        }

        _mines.Clear();
    }

    /// <summary>
    /// Clears the slot list without despawning, and spawns after the end of the current frame
    /// through WaitInit.
    /// </summary>
    protected override void OnSetInfo(MSSkill skill)
    {
        m_skill = skill;
        base.OnSetInfo(skill);

        _mines.Clear();

        StartCoroutine(WaitInit());
    }

    IEnumerator WaitInit()
    {
        yield return new WaitForEndOfFrame();
        SetAppear(_skill.Property.FireCount);
    }

    /// <summary>
    /// Spider i is placed at waypoint i and set up with this skill before setTargetData, whose
    /// follow offset is taken from that just-set position.
    /// </summary>
    void SetAppear(int count)
    {
        for (int i = 0; i < count; i++)
        {
            PassiveSpiderData spiderData = new PassiveSpiderData();

            GameObject gen = MSObjectGenerator.Instance.GenerateBullet(BulletName);
            gen.transform.localPosition = Vector3.zero;
            gen.transform.position = _wayPoints[i].position;
            gen.transform.localScale = Vector3.one;

            spiderData.index = i;
            spiderData.Spider = gen;
            spiderData.skillSpiderObject = gen.GetComponent<SkillSpiderObject>();
            spiderData.state = 1;

            spiderData.skillSpiderObject.OnSetInfo(this);
            spiderData.skillSpiderObject.setTargetData(transform.parent, false);

            _mines.Add(spiderData);
        }
    }

    /// <summary>
    /// NewCreat sets state to 0 before its first yield, so a dead spider starts only one respawn
    /// even though Update still sees it dead on later frames.
    /// </summary>
    void Update()
    {
        for (int i = 0; i < _mines.Count; ++i)
        {
            if(_mines[i] != null && _mines[i].skillSpiderObject != null)
            {
                if (_mines[i].skillSpiderObject.IsDead() && _mines[i].state != 0)
                {
                    StartCoroutine(NewCreat(_mines[i]));
                }
            }
        }
    }

    /// <summary>
    /// After RebirthTime, a newly generated object replaces Spider and skillSpiderObject in the
    /// same slot; the old object is not despawned here.
    /// </summary>
    IEnumerator NewCreat(PassiveSpiderData _spiderData)
	{
        _spiderData.state = 0;
		yield return new WaitForSeconds(RebirthTime);
        _spiderData.state = 1;
        _spiderData.Spider = MSObjectGenerator.Instance.GenerateBullet(BulletName);
        _spiderData.Spider.transform.localPosition = Vector3.zero;
        _spiderData.Spider.transform.position = _wayPoints[_spiderData.index].position;
        _spiderData.Spider.transform.localScale = Vector3.one;

        _spiderData.skillSpiderObject = _spiderData.Spider.GetComponent<SkillSpiderObject>();

        _spiderData.state = 1;

        _spiderData.skillSpiderObject.OnSetInfo(this);
        _spiderData.skillSpiderObject.setTargetData(transform.parent, false);
    }

    /// <summary>
    /// In PVP it gathers targets in the owner's facing direction up to 50000 units and keeps those
    /// within 200 units of height; otherwise it searches within 700 units. It returns the first
    /// target not in _attackedTargets and records it, or a random one once all have been given out.
    /// With targets A and B, reads return A, then B, then A or B at random; it returns null when
    /// there are no targets.
    /// </summary>
    private void GetSearchTargetTrans()
    {
        _targetTrans = null;

        List<IGSearchObject> targets = new List<IGSearchObject>();

        if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
        {
            List<IGSearchObject> _targets = _skill.SearchLeftRightTarget(_skill.State.Owner.CurDirection, 50000.0f);

            foreach (IGSearchObject searchObj in _targets)
            {
                if(Mathf.Abs(searchObj.SearchTransform.position.y - transform.position.y) <= 200)
                {
                    targets.Add(searchObj);
                }
            }
        }
        else
        {
            targets = _skill.SearchTarget(700);
        }
        
        foreach (IGSearchObject target in targets)
        {
            bool attacked = false;
            foreach (IGSearchObject attackedTarget in _attackedTargets)
            {
                if (object.ReferenceEquals(target, attackedTarget))
                {
                    attacked = true;
                    break;
                }
            }

            if (!attacked)
            {
                _targetTrans = target.SearchTransform;
                _attackedTargets.Add(target);
                break;
            }
        }

        if (_targetTrans == null && targets.Count > 0)
        {
            int random = UnityEngine.Random.Range(0, targets.Count);
            _targetTrans = targets[random].SearchTransform;
        }

        if (_targetTrans == null && targets.Count > 0)
        {
            _attackedTargets.Clear();
            _targetTrans = targets[0].SearchTransform;
        }
    }

}
