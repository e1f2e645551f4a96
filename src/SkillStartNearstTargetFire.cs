/*
 * Picks fire positions for a skill. The first shot aims at the first target found within 700
 * units, or at the skill's default target, at the skill's start height and shifted by
 * OffsetDistance. Each later shot steps that stored position by nextDistance until Finish resets
 * it.
 */
using UnityEngine;

public class SkillStartNearstTargetFire : SkillFireSelecter {

	private bool _doFirstFire = false;
    private Vector3 _doFirstFirePosition = Vector3.zero;
    public float nextDistance = 100;
    public float OffsetDistance = 100;
    public override void Fire(MSSkill skill) {
		
		// The step runs opposite to the first offset: with localRotation.y above 0 and both
		// distances 100, a target at x 1000 gives shots at 1100, 1000, 900 and so on.
		if (_doFirstFire) {
            if (skill.transform.localRotation.y > 0)
            {
                _doFirstFirePosition.x -= nextDistance;
            }
            else
            {
                _doFirstFirePosition.x += nextDistance;
            }
			skill.Fire(_doFirstFirePosition);
		}
		else {
			_doFirstFire = true;
		
			Vector3 setRange;
			var searchObjects = skill.SearchTarget(700);

			if (searchObjects.Count > 0) {
				setRange = searchObjects[0].SearchTransform.position;
				setRange.y = skill.StartPosition.y;
			}
			else {
				setRange = skill.GetDefaultTargetPosition();
				setRange.y = skill.StartPosition.y;
			}

            if (skill.transform.localRotation.y > 0)
            {
                setRange.x += OffsetDistance;
            }
            else
            {
                setRange.x -= OffsetDistance;
            }
            _doFirstFirePosition = setRange;
			skill.Fire(setRange);
		}
    }

    public override void Finish() {
		_doFirstFire = false;
	}
}
