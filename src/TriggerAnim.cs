/*
 * Reacts when a collider tagged TagName enters this trigger and plays SoundName if one is set. It
 * then either plays AniName once on track 1 of the assigned skeleton or, when no skeleton is
 * assigned, spawns an effect at this object's position or at the entering object's position.
 */
using UnityEngine;


public class TriggerAnim : MonoBehaviour {

    public SkeletonAnimation skeletonAnim;			// current skeletal animation.
    public string AniName;
    public string TagName;

    public string EffectName;
    public string SoundName;

    public bool centerPos;

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == TagName)
        {
            if(!string.IsNullOrEmpty(SoundName))
            {
                MasterAudio.PlaySound(SoundName, 1f);
            }
            if (skeletonAnim)
            {
                skeletonAnim.state.SetAnimation(1, AniName, false);
            }
            else
            {
                if (!string.IsNullOrEmpty(EffectName))
                {
                    // The prefixed name is stored back, so later triggers skip this step. Names
                    // that already contain FX_ anywhere are left as they are.
                    if (!EffectName.Contains("FX_"))
                    {
                        EffectName = "FX_" + EffectName;
                    }
                    if (centerPos)
                    {
                        EffectManager.GetInstance.CreateEffect(EffectName, this.transform.position, 0f);
                    } else
                    {
                        EffectManager.GetInstance.CreateEffect(EffectName, other.transform.position, 0f);
                    }
                }
            }
        }
    }
}
