/*
 * Scrolls two texture offsets on one material of this object's renderer. Each frame adds elapsed
 * time multiplied by speed on each axis, then writes the results to _MainTex and _Cutout.
 */
using UnityEngine;

public class UVScroller : MonoBehaviour {
    public int TargetMaterialSlot;
    public float SpeedX;
    public float SpeedY = 0.5f;
		
    public float SpeedX2;
    public float SpeedY2 = 0.5f;
	
	float m_TimeWentX;
	float m_TimeWentY;
	float m_TimeWentX2;
	float m_TimeWentY2;
	
    Material	m_ControlMaterial;
	
	public	void	Start()
	{
		Renderer render = GetComponent<Renderer>();
		// Without a Renderer the material stays null, so Update does nothing.
		if( render )
		{
			// Renderer.materials returns instanced copies, so the scrolling affects only this
			// renderer.
			m_ControlMaterial	= render.materials[ TargetMaterialSlot ];
		}
	}
	
	public	void	Update()
	{
		if( m_ControlMaterial )
		{
			m_TimeWentX	+= Time.deltaTime * SpeedX;
			// With SpeedY at 0.5, the offset grows by 0.5 each second, about 0.0083 per frame at
			// 60 fps.
			m_TimeWentY	+= Time.deltaTime * SpeedY;
			m_TimeWentX2+= Time.deltaTime * SpeedX2;
			m_TimeWentY2+= Time.deltaTime * SpeedY2;
			
			m_ControlMaterial.SetTextureOffset( "_MainTex", new Vector2( m_TimeWentX, m_TimeWentY ) );
			m_ControlMaterial.SetTextureOffset( "_Cutout", new Vector2( m_TimeWentX2, m_TimeWentY2 ) );
		}
	}
}
