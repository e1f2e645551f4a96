/*
 * Base for trigger-driven directing effects that switch on in chains. On marks the effect on,
 * turns on every chained ID that the DirectingManager resolves, and enables the component; Off
 * clears the on and ready flags, disables it and calls DoOff. Repeated calls do nothing, and On is
 * ignored for DirectingCameraZoom.
 */
using UnityEngine;

/// <summary>
/// 스킬 트리거 기반 연출 클래스
/// </summary>
public abstract class SkillDirecting : MonoBehaviour
{
	[SerializeField] private int _id;

	[SerializeField] protected int[] _chainDirectings;
	private bool isOn;
	
	protected GameObject _rootObject;
	protected StartSkillEffect _directingPoint;
	
	public int ID
	{
		get { return _id; }
	}
	
	public bool IsOn
	{
		get { return isOn; }
	}
	
	public bool IsReady { get; set; }

	public virtual void Init (GameObject rootGo)
	{
		_rootObject = rootGo;
		_directingPoint = _rootObject.GetComponentInChildren<StartSkillEffect>();
	}

	public void On()
	{
		if (this is DirectingCameraZoom)
			return;

		if (!isOn)
		{
			// Set before walking the chain, so a chain that leads back here stops instead of
			// recursing.
			isOn = true;

			if (_chainDirectings != null)
			{
				foreach (var directingID in _chainDirectings)
				{
					var childDirecting = GUnitySingleton<DirectingManager>.instance.GetDirecting(directingID);
					if (childDirecting != null)
					{
						childDirecting.On();
					}
				}
			}

			if (!enabled)
				enabled = true;
		}
	}

	public void Off()
	{
		if (isOn)
		{
			isOn = false;
			IsReady = false;

			if (enabled)
				enabled = false;

			DoOff();
		}
	}
	
	protected abstract void DoOn();
	protected abstract void DoOff();
}
