using System;
/// <summary>
/// 전기 상태이상
/// </summary>
[System.Serializable]
public class DebuffElectric : Debuffer
{
    public override string EffectName
    {
        get { return "FX_Debuff_ElectricShock"; }
    }
}
