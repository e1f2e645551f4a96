/*
 * Holds one row of boss mode settings as plain integer properties, such as tickets, the slug used,
 * escape time, party limits, reward groups and display order, with no logic of its own.
 */
using System;

/// <summary>
/// The Serializable attribute lets serializers include instances, and the empty constructor leaves
/// every property at zero until a loader fills it.
/// </summary>
[Serializable]
public class BossModeInfo
{
    public BossModeInfo()
	{
	}
	 
	public int BossModeIndex { get; set; }
	public int TicketType { get; set; }
	public int TicketCount { get; set; }
	public int SpecialTicketCount { get; set; }
	public int SlugIndex { get; set; }
	public int SlugLevel { get; set; }
	public int BossEscapeTime { get; set; }
	public int MaxPartyCount { get; set; }
	public int MaxPartyRewardCoupon { get; set; }
	public int FirsrMeetRewardGold { get; set; }
	public int BoosModeRewardGroupIndex1 { get; set; }
	public int BoosModeRewardGroupIndex2 { get; set; }
	public int BoosModeRewardGroupIndex3 { get; set; }
	public int BoosModeEnterGold { get; set; }
	public int GetAccountExp { get; set; }
	public int BossApperClearedStageIndex { get; set; }
	public int MSG_Type { get; set; }
	public int Displayorder { get; set; }
}
