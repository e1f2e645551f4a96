/// <summary>
/// Holds the settings of one timed damage bonus. open stores the added and maximum added
/// percentages, the duration, the effect name and a percent, and sets IsOpen. reset, which the
/// constructor also runs, clears IsOpen, zeroes the numbers and empties the effect name.
/// </summary>
public class DebufDamageBonusData
{
    public DebufDamageBonusData()
    {
        reset();
    }
    public bool IsOpen { get; set; }
    public float AddDamagePercent { get; set; }
    public float MaxAddDamagePercent { get; set; }
    public float Time { get; set; }
    public string EffectName { get; set; }
    public int Percent { get; set; }
    public void open(float addDamagePercent, float maxAddDamagePercent, float time, string effectName, int percent)
    {
        IsOpen = true;
        AddDamagePercent = addDamagePercent;
        MaxAddDamagePercent = maxAddDamagePercent;
        Time = time;
        EffectName = effectName;
        Percent = percent;
    }

    public void reset()
    {
        IsOpen = false;
        AddDamagePercent = 0;
        MaxAddDamagePercent = 0;
        Time = 0;
        EffectName = string.Empty;
        Percent = 0;
    }
}
