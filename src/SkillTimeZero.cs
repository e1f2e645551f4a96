/*
 * Broadcasts OnTimeZero with the skill duration and the caster state as IGBuff, which is null when
 * the state is not one.
 */
using UnityEngine;

public class SkillTimeZero : MonoBehaviour {
	void OnSetInfo(MSSkill info) {
        GMessenger<float, IGBuff>.Broadcast("OnTimeZero",
            info.KeepAttackTime,
            info.State as IGBuff);
	}
}
