using UnityEngine;

/// <summary>
/// Enum values only; the numbering follows declaration order, so inserting a member shifts every
/// later value.
/// </summary>
public class UIPopupMissionAlarm {
	public UIPopupMissionAlarm(){}
    public enum State {
		Start,					//关卡开始
		Clear,					//通关
		Failed,					//失败
		ModeStart,				//模式开始
		BossFailed,				//精英模式失败
		BossClear,				//精英模式通关
		SurvivalStart,			//生存模式开始
		SurvivalFailed,			//生存模式失败
		SurvivalClear,			//生存模式通关
		DailyClear,				//日常关卡通关
		DailyFailed,			//日常关卡失败
		Last,					//尾刀动画
		CrusadeRebel,           //远征关卡时间到
		None,					// no result yet
	};
}
