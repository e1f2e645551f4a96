using System;
/// <summary>
/// 중독 상태이상
/// </summary>
[System.Serializable]
public class DebuffPoison : Debuffer
{
    public override string EffectName
    {
        get { return "FX_Debuff_Poison"; }
    }
}
