/*
 * Update flow stages numbered 0 to 6, with Num = 7 as their count.
 */
using UnityEngine;

public enum UpdateState
{
    None = 0,
    WaitCheck = 1,
    UpProgram = 2,
    CheckAsset = 3,		
    UpAsset = 4,
    UpOverAsset = 5,
    NetTips = 6,
    Num = 7,
}
