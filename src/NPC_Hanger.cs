/*
 * NPC whose TriggerE plays the Opening animation once on both its back and front skeletons. On
 * each update it stops colliding with enemies, other NPCs, players, trigger blocks and the floors
 * above it.
 */
using UnityEngine;
using Spine;

public class NPC_Hanger : MSNPC
{
	private MSPlayer _player;
	private bool _isFree;
	
	private bool firstAni = true;
	public SkeletonAnimation skeletonAnimFront;
	private Vector3 _movePosition;
	private bool _isMoving;

	protected override void MSOnEnable()
	{
		base.MSOnEnable();

		_isFree = false;

		_isMoving = false;
		// register skeletal animation callback.
		skeletonAnim.state.Complete += delegate(object sender, CompleteArgs e)
		{
			switch(sender.ToString())
			{
				case "Opening":
				{
					break;
				}
			}

		};

	} // end function MSOnEnable


    protected override void MSUpdate ()
    {
        base.MSUpdate ();

        IgnoreEnemy();
        IgnoreFloor();
        IgnoreNPC();
        IgnorePlayer();
        IgnoreTriggerBlock();
    }

    public void TriggerE()
    {
        // Both skeletons use track 0 and are started in the same call, so the two layers begin
        // together.
        skeletonAnim.state.SetAnimation(0, "Opening", false);
        skeletonAnimFront.state.SetAnimation(0, "Opening", false);


    }

}
