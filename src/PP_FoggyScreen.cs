using UnityEngine;

/// <summary>
/// Fogs the whole screen; sits on the main camera beside PP_Ripple and is switched with On and Off.
/// The shader needs no values from here.
/// </summary>
public class PP_FoggyScreen : PostProcessMobileBase
{
	protected override void Awake()
	{
		base.Awake();
		shader = Shader.Find("Hidden/FoggyScreen");
	}

	protected override void SetProperties()
	{
	}
}
