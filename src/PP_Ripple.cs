using UnityEngine;

/// <summary>
/// Ripples over the whole screen while SkillAciditydrop runs (On in OnSetInfo, Off in OnDisable).
/// The shader moves the waves by itself, so there is nothing to set per frame.
/// </summary>
public class PP_Ripple : PostProcessMobileBase
{
	protected override void Awake()
	{
		base.Awake();
		shader = Shader.Find("Hidden/Ripple");
	}

	protected override void SetProperties()
	{
	}
}
