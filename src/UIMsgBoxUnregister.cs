/*
 * Confirmation box whose OK button stays hidden until a checkbox is ticked. When OnCallback is
 * set, both buttons pass it whether OK was chosen and the checkbox state, then remove the box,
 * bypassing the base callbacks. Otherwise the base handling runs. Cancel plays a close sound
 * either way.
 */
using System;
using UnityEngine;

public class UIMsgBoxUnregister : UIMsgBox 
{
	[SerializeField] private UIButton   _okButton;
	private UIToggle _toggle;
	private UILabel  _labelToggle;
	public Action<bool, bool> OnCallback;
	
	protected override void Awake()
	{
		base.Awake();
		// _okButton must be assigned in the inspector; it is hidden here and shown again by
		// OnToggleClick.
		_okButton.gameObject.SetActive(false);
		
		Transform toggle = this.transform.FindChild("Checkbox");
		if(toggle) { _toggle = toggle.GetComponent<UIToggle>(); }
		
		Transform label = this.transform.FindChild("LabelCheckbox");
		if(label) { _labelToggle = label.GetComponent<UILabel>(); }
	}

	public string ToggleText
	{
		get { return _labelToggle.text; }
		set { _labelToggle.text = value; }
	}
	
	public void OnToggleClick()
	{
		_okButton.gameObject.SetActive(_toggle.value);
	}

	public override void OnClickOK()
	{
		if(OnCallback != null)
		{
			OnCallback(true, _toggle.value);
			UIMsgBoxManager.GetInstance.RemoveMsgBox(this.ID);
		}
		else 
		{
			base.OnClickOK();
		}
	}
	
	public override void OnClickCancel()
	{
		if(OnCallback != null)
		{
			OnCallback(false, _toggle.value);
			UIMsgBoxManager.GetInstance.RemoveMsgBox(this.ID);
		}
		else 
		{
			base.OnClickCancel();
		}
		MasterAudio.PlaySound("lobby_close");
	}
}
