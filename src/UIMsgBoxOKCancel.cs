/*
 * Two-button message box that finds its title, comment, OK and Cancel labels by child path, and
 * plays a close sound after the base Cancel handling.
 */
using UnityEngine;

public class UIMsgBoxOKCancel : UIMsgBox
{
	protected override void InitMemberGmObj()
	{		
		base.SetLabelTitle("CnontetArea/TitleObj/LabelTitle");
		base.SetLabelComment("CnontetArea/Content/LabelComment");
		base.SetLabelOk("CnontetArea/Btns/ButtonOK/Label");
		base.SetLabelCancel("CnontetArea/Btns/ButtonOKCancel/Label");
	}
	
	public override void OnClickOK()
	{
		base.OnClickOK();
	}
	
	public override void OnClickCancel()
	{
		base.OnClickCancel();
		MasterAudio.PlaySound("lobby_close");
	}		
}
