/*
 * Keeps a flying owner at a fixed height above the terrain below it. At data load, Init reads the
 * height from an IFlyHeight in the parents. The FlyHeight setter then turns the component,
 * gravity, shadow tracking and floor-collision ignoring on or off. Each frame, Update casts a ray
 * down and eases the owner toward the hit point plus FlyHeight. When the interface asks for it,
 * the owner is also reparented to the surface it hit.
 */
using UnityEngine;

/// <summary>
/// 몬스터 및 보스가 일정한 높이에서 날도록 제어한다.
/// </summary>
public class UpdateFlyHeight : MSComponent
{
	private float m_flyHeight = 0f;
	public float FlyHeight
	{
		get
		{
			return m_flyHeight;
		}
		private set
		{
			m_flyHeight = value;
			// A height of zero or less disables Update and restores gravity. A positive height
			// disables gravity and enables this component.
			if(IsCanFly() == false)
			{
				enabled = false;
				DisableUpdateShodowPosition();
				ApplyGravity(true);
			}
			else
			{
				EnableUpdateShodowPosition();
				
				if(IgnoreGameObjectManger.Instance != null)
				{
					IgnoreGameObjectManger.Instance.Reset();
					IgnoreGameObjectManger.Instance.IgnoreFloorCollisions(Owner);
				}
				
				ApplyGravity(false);
				enabled = true;
			}
		}
	}

	private bool m_updateParent = false;
	private LayerMask m_rayGroundMask = 0;

	private void Broadcast_InitializeAfterDataLoad()
	{
		Init();
	}

	private void Init()
	{
		IFlyHeight intf = GComponentUtil.GetInterfaceInParent<IFlyHeight>(transform);
		// With no interface, the height is 0, so the component disables itself and the ray mask is
		// not needed.
		if (intf == null)
		{
			FlyHeight = 0f;
			m_updateParent = false;
			return;
		}

		FlyHeight = intf.Height;
		m_updateParent = intf.UpdateParent;

		// A one-bit mask for the DetectRayGround layer, used by the downward raycast.
		m_rayGroundMask = 1 << LayerMask.NameToLayer("DetectRayGround");
	}

	/// <summary>
	/// 날을 수 있는지 확인한다.
	/// </summary>
	/// <returns></returns>
	private bool IsCanFly()
	{
		return 0f < FlyHeight;
	}

	/// <summary>
	/// 하늘에 뜬 슬러그는 fall 상태일 때 계속 떨어진다.
	/// </summary>
	/// <param name="_enable"></param>
	private void ApplyGravity(bool _enable)
	{
		Locomotion locomotion = Owner.GetComponentInChildren<Locomotion>();
		if(locomotion == null)
		{
			return;
		}

		locomotion.EnableGravity(_enable);
	}

	/// <summary>
	/// 하늘을 날 경우 또는 특정한 상황에서 그림자가 지형과 자연스럽게 겹쳐진 것 처럼 설정한다.
	/// </summary>
	private void EnableUpdateShodowPosition()
	{
		HideShadowInAir hideShadowInAir = Owner.ComponentsObject.GetComponent<HideShadowInAir>();
		if(hideShadowInAir == null)
		{
			return;
		}

		hideShadowInAir.UpdateShadowPosOnCollision = true;
		hideShadowInAir.FlyHeight = FlyHeight;
	}

	/// <summary>
	/// 특정한 상황에서 그림자가 지형과 자연스럽게 겹쳐진 것 처럼 설정한다.
	/// </summary>
	private void DisableUpdateShodowPosition()
	{
		HideShadowInAir hideShadowInAir = Owner.ComponentsObject.GetComponent<HideShadowInAir>();
		if(hideShadowInAir == null)
		{
			return;
		}

		hideShadowInAir.UpdateShadowPosOnCollision = false;
		hideShadowInAir.FlyHeight = 0f;
	}

	private void Update()
	{
		if(IsCanFly() == false)
		{
			return;
		}

		CalculateFlySlugHeight();
	}

	private void CalculateFlySlugHeight()
	{
		// The ray starts 10 units above Center and reaches 1000 units down, so it finds ground
		// even when Center is slightly below the surface.
		Vector3 tmpPos = Owner.Center.position;
		tmpPos.y += 10;

		Ray ray = new Ray(tmpPos, Vector3.down);
		RaycastHit hit;
		if(Physics.Raycast(ray.origin, ray.direction, out hit, 1000f, m_rayGroundMask) == false)
		{
			return;
		}

		if(hit.collider.CompareTag("BreakableFloor") || hit.collider.CompareTag("Ground"))
		{
			Vector3 endPos = new Vector3(Owner.CachedTrans.position.x, hit.point.y + FlyHeight, Owner.CachedTrans.position.z);
			Vector3 subPos = endPos - Owner.CachedTrans.position;
			// The step grows with squared distance, capped at 2. For example, 0.5 units away gives
			// t = deltaTime × 0.25, while 3 units away gives 9, clamped to t = deltaTime × 2.
			Owner.CachedTrans.position = Vector3.Lerp(Owner.CachedTrans.position, endPos, Time.deltaTime * Mathf.Clamp(subPos.sqrMagnitude, 0, 2));
		}
		else if(hit.collider.CompareTag("Lift"))
		{
			// On a lift the height snaps to the new value instead of easing, so it follows the
			// lift exactly.
			Owner.CachedTrans.position = new Vector3(Owner.CachedTrans.position.x, hit.point.y + FlyHeight, Owner.CachedTrans.position.z);
		}

		if(m_updateParent == false)
		{
			return;
		}

		if(hit.collider.CompareTag("BreakableFloor"))
		{
			// 부서지는 지형
			return;
		}

		// Parenting to the hit surface makes the owner move with it. Breakable floors are skipped.
		if(Owner.CachedTrans.parent != hit.transform)
		{
			Owner.CachedTrans.parent = hit.transform;
		}
	}
}
