/*
 * Plays an animation like Play, but for an ItemObject unit the wait time comes from that item's
 * WarningEndTime instead of the inspector value.
 */
using UnityEngine;
using BehaviorDesigner;
using BehaviorDesigner.Runtime;
using BehaviorDesigner.Runtime.Tasks;

namespace BehaviorDesigner.Runtime.Tasks
{
    [TaskCategory("Animation")]
    [TaskDescription("Wait a specified amount of time. The task will return running until the task is done waiting. It will return success after the wait time has elapsed.")]
	[HelpURL("http://www.opsive.com/assets/BehaviorDesigner/documentation.php?id=22")]
	public class ItemPlaySpecial : Play
	{
		private ItemObject itemObject;
		
		public override void Init ()
		{
			base.Init();
			
			// If the cast fails, the inherited waitTime stays, and OnStart passes that value to
			// SetStartTime.
			itemObject = unit as ItemObject;
			if(itemObject)
			{
				waitTime = itemObject.WarningEndTime();
			}
		}		
		public override void OnStart ()
		{	
			base.OnStart();
		}
	}
}
