/*
 * Reward box effect that adds nothing to the base show and hide behaviour.
 */
using UnityEngine;

public class UIEffectRewardBox : UIEffect {

	

}
