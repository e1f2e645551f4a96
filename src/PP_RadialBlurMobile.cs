using UnityEngine;

#if (UNITY_EDITOR) 
[ExecuteInEditMode]
#endif
[AddComponentMenu ("Image Effects/Zalvovia/RadialBlurMobile")]

public class PP_RadialBlurMobile : PostProcessMobileBase 
{
	public float centerX = 0.5f;
	public float centerY = 0.5f;
	public float depth = 0.1f;
	
    protected override void Awake() 
	{
        base.Awake ();
        shader = Shader.Find ("Hidden/Zalvovia/RadialBlur");
    }
	
    protected override void Start() 
	{
		material.SetFloat ("_CenterX", centerX);
		material.SetFloat ("_CenterY", centerY);
		material.SetFloat ("_Depth", depth);
	}
	
	protected override void SetProperties ()
	{
		material.SetFloat("_CenterX", centerX);	
		material.SetFloat("_CenterY", centerY);	
		material.SetFloat("_Depth", depth);
	}
}
