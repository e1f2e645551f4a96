/*
 * Two flag enums of unit states, where each composite member is the bitwise OR of single-bit
 * members.
 */
using System;

[Flags]
public enum StateID
{
    /// <summary>
    /// Stand and None both equal 0, so they can't be told apart, and HasFlag(Stand) is true for any
    /// value.
    /// </summary>
    Stand = 0,
    None = 0,
    Ready = 1,
    Damaged = 2,
    Die = 4,
    Idle = 8,
    Escape = 16,
    Move = 32,
    Jump = 64,
    Sit = 128,
    /// <summary>
    /// SitMove 160 = Sit 128 | Move 32; JumpSit 192 = Jump 64 | Sit 128.
    /// </summary>
    SitMove = 160,
    JumpSit = 192,
    Down = 256,
    Grovel = 512,
    GrovelMove = 544,
    Skill = 2048,
    RepeatAcion = 33554432,
    Victory = 67108864,
    Boarding = 134217728,
    LobbyIdle = 1073741824,
}

[Flags]
public enum StateType
{
    None = 0,
    Ready = 1,
    Damaged = 2,
    Die = 4,
    Skill = 8192,
    Escape = 16384,
    Stand = 8,
    Move = 16,
    SitMove = 32,
    Sit = 64,
    JumpSit = 32768,
    Jump = 128,
    Down = 256,
    Attack = 512,
    Melee = 1024,
    /// <summary>
    /// MeleeAttack 1536 = Attack 512 | Melee 1024; GrenadeAttack 66048 = Grenade 65536 | Attack
    /// 512.
    /// </summary>
    MeleeAttack = 1536,
    Grenade = 65536,
    GrenadeAttack = 66048,
    RepeatAcion = 2048,
    Victory = 4096,
    Idle = 131072,
}
