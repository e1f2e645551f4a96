/*
 * While enabled, listens for ShowBossWarning and places a Boss_warning effect where a ray from the
 * given start along the given direction hits Ground.
 */
using UnityEngine;

public class ComponentBossWarning : MonoBehaviour {

	void Start () {
	
	}

	void OnEnable()
	{
		GMessenger<Vector3,Vector3>.AddListener("ShowBossWarning", addBossWarningPreab);
	}
	
	void OnDisable()
	{
		GMessenger<Vector3,Vector3>.RemoveListener("ShowBossWarning", addBossWarningPreab);
	}
	
	void addBossWarningPreab(Vector3 startPos,Vector3 direction){
		// StartCoroutine cannot run on an inactive object, so messages arriving then are ignored.
		if (!gameObject.activeInHierarchy)
			return;
		StartCoroutine(AssetManager.Instance.Down("Effects/Boss_warning", (u) =>
		                                          {
			Ray ray = new Ray(startPos, direction);
			RaycastHit hitInfo;
			// The ray reaches at most 1500 units and only tests the DetectRayGround layer. The
			// effect keeps the start z, and the asset is unloaded whether or not anything was hit.
			if (Physics.Raycast (ray.origin, ray.direction, out hitInfo, 1500f, 1 << LayerMask.NameToLayer ("DetectRayGround")) && hitInfo.collider.CompareTag ("Ground")) {
				GameObject warning = MSObjectGenerator.Instance.GenerateEffect("Boss_warning");
				if (warning != null) {
					var warningPos = new Vector3(hitInfo.point.x, hitInfo.point.y, startPos.z);
					warning.transform.position = warningPos;
				}
				
			}
			Resource.UnloadAsset("Effects/Boss_warning");
			return;
		}, null));
		
	}
}
