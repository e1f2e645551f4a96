/*
 * Lists popup categories. Values count up from PVP at 0, so None is 7 and DailyMission is 12.
 */
using UnityEngine;
public class UIPopupMode
{
    public enum Category
    {
        PVP = 0,
        SURVIVAL,
        BOSS,
        Reward_Quest,
        Daily_QUEST,
        Weekly_QUEST,
        Kakao_Invite,
        None,
        SLUG,
        Character,
        Review,
        MonthlyFixedJewel,  // 월정액 결제 소환
        DailyMission // 일일미션
    }
}
