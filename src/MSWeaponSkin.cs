using UnityEngine;
using Spine.Unity;
using Spine;

/// <summary>
/// 유닛의 스킨에 보여지는 무기
/// </summary>
public class MSWeaponSkin : MSWeaponMain
{
    [SerializeField]
    string _firePointBoneName;  //미사일이 나갈 위치에 대한 본 이름
    Bone _bone; //미사일이 나갈 본

    GObjectAniDetail m_objectAniDetail;//서치타켓이 있을 때 사용할 애니 디테일

    /// <summary>
    /// Calls base.InitWeapon so the reload callback, auto-look and default effect from
    /// MSWeaponMain are set up for this variant too.
    /// </summary>
    protected override void InitWeapon()
    {
        base.InitWeapon();

        // Takes the first SkeletonAnimation found, inactive children included. The index throws if
        // the owner has none.
        SkeletonAnimation skel = _state.Owner.GetComponentsInChildren<SkeletonAnimation>(true)[0];
        _bone = skel.skeleton.FindBone(_firePointBoneName);
        m_objectAniDetail = GetComponent<GObjectAniDetail>();
    }


    public void Set(float defaultAngle)
    {
        // This direct cast throws if the detail is of another type.
        GObjectLookAtTargetDetail lookAt = (GObjectLookAtTargetDetail)m_objectAniDetail.Detail;
        lookAt.DefaultAngle = defaultAngle;

    }


    public override GameObject Fire()
    {
        return Fire(gameObject.transform.position, Quaternion.identity);
    }

    public override Vector3 GetStartPosition()
    {
        if (_bone != null)
        {
            //본의 위치를 리턴
            return gameObject.transform.TransformPoint(new Vector3(_bone.WorldX + 1.5f, _bone.WorldY, 0));
        }

        // Without a found bone, firing falls back to the base start position.
        return base.GetStartPosition();
    }

}
