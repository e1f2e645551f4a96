using UnityEngine;
/// <summary>
/// 属性绑定
/// </summary>
public class ComplexVariable : MonoBehaviour
{
	/// <summary>
	/// Curves bound in the inspector; BulletTranceMissileCurve reads only element 0.
	/// </summary>
	public AnimationCurve[] AnimCurve;
} 
