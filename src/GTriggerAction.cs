/*
 * Base for effects run by hit triggers: DoAction marks the action executed and OnDisable clears
 * the mark for pooled reuse. Tags, everything by default, decides which hit tags the filtered
 * DoAction accepts.
 */
using UnityEngine;

public abstract class GTriggerAction : MonoBehaviour 
{
	protected bool _isExecuted = false;
	
	[SerializeField]
	[EnumFlagsAttribute]
	protected EObjectHitTags _tags = EObjectTagsExtensions.EverythingObejctHitTag;

	public bool IsExecuted
	{
		get { return _isExecuted; }
	}

	public EObjectHitTags Tags
	{
		get { return _tags; }
	}

	protected virtual void OnDisable ()
	{
		_isExecuted = false;
	}

	public virtual void DoAction (Transform other)
	{
		_isExecuted = true;
	}
}
