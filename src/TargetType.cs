using UnityEngine;

/// <summary>
/// Each value is a single bit, so target kinds can be combined with OR.
/// </summary>
public enum TargetType
{
    Self    = 0x1,
    Enemy   = 0x2,
    Hero    = 0x4,
    Monster = 0x8,
    Slug    = 0x10,
    NPC     = 0x20,
    // Any unit with a model: hero, monster, slug or NPC.
    Model   = Hero | Monster | Slug | NPC,
}

public enum TargetMode
{
    Collider,       // 충돌체 단위.
    TargetList,     // 타겟은 단위.
    CurrTarget,     // 대상.
    Self,
}
