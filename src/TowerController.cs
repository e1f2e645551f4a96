/*
 * Keeps a tower damage-blocked and idle until an "OnTowerOut" message or TowerShow. It then plays
 * the outAniName clip once, and that clip's Complete event lifts the damage block and starts
 * calling Fire on a repeating timer. The timer's period depends on how many living characters
 * carry the matching name.
 */
using UnityEngine;
using Spine;



public class TowerController : MSControllerBase
{
    private StateController m_stateController;
    /// <summary>
    /// Guards towerUp so the out sequence runs once. TowerShow's own broadcast then returns early
    /// here on the same tower.
    /// </summary>
    private bool ChangeState;
    private string outAniName;
    private float attackRate = 3f;

    //collider
    protected Collider[] m_colliders;

    protected override void Awake()
    {
        base.Awake();

        m_colliders = Owner.gameObject.GetComponentsInChildren<Collider>();

        m_stateController = Owner.GetComponent<StateController>();

        outAniName = "Frighten";

        setTowerAttack(true);

        for (int i = 0; i < Owner.ModelList.Count; i++)
        {
            Owner.ModelList[i].state.SetAnimation(0, "Idle",true);
        }
    }

    public void Fire()
    {
        Owner.DoForceAction(StateType.Attack);
    }



    private void OnComplete(object _sender, CompleteArgs _args)
    {
        // Ignores completions while disabled and completions of clips other than outAniName.
        if (!this.enabled)
            return;

        if (!_sender.ToString().Contains(outAniName))
            return;

        setTowerAttack(false);

        SetTowerAttackRate();
    }

    protected override void OnEnable()
    {
        GMessenger.AddListener("OnTowerOut", towerUp);
    }

    protected override void OnDisable()
    {
        GMessenger.RemoveListener("OnTowerOut", towerUp);

        // Stops the repeating Fire calls.
        CancelInvoke();
    }

    private void setTowerAttack(bool damageBlock)
    {

        Owner.GameObjectData.IsDamageBlock = damageBlock;
    }


    void towerUp()
    {
        if (ChangeState)
            return;

        ChangeState = true;

        Owner.DoForceAction(StateType.Ready);

        for (int i = 0; i < Owner.ModelList.Count; i++)
        {
            Owner.ModelList[i].state.SetAnimation(0, outAniName, false);
            Owner.ModelList[i].state.Complete += OnComplete;
        }
    }

    public void TowerShow()
    {
        towerUp();

        GMessenger.Broadcast("OnTowerOut");
    }

    public void SetTowerAttackRate()
    {
        int tCount = 0;
        for (int i = 0; i < CharacterManager.Instance.CharacterList.Count; i++)
        {
            MSGameObject msg = CharacterManager.Instance.CharacterList[i];
            if (msg.name.Contains("ShaMoPaoTai"))
                if(!msg.IsDead)
                tCount++;
        }

        // One match gives 2 seconds, two give 3, three give 5, and any other count, including
        // zero, gives 3.
        switch(tCount)
        {
            case 1:
                attackRate = 2f;
                break;

            case 2:
                attackRate = 3f;

                break;

            case 3:
                attackRate = 5f;
                break;

            default:
                attackRate = 3f;
                break;
        }


        // Cancels the previous schedule first, so only one repeating Fire runs. It fires
        // immediately, then every attackRate seconds.
        CancelInvoke();
        InvokeRepeating("Fire", 0f, attackRate);
    }
} // TowerController
