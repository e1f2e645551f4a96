using UnityEngine;


public enum Tags
{
	Hero,		// 주인공.
	Slug,		// 슬러그.
	Enemy,		// 적.
	NPC,		// Non Player Character
	Boss,		// 보스.
	Ground,		// 타일.
}

public enum TagBuildingDir
{
    None = 0,
    Left,
    Right,
}


/// <summary>
/// 기본 UI 카운터 방식의 차이를 두지 않을 경우 사용.
/// </summary>
public enum UICounterType
{
    /// <summary>
    /// 도달값 까지 카운팅 - 혹은 시간.
    /// </summary>
    ADD,
    /// <summary>
    /// 도달값 까지 감소 - 혹은 시간.
    /// </summary>
    REDUCE,
}

public enum ViewSide
{
	Left,			// 왼쪽 방향.
	Middle,
	Right,			// 오른쪽 방향.
}


// 탑승물의 상황.
public enum VechileSubState
{  
    Start,
    Loop,
    End,
    /// <summary>
    /// None comes last and equals 3, so a default-initialized value reads as Start, not None.
    /// </summary>
    None,
}
