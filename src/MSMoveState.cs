using UnityEngine;

/// <summary>
///  运动类准则类, 比较多复杂运动的配置
/// </summary>
public class MSMoveState : MSObject
{
}
