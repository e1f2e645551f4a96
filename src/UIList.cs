/*
 * Fills a child UIWrapContent with a fixed number of item instances and hands scrolling to it.
 * CreateItems sets the wrap range and adds or destroys children until there are exactly
 * CreateItemCount. It then names and stacks them from StartItemIndex, passes the click target to
 * each item's UIListItemMessage, lets the wrap content lay them out and resets the scroll view.
 * OnEnable repeats only the scroll reset.
 */
using System.Collections.Generic;
using UnityEngine;


/// <summary>
/// 类似UITable、UITableView的组件
/// 启动之后，会按照CreateItemCount的数量生成Item，并做无限滚动
/// </summary>
public class UIList:MonoBehaviour
{
    public GameObject ItemPrefab;                           //单个Item的预制体
    public GameObject ItemClickCallbackGameObject;         //Item点击回调对象
    private UIWrapContent _content;
    
    public int CreateItemCount;                           //ItemPool会创建指定的数量(<由于Item显示的高度所限，有时候不是全部Item都显示>)
    

    /// <summary>
    /// 开始显示第几个Item
    /// </summary>
    public int StartItemIndex;

    [SerializeField]
    private UIScrollView _scrollView;

    public UIWrapContent WrapContent
    {
        get { return _content; }
    }
    public List<GameObject> Items
    {
        get { return _items; }
    }

    #region Private

    private List<GameObject> _items = new List<GameObject>();

    #endregion

    #region 创建显示单元

    public void CreateItems(int min,int max)
    {
        _content = GetComponentInChildren<UIWrapContent>();
        _content.minIndex = min;
        _content.maxIndex = max;

	    //Item个数不够时，创建Item
        if(_content.transform.childCount < CreateItemCount)
        {
            // New instances are only parented here; the loop below names and positions them.
            for(int i = _content.transform.childCount; i < CreateItemCount; i++)
            {
				GameObject go = Instantiate (ItemPrefab) as GameObject;
				go.transform.parent = _content.transform;
            }
        }
		//Item个数超出时，删掉一些Item
		else
        {
			int count = _content.transform.childCount - CreateItemCount;
			for(int i = 0; i < count; i++)
            {
				// Removes from the front; detaching first takes the item out of childCount at
				// once, so the next GetChild(0) is a different item.
				Transform tran = _content.transform.GetChild(0);
				tran.parent = null;
				DestroyImmediate(tran.gameObject);
            }
        }

        //保存创建好的Item
        _items.Clear();
		
		int itemIndex = StartItemIndex;
		for (int i =0; i<_content.transform.childCount; ++i)
		{
			Transform t= _content.transform.GetChild(i);
			if(t!=null)
			{
				_items.Add(t.gameObject);
			}
		}
        for(int i = 0; i < _items.Count; i++)
        {
            GameObject go = _items[i];
			// Names count up from StartItemIndex: a start of 5 with three items gives 5, 6 and 7,
			// stacked at y 0, itemSize and 2 × itemSize.
			go.name =(itemIndex++).ToString();
			go.transform.parent = _content.transform;
			go.transform.localPosition = new Vector3(0, i * _content.itemSize, 0);
            // false skips inactive children, so their UIListItemMessage components get no callback
            // target.
            UIListItemMessage[] items = go.GetComponentsInChildren<UIListItemMessage>(false);
            foreach (var m in items)
            {
                m.ItemClickCallbackGameObject = ItemClickCallbackGameObject;
            }
        }

        _content.SortBasedOnScrollMovement();
        _content.WrapContent();

        ResetPosition();
    }

    #endregion

    #region Unity Methods
    void OnEnable()
    {
        // Each time the list is enabled, the scroll view returns to its start.
        ResetPosition();
    }
    #endregion

    private void ResetPosition()
    {
        if(_scrollView)
        {
            _scrollView.ResetPosition();
            _scrollView.Scroll(-0.1f);
        }
    }
}
