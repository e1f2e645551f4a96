/*
 * Holds one skill level row (level, exp, count, min and max), with no logic.
 */
using UnityEngine;
using Ionic.Zlib;

public class skillLevelExp
{
    public int level { get; set; }
    public int exp { get; set; }
    public int count { get; set; }
    public int min { get; set; }
    public int max { get; set; }
}
