using UnityEngine;
using System.Collections;

/// <summary>
/// Move In One Way Controller.
/// 한쪽 방향으로만 이동하는 컨트롤러
///  버프/디버프 오브젝트나 기능성 오브젝트의 센터포인트가 이동하는 경우 적용.
/// </summary>
public class MoveInOneWayController : MSControllerBase
{
	public MSDirection moveDirection = MSDirection.Left;
	
	// 1회 실행 플래그
	private bool m_isMoving = false;
	
	#region MonoBehaviours
	
	protected override void Awake ()
	{
		base.Awake ();
		
		if (Locomotion == null)
		{
			Locomotion = MSUtil.FindComponentInChildren_Parent<Locomotion>(gameObject);
		}
	}
	
	/// <summary>
	/// Each enable starts a new move that waits one frame end before reading MoveSpeed, so Owner
	/// data must be ready by then.
	/// </summary>
	protected override void OnEnable()
    {
		StartCoroutine(Move());
    }
	
	protected override void OnDisable()
	{
		// m_isMoving stays true after the move, so disabling always stops coroutines on this
		// component.
		if ( m_isMoving )
		{
			StopAllCoroutines();
			
			m_isMoving = false;
		}
	}
	
	#endregion
	
	private IEnumerator Move()
	{
		m_isMoving = true;
		
		yield return new WaitForEndOfFrame();
		
		Locomotion.moveSpeed = Owner.GameObjectData.MoveSpeed;
		Locomotion.Move( moveDirection );
		Owner.DoForceAction( StateType.Move );
	}
	
}
