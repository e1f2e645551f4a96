/*
 * Tracks social invites with a shared count checker capped at 30 and a period checker built with
 * no key name; the first invite of a count also saves the current time.
 */
using UnityEngine;

/// <summary>
/// Unity3D C# 社交逻辑
/// </summary>
public static class SocialUtil {
    private static readonly CountChecker _inviteCount = new CountChecker();
    private static readonly PeriodChecker _inviteTime = new PeriodChecker();

    public static CountChecker InviteCount {
        get {
            _inviteCount.MaxCount = 30;
            return _inviteCount;
        }
    }

	public static PeriodChecker InviteTime 
	{
		get
		{
			return _inviteTime;
		}
	}

	//邀请系统开关, 主要用于本地调试
	public static bool EnableInvite 
	{
		get
		{			
            // Invites are reported as switched off in every case.
            return false;
		}
	}

	/************************************** 功能函数 **********************************/

	/// <summary>
	/// 邀请社交，计数次数
	/// </summary>
	public static void InviteSoceal() 
	{
		if (InviteCount.Count == 0) {
			InviteTime.SaveNow();
		}
					
		InviteCount.Count++;
	}
}
