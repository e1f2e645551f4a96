/*
 * Base behaviour for Spine-driven NPCs. On enable it caches the locomotion and
 * character-controller components, moves the center marker to the middle of the controller
 * collider and records the names of all skeleton animations. The protected Ignore methods look up
 * scene objects by tag and switch physics collisions between those objects and the controller
 * collider. Subclasses such as NPC_Hanger call these methods, which depend on MSOnEnable having
 * filled _charController first.
 */
using UnityEngine;
using Spine;

public class MSNPC : MSSpineObject {

	public float life;
	public Transform center;
    public string[] animationList;

    public delegate void NpcBehaviorHandler(object sender,string behaviorName);

    public event NpcBehaviorHandler NpcBehavior;

    /// <summary>
    /// Raises NpcBehavior with this NPC as sender. Any exception is swallowed, including the one
    /// thrown when no handler is subscribed.
    /// </summary>
    public void ActivateAction(object sender, string behaviorName)
    {
        try
        {
            NpcBehavior(this, behaviorName);

        }
        catch
        {
        }
    }

	#region protected fields
	protected Locomotion _locomotion = null;
	protected CharacterController _charController = null;
	#endregion

	protected override void MSOnEnable ()
	{
		base.MSOnEnable ();

		_locomotion = GetComponent<Locomotion> ();
		_charController = GetComponent<CharacterController> ();

		// Uses the bounds of the controller collider, so center must already be assigned on the
		// object.
		center.position = _charController.collider.bounds.center;

        var animations = skeletonAnim.skeleton.data.animations;

        // Rebuilt on every enable, with one entry per animation in the skeleton data, in its
        // order.
        animationList = new string[animations.Count];

        for (int i = 0; i < animations.Count; i++)
        {
            animationList[i] = animations[i].name;
        }

        skeletonAnim.state.Complete += delegate(object sender, CompleteArgs e)
        {
            
        };

	} // end function MSOnEnable

    protected virtual void LookAtTarget(Vector3 targetPos)
    {
    }

	protected virtual void IgnoreFloor()
	{
		GameObject[] floorObjs = GameObject.FindGameObjectsWithTag("Floor");
		for(int i = 0; i < floorObjs.Length; i++)
		{
			// Floors whose collider center lies above the NPC's center are passed through, while
			// floors at or below it get collision back. This lets the NPC rise through higher
			// platforms and still land on lower ones. Either change is made only when both
			// colliders are enabled.
			if(floorObjs[i].collider.bounds.center.y > center.position.y)
			{
				if(_charController.collider.enabled && floorObjs[i].collider.enabled)
					Physics.IgnoreCollision (_charController.collider, floorObjs[i].collider,true);
			}
			else
			{
				if(_charController.collider.enabled && floorObjs[i].collider.enabled)
					Physics.IgnoreCollision (_charController.collider, floorObjs[i].collider,false);
			}
		}
	}
	protected virtual void IgnoreTriggerBlock()
	{
		GameObject[] floorObjs = GameObject.FindGameObjectsWithTag("Trigger");
		for(int i = 0; i < floorObjs.Length; i++)
		{
			if(floorObjs[i].collider.enabled && _charController.collider.enabled)
			{
                Physics.IgnoreCollision(_charController.collider, floorObjs[i].collider, true);
			}          
		}
	}
	
	protected void IgnoreObject()
	{
		GameObject[] ignoreObjs = GameObject.FindGameObjectsWithTag("Ignore");
		for(int i = 0; i < ignoreObjs.Length; i++)
		{
			// Unlike the other Ignore methods, this one makes no enabled check.
			Physics.IgnoreCollision (_charController.collider, ignoreObjs[i].collider);
		}
	}

	protected void IgnoreEnemy()
	{
		GameObject[] ignoreObjs = GameObject.FindGameObjectsWithTag("Enemy");
		for(int i = 0; i < ignoreObjs.Length; i++)
		{
			// Skips the pair when the tagged object is this NPC itself, by comparing against this
			// object's own collider.
			if(collider != ignoreObjs[i].collider && _charController.collider.enabled && ignoreObjs[i].collider.enabled)
				Physics.IgnoreCollision (_charController.collider, ignoreObjs[i].collider, true);
		}
	}

	protected void IgnoreNPC()
	{
		GameObject[] ignoreObjs = GameObject.FindGameObjectsWithTag("NPC");
		for(int i = 0; i < ignoreObjs.Length; i++)
		{
			if(collider != ignoreObjs[i].collider && _charController.collider.enabled && ignoreObjs[i].collider.enabled)
				Physics.IgnoreCollision (_charController.collider, ignoreObjs[i].collider, true);
		}
	}

	protected void IgnorePlayer()
	{
		if(collider.enabled)
		{
			GameObject[] ignoreObjs = GameObject.FindGameObjectsWithTag("Player");
			for(int i = 0; i < ignoreObjs.Length; i++)
			{
				if(collider != ignoreObjs[i].collider)
					Physics.IgnoreCollision (_charController.collider, ignoreObjs[i].collider, true);
			}
		}
	}
}
