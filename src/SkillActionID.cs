/// <summary>
/// Skill action kinds numbered 0 to 10, with Max = 11 equal to their count.
/// </summary>
public enum SkillActionID
{
    HP = 0,
    AddBuff = 1,
    RemoveBuff = 2,
    BeatBack = 3,
    Hate = 4,
    AddScore = 5,
    AddBombNum = 6,
    TriggerSkill = 7,
    Jump = 8,
    Summon = 9,
    Suicide = 10,
    Max = 11,
}
