/*
 * Die state for items. It plays the one-shot "Item_Die" animation with the owner's controller
 * paused. When Spine reports that animation complete, it restores the default state, resumes the
 * controller and despawns the owner to the "MSGameObject" pool. The Complete handler is attached
 * only between BeginState and EndState, and it is removed before being added so it is never
 * registered twice. PlayDieEffect places a coin effect by converting the owner's position through
 * two cameras.
 */
using UnityEngine;
using Spine;

/// <summary>
/// 아이템 die상태 클래스
/// </summary>
public class ItemDieState : DieState
{
    private Camera gameCamera;
    private MSItemData m_itemData;
    
    protected override void Awake()
    {
        base.Awake();

        GameObject obj = GameObject.Find("GameCamera");
        if (obj != null)
        {
            gameCamera = obj.camera;
        }

        m_itemData = MSUtil.FindComponentInChildren_Parent<MSItemData>(gameObject);
    }

    protected override void CreateAnimationName()
    {
        m_animationName = "Item_Die";
    }

    protected override void OnComplete(object _sender, CompleteArgs _args)
    {
        if (!enabled)
        {
            return;
        }

        // die 애니메이션 완료 처리
        if (m_animationName == null)
        {
            return;
        }
        // Complete is raised for any animation finishing on the skeleton, so the sender's name is
        // matched against the die animation to keep other animations from despawning the item.
        if (!_sender.ToString().Contains(m_animationName))
        {
            return;
        }

        EnableDefaultState();

        // Undoes the pause set in PlayAnimation before the object goes back to the pool.
        StateController.Owner.ResumeController(null);

        SpawnManager.Despawn("MSGameObject", StateController.Owner.CachedTrans, true);
    }

    public override void BeginState()
    {
        m_skeletonAnim.state.Complete -= OnComplete;
        m_skeletonAnim.state.Complete += OnComplete;

        base.BeginState();
    }

    public override void EndState()
    {
        m_skeletonAnim.state.Complete -= OnComplete;
    }


    protected override void PlayAnimation()
    {
        StateController.Owner.PauseController(null);
        ChangeAnimation(0, m_animationName, false, false);
    }

    private void PlayDieEffect()
    {
        if (m_itemData == null || !m_itemData.IsDide)
        {
            return;
        }

        if (gameCamera == null)
        {
            GameObject obj = GameObject.Find("GameCamera");
            gameCamera = obj.camera;
        }

        if (gameCamera == null)
        {
            return;
        }

        if (!gameObject.activeInHierarchy)
        {
            return;
        }

        StartCoroutine(AssetManager.Instance.Down("Effects/G_CoinTest", (object u) =>
        {
            GameObject go = MSObjectGenerator.Instance.GenerateEffect("G_CoinTest");
            if (go == null)
            {
                return;
            }

            // The owner's screen position under the main camera is mapped back into GameCamera's
            // world with z forced to 0, so the coin appears where the item is seen on screen even
            // though the two cameras differ.
            Vector3 spos = Camera.main.WorldToScreenPoint(StateController.Owner.CachedTrans.position);
            Vector3 dpos = gameCamera.ScreenToWorldPoint(spos);
            dpos.z = 0;

            go.transform.position = dpos;

            Resource.UnloadAsset("Effects/G_CoinTest");
        }));
    }
}
