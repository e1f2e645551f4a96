using UnityEngine;

public class UITabBase : MonoBehaviour {

    public UISprite tabNormalSprite;

    public UISprite tabSelectSprite;

    public UILabel tabLabel;

    /// <summary>
    /// One selection is shared by every tab. Disabling the selected tab clears it.
    /// </summary>
    public static UITabBase selectTab = null;


    public delegate void TabClickCallBack();
    private TabClickCallBack callBack;

    public TabClickCallBack ClickCallBack
    {
        get
        {
            return callBack;
        }
        set
        {
            callBack = value;
        }
    }


    void Awake()
    {

    }

    public void SetText(string tabText)
    {
        if (tabLabel != null && !string.IsNullOrEmpty(tabText))
            tabLabel.text = tabText;
    }

    /// <summary>
    /// Resets this tab first, then selects it. A tab already selected is left as it is.
    /// </summary>
    public virtual void DoSelect()
    {
        if (selectTab != this)
            ResetTabItem();
        OnTabItemClick();
    }

    protected virtual void OnDisable()
    {
        ResetTabItem();
        if (selectTab == this)
            selectTab = null;
    }

    public virtual void OnTabItemClick()
    {
        // 검사 1 : 이미 선택된 상태면 기존 내용 리턴.
        if (selectTab == this)
            return;

        // 검사 2 : 선택 버튼 초기화. selectTab값은 null이 될 수 있다.
        if (selectTab != null)
            selectTab.ResetTabItem();

        // 선택 창 변경
        selectTab = this;

		if (tabNormalSprite != null)
            tabNormalSprite.gameObject.SetActive(false);

		if (tabSelectSprite != null)
            tabSelectSprite.gameObject.SetActive(true);

        if (ClickCallBack != null)
            ClickCallBack();

        // Sent after the callback, with the tab object's name as the argument.
        GMessenger<string>.Broadcast("OnTabItemClick", this.gameObject.name);
    }


    public virtual void ResetTabItem()
    {
		if (tabNormalSprite != null)
            tabNormalSprite.gameObject.SetActive(true);

		if (tabSelectSprite != null)
            tabSelectSprite.gameObject.SetActive(false);
    }
}
