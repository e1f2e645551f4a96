/*
 * Forwards a click on this item's button to a chosen object: the handler added in Start sends that
 * object an OnClick message carrying CallbackParam.
 */
using UnityEngine;

/// <summary>
/// ListItem中专门用来传递信息的脚本，其他所有的ListItem的脚本都要集成这个类
/// </summary>
[RequireComponent(typeof(UIButton))]
public class UIListItemMessage : MonoBehaviour
{
	/// <summary>
	/// Item排序，ItemClick的回调对象
	/// </summary>
	public GameObject ItemClickCallbackGameObject;

	//回调的参数对象
	public GameObject CallbackParam;
    private UIButton _button;
    public UIButton Button
    {
        get { return _button; }
    }

    void Start()
    {
        _button = GetComponent<UIButton>();
        if(_button)
        {
            _button.onClick.Add(new EventDelegate(OnButtonClick));
        }
    }

    void OnButtonClick()
    {
        if (ItemClickCallbackGameObject != null)
        {
            // SendMessage requires a receiver by default, so a target without an OnClick method
            // logs an error.
            ItemClickCallbackGameObject.SendMessage("OnClick", CallbackParam);
        }
    }
}
