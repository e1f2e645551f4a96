/*
 * Plays a warp-out and then a warp-in effect on a slug that has no target yet. OnEnable disables
 * the listed components; if TargetSearcher already reports a target, it disables itself at once.
 * Otherwise it hides mHideObject and shows the out effect. When that effect completes, WarpIn
 * waits half a second and asks the searcher for a position, falling back to mShowEffectTransform,
 * then shows the in effect there. When the in effect completes, FinishedWarp receives the result,
 * the hidden object returns, and disabling the component re-enables the listed components.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;

[RequireComponent(typeof(MSSlug))]
public class WarpTarget : MonoBehaviour
{
    [SerializeField]
    private List<MonoBehaviour> mDisableComponents = new List<MonoBehaviour>();
    [SerializeField]
    private Transform mShowEffectTransform;
    [SerializeField]
    private GameObject mHideObject;
    [SerializeField]
    private EffectEvent mInEffect;
    [SerializeField]
    private EffectEvent mOutEffect;

    private bool mFoundTarget;
    private Transform mTransform;
    private Vector3 mTargetPosition;

    /// <summary>
    /// Must be assigned before the component is enabled, since OnEnable reads ExistTarget directly.
    /// </summary>
    public ISearcher TargetSearcher;
    
    /// <summary>
    /// Called once per finished warp with the searcher, the final position and whether
    /// SearchTargetPosition succeeded.
    /// </summary>
    public Action<ISearcher, Vector3, bool> FinishedWarp;

    #region behaviours
    
	private void Awake()
    {	
        if(mInEffect != null)
        {
            // These callbacks chain the sequence: the out effect's completion starts WarpIn, and
            // the in effect's completion calls FinishedWarpIn.
            mInEffect.EffectCompleted = FinishedWarpIn;
			mInEffect.gameObject.SetActive(false);
        }
        if(mOutEffect != null)
        {
            mOutEffect.EffectCompleted = FinishedWarpOut;
			mOutEffect.gameObject.SetActive(false);	
        }

        mTransform = transform;        
	}

    public void AddDisableComponent(MonoBehaviour behaviour)
    {
        mDisableComponents.Add(behaviour);
    }

	private void OnEnable()
	{      
        foreach (var component in mDisableComponents)
        {
            component.enabled = false;
        }

        // With an existing target no warp runs; disabling triggers OnDisable, which re-enables the
        // components just turned off.
        if (TargetSearcher.ExistTarget)
        {
            enabled = false;
        }
        else
        {
            // Reset so a previous warp's success does not carry into this one.
            mFoundTarget = false;
            WarpOut();
        }		
	}

    private void OnDisable()
    {
        foreach (var component in mDisableComponents)
        {
            component.enabled = true;
        }

		mInEffect.gameObject.SetActive(false);
		mOutEffect.gameObject.SetActive(false);
    }

    #endregion

    #region helper functions

	private void WarpOut()
	{
		mHideObject.SetActive(false);
		
		mOutEffect.gameObject.SetActive(true);
		mOutEffect.transform.localRotation = mShowEffectTransform.localRotation;
		// Takes x and y from the show transform but keeps this object's z.
		mOutEffect.transform.position = new Vector3(mShowEffectTransform.position.x, mShowEffectTransform.position.y, mTransform.position.z);
	}

    private IEnumerator WarpIn()
    {        
        // Half-second pause between the out effect and the target search.
        yield return new WaitForSeconds(0.5f);

        if(TargetSearcher.SearchTargetPosition(ref mTargetPosition))
        {
            mFoundTarget = true;
        }
        else
        {
            // When no target is found, the world position of the show transform is used.
            mTargetPosition = mShowEffectTransform.transform.position;
        }
        
		mOutEffect.gameObject.SetActive(false);	
		mInEffect.gameObject.SetActive(true);
        mInEffect.transform.rotation = mShowEffectTransform.transform.rotation;
        // A found target gives the searcher's point, such as the spot left of an enemy; otherwise
        // the show transform's position is used.
        mInEffect.transform.position = mTargetPosition;              
    }

    #endregion
    
    #region event handlers

    private void FinishedWarpIn(EffectEvent effect)
    {
        if(FinishedWarp != null)
        {
            FinishedWarp(TargetSearcher, mTargetPosition, mFoundTarget);
        }

        mHideObject.SetActive(true);
        // Disabling runs OnDisable, which restores the components turned off in OnEnable and hides
        // both effects.
        enabled = false;
    }

    private void FinishedWarpOut(EffectEvent effect)
    {
        StartCoroutine(WarpIn());	
    }
    
    #endregion
}
