/*
 * Holds four lift names as string constants, two for the left side and two for the right.
 */
using UnityEngine;

public class PVPLiftName
{
	public const string Left_Lift_1 = "JJC_Lift_l1";
	public const string Left_Lift_2 = "JJC_Lift_l2";
	public const string Right_Lift_1 = "JJC_Lift_r1";
	public const string Right_Lift_2 = "JJC_Lift_r2";
}
