/*
 * Message box with title, comment and OK labels, found at fixed child paths; its OK button behaves
 * as the base.
 */
using UnityEngine;

public class UIMsgBoxOK : UIMsgBox
{
	protected override void InitMemberGmObj()
	{		
		base.SetLabelTitle("CnontetArea/TitleObj/LabelTitle");
		base.SetLabelComment("CnontetArea/Content/LabelComment");
		base.SetLabelOk("CnontetArea/Btns/ButtonOK/Label");
	}
	
	public override void OnClickOK()
	{
		base.OnClickOK();
	}	
}
