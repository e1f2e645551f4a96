/*
 * Boss unit that ignores attribute changes until it has appeared and drives the AI of a set of
 * body-part enemies. StartBodyEnemyAttack and StopBodyEnemyAttack start or stop the AI of the
 * MonsterObject on each BodyEnemy entry. A shared running flag makes a repeated start or stop do
 * nothing. SetModelDirection flips the main skeleton in the opposite sense to the assistant: Left
 * leaves FlipX false and Right sets it true.
 */
using UnityEngine;
using System.Collections.Generic;

public class BossObject : MonsterObject
{
    private bool hasAppeared;
    private bool isAIRunning;
    private Vector3 appearPso;

    public Dictionary<int, GameObject> BodyEnemy = new Dictionary<int, GameObject>();

    public bool HasAppeared { get { return hasAppeared; } set { hasAppeared = value; } }
    public Vector3 AppearPso { get { return appearPso; } }

    public List<int> SkillRate = new List<int>();

    /// <summary>
    /// Only sets isRunning; the base class's Start is not called.
    /// </summary>
    protected override void Start()
    {
        isRunning = true;
    }

    /// <summary>
    /// Attribute changes made before the boss has appeared are dropped, not queued.
    /// </summary>
    public override void AddAttr(AttrID attrID, double value)
    {
        if (!hasAppeared)
        {
            return;
        }

        this.unitInfo.AddAttr(attrID, value);
    }


    public void Init(MonsterInfo monsterInfo)
    {
        base.Init(monsterInfo);

        if (Motion != null)
        {
            Motion.OnEnable();
        }


        // Centres the Center child on the boss once the base initialisation has run.
        Center.transform.localPosition =Vector3.zero; 
    }

    public override void SetModelDirection(MSDirection dir)
    {
        this.CurDirection = dir;

        if (CurDirection.HasValue(MSDirection.Left))
        {
            if (MainModel.skeleton != null)
            {
                MainModel.skeleton.FlipX = false;
            }
            else
            {

            }

        }
        else if (CurDirection.HasValue(MSDirection.Right))
        {
            if (MainModel.skeleton != null)
                MainModel.skeleton.FlipX = true;
        }
        else
        {
        }

    }

    public void StopBodyEnemyAttack()
    {
        // isAIRunning starts false, so a stop before any start returns at once.
        if (!isAIRunning)
        {
            return;
        }

        isAIRunning = false;

        foreach (var one in BodyEnemy)
        {
            // Entries whose game object has no MonsterObject are skipped.
            MonsterObject enemyObject = one.Value.GetComponent<MonsterObject>();

            if (enemyObject == null)
            {
                continue;
            }

            enemyObject.StopAI(false);
        }
    }

    public void StartBodyEnemyAttack()
    {
        if (isAIRunning)
        {
            return;
        }

        isAIRunning = true;

        foreach (var one in BodyEnemy)
        {
            MonsterObject enemyObject = one.Value.GetComponent<MonsterObject>();

            if (enemyObject == null)
            {
                continue;
            }

            enemyObject.StartAI();
        }
    }

    public void BossStart()
    {
    }
}
