/*
 * A move state type that only adds an empty constructor to MSMoveState.
 */
using UnityEngine;

public class CurveMoveState : MSMoveState 
{
	public CurveMoveState(){}
}
