/// <summary>
/// Which buff an "EndBuff" message ends (AlivePrisonManager.OnEndBuff): 1 the alive mode attack
/// power-up, 2 double points, 3 immunity.
/// </summary>
public enum ESkillSlotMessage
{
	AliveMode = 1,
	Immune = 3,
}
