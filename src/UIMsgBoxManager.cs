/*
 * Creates, tracks and destroys message boxes through a lazily found singleton. AddMsgBox loads the
 * prefab for a style from Resources once and caches it. It then clones the prefab under Parent,
 * gives the clone the next ID, fills labels and callbacks from a positional data array, and lets
 * the box's SetInfo play its entry. Boxes remove themselves through RemoveMsgBox with that ID, and
 * RemoveAllMsgBox clears every tracked box.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMsgBoxManager : MonoBehaviour
{
	private static UIMsgBoxManager instance;
	private int _uniqueId = 0;
	
	private List<GameObject > _listInst = new List<GameObject>();
	private List<UIMsgBox> _listBoxes = new List<UIMsgBox>();
	
	private string m_ScriptPrefix = "UIMsgBox";
	
	public Transform Parent;
	
	public static UIMsgBoxManager GetInstance
	{
		get
		{
			// Looks for an existing manager in the scene before making a new one. A newly made
			// manager has no Parent, so AddMsgBox returns null until Parent is assigned.
			if(instance == null)
			{
				instance = FindObjectOfType(typeof(UIMsgBoxManager)) as UIMsgBoxManager;
			}
			if(instance == null)
			{
				GameObject inst = new GameObject("UIMsgBoxManager");
				instance = inst.AddComponent<UIMsgBoxManager>();
			}
			return instance;
		}
	}
	
	void OnDestroy()
	{
		// Clears the static reference so the next GetInstance finds or creates a live manager
		// instead of returning a destroyed one.
		instance = null;
	}
	
	void Awake()
	{
	}
	
	public bool IsMsgBoxExist(MsgBoxStyle style)
	{
		return _listBoxes.Find(msgBox => { return msgBox.style == style; }) != null;
	}

    public bool IsMsgBoxAll()
    {
        if(_listBoxes != null && _listBoxes.Count > 0)
        {
            return true;
        }
        return false;
    }
		
	public void RemoveMsgBox(int id)
	{
		foreach(UIMsgBox elem in _listBoxes)
		{
			if(elem != null && elem.ID == id)
			{
				// Removing inside the foreach works only because the loop breaks right after. An
				// unknown ID does nothing.
				DestroyImmediate(elem.gameObject);
				_listBoxes.Remove (elem);
				break;
			}
		}
	}
	
	public void RemoveAllMsgBox()
	{
		// Walks backwards so removing an entry does not shift the ones still to visit. No
		// callbacks and no OnComplete run here.
		for(int i = _listBoxes.Count - 1 ; i >= 0; i--)
		{
			UIMsgBox elem = _listBoxes[i];
			DestroyImmediate(elem.gameObject);
			_listBoxes.Remove (elem);
		}
	}

	public int GetMsgBox(MsgBoxStyle style, params object[] data)
	{
		UIMsgBox msg = AddMsgBox(style, data); 
		if(msg == null)
			return 0;
		
		return msg.ID;
	}
	
	public UIMsgBox AddMsgBox(MsgBoxStyle style, params object[] data)
	{
        if(Parent == null) //2015-08-20 UnityCrash Bug
        {
			return null;
        }

		// If the prefab is missing, CreateMsgBox returns null and no box is made.
		UIMsgBox prefab = CreateMsgBox(style);
		if(prefab == null)
			return null;
		UIMsgBox inst = Instantiate(prefab) as UIMsgBox;
		
		// Assigning parent keeps the world transform, so scale and position are reset to sit at
		// Parent's origin.
		inst.transform.parent = Parent;
		inst.transform.localScale = Vector3.one;
		inst.transform.localPosition = Vector3.zero;
		inst.name = "box_" + _uniqueId;
		// IDs start at 0 and count up per manager; for example, the third box is named box_2 and
		// has ID 2.
		inst.ID = _uniqueId++;
		inst.style = style;

		_listBoxes.Add (inst);
		
		// Data layout: 0 is the title, 1 the comment, 2 the OK label, 3 the OK GCallback, 4 the
		// cancel label and 5 the cancel GCallback. Missing or null slots are skipped. Slots 0 and
		// 1 are cast to string and throw for any other type, while slot 4 accepts any object
		// through ToString.
		if(inst.GetTitleObjLabel() != null)
		{
			if(data.Length > 0 && data[0] != null)
				Util.SetLabelText(inst.GetTitleObjLabel(), (string)data[0]);
		}
			
		if(inst.GetCommentObjLabel() != null)
		{
			if(data.Length > 1 && data[1] != null)
				Util.SetLabelText(inst.GetCommentObjLabel(), (string)data[1]);
		}
		
		if(data.Length > 2 && data[2] != null && data[2] is string ) 
		{
			if(inst.GetOkObjLabel() != null)
				Util.SetLabelText(inst.GetOkObjLabel(), (string)data[2]);
		}
		
		if(data.Length > 3 && data[3] != null && data[3] is GCallback)
			inst.OKCallBack = (GCallback)data[3];

		if(data.Length > 4 && data[4] != null)
		{
			if(inst.GetCancelObjLabel() != null)
				Util.SetLabelText(inst.GetCancelObjLabel(), data[4].ToString() );
		}
		
		if(data.Length > 5 && data[5] != null && data[5] is GCallback)
			inst.CancelCallBack = (GCallback)data[5];

		inst.SetInfo(style, data);
		
		return inst;
	}

	private UIMsgBox CreateMsgBox(MsgBoxStyle style)
	{
		foreach(GameObject elem in _listInst)
		{
			// Cached prefabs are matched by asset name, which equals the resource file name; a
			// style named X is found as UIMsgBoxX under UI/MsgBox/.
			if(elem.name.Equals(m_ScriptPrefix + style.ToString()))
				return elem.GetComponent<UIMsgBox>();
		}
		
		GameObject prefab = Resources.Load("UI/MsgBox/"+m_ScriptPrefix + style.ToString()) as GameObject;
		if(null == prefab )
			return null;
		
		_listInst.Add (prefab);
		
		return prefab.GetComponent<UIMsgBox>();
	}
}
