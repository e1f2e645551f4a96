/*
 * OnSetInfo broadcasts the three inspector flags together with the skill's minimum and maximum
 * damage percentages.
 */
using UnityEngine;

public class SkillPassiveDamageBreak : MonoBehaviour
{
	public bool IsJudgeMaxValue = false;
    public bool IsJudgePercent = false;
	public bool IsChagePercent = false;

    private void OnSetInfo( MSSkill info )
    {
        GMessenger<bool,bool,int,bool,int>.Broadcast("PassiveDamageBreaksOpen", IsJudgeMaxValue, IsJudgePercent, info.MinDamagePercent, IsChagePercent, info.MaxDamagePercent );
    }
}
