/*
 * Fires from a named Spine bone instead of the weapon position. After base setup it sets the
 * look-at default rotation to -140 degrees when the fire point name contains Left, or to -40 when
 * it contains Right.
 */
using UnityEngine;

using Spine;

public class MSWeaponAutoSkin : MSWeaponAuto {
	
	[SerializeField] string _firePointBoneName;
	private	Bone _bone;
	
	protected	override	void	InitWeapon()
	{
		base.InitWeapon();

		SkeletonAnimation skeleton = GetComponentInChildren<SkeletonAnimation> ();
		// Needs a SkeletonAnimation in the children. If the bone is missing, Fire returns null.
		_bone = skeleton.skeleton.FindBone(_firePointBoneName);
		
		if(!string.IsNullOrEmpty(Property.FirePointName) && (Property.FirePointName).Contains("Left")){
			this.Set(-140f);
		}
		else if(!string.IsNullOrEmpty(Property.FirePointName) && (Property.FirePointName).Contains("Right")){
			this.Set(-40f);
		}
	}
	
	public	void	Set( float defaultAngle )
	{
		GObjectLookAtTargetDetail _default = GetComponent<GObjectLookAtTargetDetail >();
			
		if ( null != _default )
		{
			_default.DefaultRotationLeft = defaultAngle;
			_default.DefaultRotationRigth = defaultAngle;
			
			_default.SetDefaultRotation();
		}		
	}

	public	override	GameObject	Fire()
	{
		if ( null == _bone) return null;
		_fireCount++;
		_startPosition.x = _bone.worldX;
		_startPosition.y = _bone.worldY;
		_startPosition.z = 0;
		// Bone world coordinates are treated as local to this weapon and turned into world space.
		// The z value then takes the depth from UpdateWeaponPosition.
		_startPosition = this._cachedTrans.TransformPoint(_startPosition);
		_startPosition.z = _weaponPosition.z;
		// Calls the position overload, which skips MSWeaponAuto.Fire, so the shot count is raised
		// above instead.
		GameObject lv_bullet = Fire(_startPosition);
		ShowDefaultEffect(lv_bullet);
		
		return lv_bullet;
	}
	
}
