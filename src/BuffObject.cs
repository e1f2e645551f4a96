/// <summary>
/// Numbers buff action kinds and buff types; each Max equals its enum's count.
/// </summary>
public enum BuffActionID
{
	Attr,
	HP,
	HPRatio,
	Shield,
	BeHitToAddBuff,
	MainSkill,
	AssistSkill,
	CallAssistant,
	DropItem,
	IgnoreHit,
	CastSkill,
	Tint,
	Event,
	CastSkillByNum,
	Max
}
public enum BuffType
{
	Buff,
	Debuff,
	Max
}
