/*
 * Serializable choice between two appearance kinds, numbered 0 and 1.
 */
using System;

[Serializable]
public enum ZombiesAppearType
{
    NormalZombies = 0,
    NormalSoldiers = 1,
}
