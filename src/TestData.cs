/*
 * Adds int Haha and float Hoho to TempData, and overrides Hihi with the same plain field access as
 * the base.
 */
using UnityEngine;

public class TestData : TempData
{
    private int haha;
    private float hoho;

    public int Haha
    {
        get { return haha; }
        set { haha = value; }
    }

    public float Hoho
    {
        get { return hoho; }
        set { hoho = value; }
    }

    public override float Hihi
    {
        get { return hihi; }
        set { hihi = value; }
    }
}
