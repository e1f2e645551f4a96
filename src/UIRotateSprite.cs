using UnityEngine;

/// <summary>
/// UIRotateSprite.cs
/// 지형 맵 로딩, 게임 오버시 제공하는 애니메이션
/// </summary>
public class UIRotateSprite : MonoBehaviour 
{
	
	#region Member Variables
	
	/// <summary>
	/// Set from rotate only in Awake, and after that only through Rotate(bool).
	/// </summary>
	private bool _bRotate; 			// 회전 하는지 안하는지
	public float RotateValue = 50f; // 회전 값 
	public bool rotate = true; 		// Loading Image 회전 여부
	
	#endregion

	#region Methods

	
	
	/// <summary>
	/// Initializing variable by unity3d in that file.
	/// </summary>
	void Awake()
	{
		// Loading Image가 회전 하는지 안하는지 표시
		if (rotate == true)
			_bRotate = rotate;
	}
	
	
	
	/// <summary>
	/// Update this instance.
	/// </summary>
	void Update()
	{
		// _bRotate값이 TRUE이면 z축 기준으로 Rotate
		if(_bRotate == true)
			transform.Rotate( 0, 0, -Time.deltaTime * RotateValue );
	}

	
	
	/// <summary>
	/// Rotate the specified bRot.
	/// </summary>
	/// <param name='bRot'>If value is true , image object is rotated</param>
	public void Rotate(bool bRot)
	{
		_bRotate = bRot;
	}
	#endregion
}
