/*
 * Base behaviour for a modal message box that UIMsgBoxManager creates and tracks. Awake lets a
 * subclass find its label children through the SetLabel helpers, then writes default OK and Cancel
 * texts. The manager then overwrites those labels from its data array and calls SetInfo. Either
 * button runs its own GCallback, then OnComplete with true or false, then asks the manager to
 * destroy the box by ID. Wait styles skip the pop-in tween and remove themselves after five
 * seconds.
 */
using UnityEngine;
using System;
using System.Collections;

public class UIMsgBox : MonoBehaviour
{
	/// <summary>
	/// The manager sets these right after instantiation. ID is unique per manager and is the key
	/// that RemoveMsgBox looks up.
	/// </summary>
	[HideInInspector]public MsgBoxStyle style;
	[HideInInspector]public int ID; 
	
	private GameObject _titleObj_Label;
	private GameObject _commentObj_Label;
	private GameObject _okObj_Label;
	private GameObject _cancelObj_Label;
	private GCallback okCallBack;
	private GCallback cancelCallBack;	
	
	public GCallback OKCallBack
	{
		get {return okCallBack;}
		set {okCallBack = value;}
	}
	public GCallback CancelCallBack
	{
		get {return cancelCallBack;}
		set {cancelCallBack = value;}
	}

    /// <summary>
    /// Receives true from OnClickOK and false from OnClickCancel, after the matching GCallback has
    /// run.
    /// </summary>
    public System.Action<System.Object> OnComplete;
	
	protected virtual void Awake()
	{
		// This runs first so the label fields exist before the default texts are written. A label
		// the subclass did not find stays null and is skipped.
		InitMemberGmObj();
		if(_cancelObj_Label != null)
			Util.SetLabelText(_cancelObj_Label, GameDataManager.GetInstance.GetStringTermDBInfo(15151));
		if(_okObj_Label != null)
			Util.SetLabelText(_okObj_Label, GameDataManager.GetInstance.GetStringTermDBInfo(10901));
	}
	
	protected virtual void InitMemberGmObj()
	{
	}
	
	public virtual void OnClickOK()
	{
		if(OKCallBack != null)
			OKCallBack();
        if (OnComplete != null)
            OnComplete(true);

		// This destroys the box immediately, so nothing should touch it after this call returns.
		UIMsgBoxManager.GetInstance.RemoveMsgBox(ID);
	}
	
	public virtual void OnClickCancel()
	{
		if(CancelCallBack != null)
			CancelCallBack();
        if (OnComplete != null)
            OnComplete(false);

		UIMsgBoxManager.GetInstance.RemoveMsgBox(ID);
	}
	
	public virtual void SetInfo(MsgBoxStyle style, params object[] data)
	{
		if(style == MsgBoxStyle.Wait || style == MsgBoxStyle.Wait_Empty 
		|| style == MsgBoxStyle.Wait_Loading)
		{
			// Started by name so OnDisable can stop it by the same name. Time.time is scaled, so
			// while Time.timeScale is 0 the five seconds never pass.
			StartCoroutine("ReqDelayRemove");	
			return;
		}

		// The manager set the scale to one before calling here. Starting from zero and tweening to
		// one over 0.2 s gives the pop-in, and the time-scale-independent update keeps it running
		// while the game is paused.
		transform.localScale = Vector3.zero;
		Holoville.HOTween.TweenParms parms = new Holoville.HOTween.TweenParms()
			.Prop("localScale", Vector3.one)
			.Ease(Holoville.HOTween.EaseType.EaseOutBack)
            .UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate);
		Holoville.HOTween.HOTween.To(transform, 0.2f, parms);
	}
	
	public virtual void Show( object data = null)
	{
	}
	
	IEnumerator ReqDelayRemove()
	{
		float time = Time.time;
		while(true)
		{
			if(Time.time - time >= 5f)
				break;
			yield return null;
		}
		UIMsgBoxManager.GetInstance.RemoveMsgBox(ID);
	}
	
	void OnDisable()
	{
		StopCoroutine("ReqDelayRemove");
	}
	
	public GameObject GetTitleObjLabel() { return _titleObj_Label; }
	public GameObject GetCommentObjLabel() { return _commentObj_Label; }
	public GameObject GetOkObjLabel()
	{
		return _okObj_Label;
	}
	public GameObject GetCancelObjLabel() { return _cancelObj_Label; }
	
	protected void SetLabelTitle(string titleObjPath)
	{
		// A missing path leaves the field unchanged, so the manager skips that label instead of
		// failing.
		Transform titleObj = this.transform.FindChild(titleObjPath);
		if(titleObj == null)
			return;
		
		_titleObj_Label = titleObj.gameObject;
	}
	
	protected void SetLabelComment(string commentObjPath)
	{
		Transform commentObj = this.transform.FindChild(commentObjPath);
		if(commentObj == null)
			return;
		
		_commentObj_Label = commentObj.gameObject;
	}
	
	
	protected void SetLabelOk(string okObjPath)
	{
		Transform okObj = this.transform.FindChild(okObjPath);
		if( okObj == null)
			return;
		
		_okObj_Label = okObj.gameObject;
	}
	
	protected void SetLabelCancel(string cancelObjPath)
	{
		Transform cancelObj = this.transform.FindChild(cancelObjPath);
		if( cancelObj == null)
			return;
		
		_cancelObj_Label = cancelObj.gameObject;
	}
}
