using System;
using UnityEngine;
/// <summary>
/// Helper类 把常用方法放在这里
/// </summary>
public static class Helper{
    /// <summary>
    /// Equal values take the "not less" branch: (5,5,7) returns 2 and (5,5,5) returns 0.
    /// </summary>
    public static int CompareString(int a, int b, int c)
    {
        int c0 = a.CompareTo(b);
        int c1 = a.CompareTo(c);
        int c2 = b.CompareTo(c);

        if (c0 < 0)  //a<b
        {
            return c2 < 0 ? 2 : 1;   //a<b<c or a<c<b
        }
        //a>b
        return c1 < 0 ? 2 : 0;  //b<a<c  or  b<c<a
    }

}
