/*
 * Damaged state for breakable objects. It picks a damage animation and, each time the chosen
 * animation changes, swaps the object's colliders and spawns a damage effect at the skeleton's
 * Eff_Point1 bone. Effect names and collider ids come from the object data as '|'-separated lists
 * read in InitializeAfterLoadData and used in order through effectIndex. The name is built as
 * StateType_Direction_. When no animation has exactly that name, one containing it and ending in a
 * two-digit HP percentage is used.
 */
using UnityEngine;
using Spine;

/// <summary>
/// Object 맞았을 때에 처리하는 상태 클래스
/// </summary>
public class ObjectDamagedState : DamagedState
{
    private const string c_Effect_Point1 = "Eff_Point1";
    private MSObjectData m_msObjectData;
    private Bone m_effectPoint1;
    GameObject lastEffect;
    /// <summary>
    /// The last threshold animation chosen. Only a change of it triggers the next collider swap and
    /// effect.
    /// </summary>
    string lastAni = string.Empty;
    string[] effectName;
    string[] changeId;
    /// <summary>
    /// Position in effectName and changeId, advanced by one each time lastAni changes.
    /// </summary>
    int effectIndex;
    public override void InitializeAfterLoadData()
    {
        base.InitializeAfterLoadData();

        m_msObjectData = MSUtil.FindComponentInChildren_Parent<MSObjectData>(gameObject);

        if (m_skeletonAnim.skeleton != null)
        {
            m_effectPoint1 = m_skeletonAnim.skeleton.FindBone(c_Effect_Point1);
        }
        else
        {
        }

        // There are five fixed slots when no '|' is present. With '|', Split replaces the array
        // with one slot per field, so "A|B|" gives A, B and an empty string.
        effectName = new string[5];
        changeId = new string[5];

        if (m_msObjectData.Info.DamagedEffect.Contains("|"))
        {
            effectName = m_msObjectData.Info.DamagedEffect.Split('|');
        }
        else
        {
            effectName[0] = m_msObjectData.Info.DamagedEffect;
        }


        if (m_msObjectData.Info.ChangeCollider.Contains("|"))
        {
            changeId = m_msObjectData.Info.ChangeCollider.Split('|');
        }
        else
        {
            changeId[0] = m_msObjectData.Info.ChangeCollider;
        }
    }

    protected override void CreateAnimationName()
    {
        System.Text.StringBuilder animationName = new System.Text.StringBuilder(30);

        animationName.Append(StateType.ToString());
        animationName.Append("_");

        animationName.Append(ConvertDirectionToString());
        animationName.Append("_");

        Spine.Animation ani = m_skeletonAnim.state.Data.SkeletonData.FindAnimation(animationName.ToString());
        if (ani != null)
        {
            AnimationName = animationName.ToString();
        }
        else
        {
            for (int i = 0; i < m_skeletonAnim.state.Data.SkeletonData.Animations.Count; i++)
            {
                string aniName = m_skeletonAnim.state.Data.SkeletonData.Animations[i].Name;

                if (aniName.Contains(animationName.ToString()))
                {
                    // The last two characters are the percentage. A name ending in 50 with MaxHP
                    // 200 gives 200*50/100 = 100, so it is chosen while HP is below 100. Names are
                    // scanned in skeleton order and the first one whose threshold is met wins.
                    int num = int.Parse(aniName.Substring(aniName.Length - 2));

                    if (StateController.Owner.GameObjectData.HP < ((StateController.Owner.GameObjectData.MaxHP * num) / 100))
                    {
                        AnimationName = aniName;
                        if (lastAni != aniName)
                        {
                            lastAni = aniName;
                            ChangeCollider(effectIndex < changeId.Length ? changeId[effectIndex] : null);
                            PlayDamagedEffect(effectIndex < effectName.Length ? effectName[effectIndex] : null);
                            effectIndex += 1;
                        }
                        return;
                    }
                }
            }
            // No threshold is met, so the name is cleared and PlayAnimation plays nothing.
            AnimationName = null;
        }
    }

    public override void BeginState()
    {
        base.BeginState();

        PlayAnimation();
    }

    public override void EndState()
    {
    }

    private void ChangeCollider(string _id) {

        if (_id == null)
        {
            return;
        }
        // Id 0 keeps the current colliders. Any other id copies block-box and capsule sizes from
        // that entry in MSObjectDataTable.
        int colliderId = int.Parse(_id);
        if (colliderId == 0)
        {
            return;
        }

        MSObjectInfo info = MSObjectDataTable.Get(colliderId);

        m_msObjectData.ChangeBlockBoxCollider(info.BlockBoxCenter, info.BlockBoxSize);
        m_msObjectData.ChangeCapsuleCollier(info.ColliderCenter, info.ColliderRadius, info.ColliderHeight);

    }

    private void PlayDamagedEffect(string effectName)
    {
        if (string.IsNullOrEmpty(effectName))
        {
            return;
        }

        GameObject go = MSObjectGenerator.Instance.GenerateEffect(effectName);

        if (go == null)
        {
            return;
        }

        // Only one damage effect is kept: the previous one is despawned once a new one has been
        // generated.
        if (lastEffect != null)
        {
            SpawnManager.DespawnEffect(lastEffect.transform);
            lastEffect = null;
        }
        lastEffect = go;

        Vector3 pos = StateController.Owner.CachedTrans.position;

        if (m_effectPoint1 != null)
        {
            // Bone coordinates are skeleton-local, so they go through the skeleton's transform.
            // The result is then shifted by -30 on z.
            pos = m_skeletonAnim.transform.TransformPoint(new Vector3(m_effectPoint1.worldX, m_effectPoint1.worldY, pos.z));
        }

        pos.z -= 30f;

        go.transform.position = pos;
    }

    protected override void PlayAnimation()
    {
        if (m_animationName != null)
        {
            ChangeAnimation(0, m_animationName, false, false);
            SoundController._instance.Get((GetComponent<MSGameObjectData>()).name, m_animationName);    
        }
    }
}
