/*
 * Keeps a slug flying at the height given by its MSSlugData.Info.Height. OnEnable caches the data,
 * turns on shadow tracking for flying slugs, and waits for the owner's data load before ignoring
 * floor collisions. Each frame, a downward raycast eases the slug to the hit point plus the
 * height, snaps it on lifts, and reparents it to any hit surface except breakable floors.
 */
using System.Collections;
using UnityEngine;

public class UpdateFlySlugHeight : MSComponent
{
	private MSSlugData m_slugData = null;
	private LayerMask m_rayGroundMask = 0;

	#region MonoBehaviours Methods

	protected override void OnEnable()
	{
		m_rayGroundMask = 1 << LayerMask.NameToLayer("DetectRayGround");

		// The data is looked up once and kept across later enables.
		if(m_slugData == null)
		{
			m_slugData = MSUtil.FindComponentInChildren_Parent<MSSlugData>(gameObject);
		}

		if(IsFlySlug())
		{
			EnableUpdateShodowPosition();
		}

		StartCoroutine(InitializeAfterDataLoad());
	}

	/// <summary>
	/// 하늘을 날 때 자연스럽게 그림자가 지형과 겹쳐진 것 처럼 설정한다.
	/// </summary>
	private void EnableUpdateShodowPosition()
	{
		HideShadowInAir hideShadowInAir = Owner.ComponentsObject.GetComponent<HideShadowInAir>();
		if(hideShadowInAir != null)
		{
			hideShadowInAir.UpdateShadowPosOnCollision = true;
		}
	}

	private IEnumerator InitializeAfterDataLoad()
	{
		// Polls every frame until the owner reports that its data has loaded, so that IsFlySlug
		// reads loaded values.
		while(Owner.IsInitializeAfterLoadData == false)
		{
			yield return null;
		}

		if(IsFlySlug() == false)
		{
			yield break;
		}

		if(IgnoreGameObjectManger.Instance != null)
		{
			IgnoreGameObjectManger.Instance.IgnoreFloorCollisions(Owner);
		}
	}

	#endregion

	private bool IsFlySlug()
	{
		// Only a positive Info.Height counts as flying. Zero or below leaves the slug on gravity.
		return m_slugData.Info.Height > 0;
	}

	private void Update()
	{
		// Update runs even for grounded slugs, but CalculateFlySlugHeight returns at once for
		// them.
		CalculateFlySlugHeight();
	}

	private void CalculateFlySlugHeight()
	{
		if(IsFlySlug() == false)
		{
			return;
		}

		Vector3 tmpPos = Owner.Center.position;
		tmpPos.y += 10;

		Ray ray = new Ray(tmpPos, Vector3.down);
		RaycastHit hit;
		if(Physics.Raycast(ray.origin, ray.direction, out hit, 1000f, m_rayGroundMask) == false)
		{
			return;
		}

		if(hit.collider.CompareTag("Ground") || hit.collider.CompareTag("BreakableFloor"))
		{
			Vector3 endPos = new Vector3(Owner.CachedTrans.position.x, hit.point.y + m_slugData.Info.Height, Owner.CachedTrans.position.z);
			Vector3 subPos = endPos -  Owner.CachedTrans.position;
			// Same easing as the generic version. For example, a gap of 1 unit gives t = deltaTime
			// × 1.
			Owner.CachedTrans.position = Vector3.Lerp(Owner.CachedTrans.position, endPos, Time.deltaTime * Mathf.Clamp(subPos.sqrMagnitude, 0, 2));
		}
		else if(hit.collider.CompareTag("Lift"))
		{
			// 리프트가 이동할 때 슬러그도 현재 위치에서 같이 Y축값이 변경되도록 한다.
			Owner.CachedTrans.position = new Vector3(Owner.CachedTrans.position.x, hit.point.y + m_slugData.Info.Height, Owner.CachedTrans.position.z);
		}

		if(hit.collider.CompareTag("BreakableFloor"))
		{
			// 부서지는 지형
			return;
		}

		// Unlike UpdateFlyHeight, this reparents every time except on breakable floors, with no
		// opt-in flag.
		if(Owner.CachedTrans.parent != hit.transform)
		{
			Owner.CachedTrans.parent = hit.transform;
		}
	}
}
