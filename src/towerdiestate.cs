/*
 * Tower death builds on the enemy death state. It always plays "Die", spawns an optional effect
 * named in the inspector, and calls SetTowerAttackRate on the owner's TowerController. When the
 * animation completes it despawns weapons and pauses the controller. Unlike the base, it does not
 * despawn the tower or reset its state.
 */
using UnityEngine;

using Spine;
 
public class TowerDieState : EnemyDieState
{
    // 特效名字
    [SerializeField]
    protected string m_effectName = string.Empty;

    public override void BeginState()
    {
        base.BeginState();

        PlayDieEffect();

        // The owner's controller must be a TowerController, since the as-cast yields null
        // otherwise.
        TowerController controller = StateController.Owner.Controller as TowerController;
        controller.SetTowerAttackRate();
    }

    protected override void CreateAnimationName()
    {
        m_animationName = "Die";
    }

    protected override void OnComplete(object _sender, CompleteArgs _args)
    {
        if (_sender.ToString().Contains("Die"))
        {
			DespawnWeapons();

            // 播放完动画以后，塔应该保持塔倒掉以后的动画状态
            StateController.Owner.PauseController();
        }
    }

	protected override void PlayAnimation()
	{
		// Unlike the base, this does not stop locomotion or pause the controller.
		ChangeAnimation(0, m_animationName, false, false);

		if (GetComponent<MSEnemyData>())
		{
			SoundController._instance.Get(GetComponent<MSEnemyData>().Info.SkeletonAnimationPath, "Die", 0);
		}
	}

    private void PlayDieEffect()
    {
		// StartCoroutine cannot run on an inactive object, so nothing is loaded in that case.
		if (!gameObject.activeInHierarchy)
		{
			return;
		}


		if (!string.IsNullOrEmpty(m_effectName))
		{
			// Loads the effect asset, creates the effect at the owner's position, then unloads the
			// asset.
			StartCoroutine(AssetManager.Instance.Down("Effects/" + m_effectName, delegate(object u)
			{
				GameObject tmpObject;
				tmpObject = MSObjectGenerator.Instance.GenerateEffect(m_effectName);
				if (tmpObject != null)
				{
					tmpObject.transform.position = StateController.Owner.CachedTrans.position;
					Resource.UnloadAsset("Effects/" + m_effectName, false);
				}
			}, null));
		}

		// Requests the "Die" sound using the data on the owner's object, while PlayAnimation
		// requests the same sound using this object's data.
		if (StateController.Owner.gameObject.GetComponent<MSEnemyData>())
		{
            SoundController._instance.Get(StateController.Owner.gameObject.GetComponent<MSEnemyData>().Info.SkeletonAnimationPath, "Die", 0);
		}
    }
}
