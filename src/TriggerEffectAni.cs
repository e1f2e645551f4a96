/*
 * Creates a named effect at this object's position through EffectManager when EffectDamege is
 * called, and caches the Hero and Slug objects present at Start.
 */
using System;
using UnityEngine;

public class TriggerEffectAni : MonoBehaviour
{
    public string EffectName;
    public int Damege;
    public float DealyTime;
    public bool Splash;
    public float SplashDis;
    public float SplashTime;

    GameObject[] _Play;
    GameObject[] _Slugs;

	void Start ()
	{
	    _Play = GameObject.FindGameObjectsWithTag("Hero");
        _Slugs = GameObject.FindGameObjectsWithTag("Slug");
    }
	
	/// <summary>
    /// 이펙트 이름에 FX_ 접두사를 붙여 이펙트를 생성한다.
    /// </summary>
    public void EffectDamege(string o)
    {
        // The prefix is written back into EffectName, so it is added at most once. A name holding
        // "FX_" anywhere is left unchanged.
        if(EffectName.Contains("FX_") == false)
        {
            EffectName = "FX_" + EffectName;
        }
        EffectManager.GetInstance.CreateEffect(EffectName, transform.position, DealyTime);
    }
}
