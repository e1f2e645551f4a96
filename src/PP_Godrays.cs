using UnityEngine;

/// <summary>
/// Light rays spreading from a screen point. DirectingGodray sets the centre and tweens the
/// strength values between On and Off; they reach the material before every blit.
/// </summary>
public class PP_Godrays : PostProcessMobileBase
{
	public float intensity = 1.0f;
	public float blurWidth = -0.5f;
	public float blurStart = 1.0f;
	public float gamma = 1.0f;
	public float centerX = 0.5f;
	public float centerY = 0.5f;

	protected override void Awake()
	{
		base.Awake();
		shader = Shader.Find("Hidden/Godrays");
	}

	protected override void SetProperties()
	{
		material.SetFloat("_Intensity", intensity);
		material.SetFloat("_BlurWidth", blurWidth);
		material.SetFloat("_BlurStart", blurStart);
		material.SetFloat("_Gamma", gamma);
		material.SetFloat("_CenterX", centerX);
		material.SetFloat("_CenterY", centerY);
	}
}
