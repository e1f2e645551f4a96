/*
 * Vertical version of the recycler, driven by the scroll view's local y. Each constructor collects
 * the grid, panel and cell sizes, builds the first pool with PrepareCells, and then sets the
 * boundary and indices; this order matters because GetCellCount needs the sizes and _dataCount.
 * When the base Update finds the boundary crossed, MoveCell repeats a single-cell move once per
 * grid column: it takes the first cell to the end when scrolling Positive, or the last cell to the
 * front when Negative, places it next to its new neighbour and rebinds its data. ResetPosition
 * rebuilds indices, data and boundary after the scroll view has been reset.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReUsingCellsVer : ReUsingCellsBase
{
    public ReUsingCellsVer(GameObject scrollView, 
							GameObject myCell, 
							int dataCount, 
							SetView delegateObj, 
							UIGrid scGrid)
    {
        _myCell = myCell;
        _scGrid = scGrid;
        SetViewDeleagate = delegateObj;
        SetScrollView(scrollView);
        InitCellInfo();
        InitScrollPanelInfo();
        // Set before PrepareCells because GetCellCount caps the pool at the data count.
        _dataCount = dataCount;
        SetCells(PrepareCells(myCell));
        InitBoundary();
        InitIndex();
    }

    public ReUsingCellsVer(GameObject scrollView, 
							GameObject myCell, 
							int dataCount, 
							SetView delegateObj)
    {
        _myCell = myCell;
        SetViewDeleagate = delegateObj;
        SetScrollView(scrollView);
        InitCellInfo();
        InitScrollPanelInfo();
        _dataCount = dataCount;
        SetCells(PrepareCells(myCell));
        InitBoundary();
        InitIndex();
    }

    /// <summary>
    /// Builds the pool in data order, naming each clone with its position and binding it to data
    /// index k, so the first cells show items 0, 1, 2 and so on.
    /// </summary>
    private List<GameObject> PrepareCells(GameObject myCell)
    {
        int cellCount = GetCellCount();
        List<GameObject> cells = new List<GameObject>();
        for (int k = 0; k < cellCount; k++)
        {	
            GameObject go = GameObject.Instantiate(myCell) as GameObject;
            go.transform.parent = _goGrid.transform;
            go.transform.localScale = Vector3.one;
            go.name = myCell.name + "_"+k;
            go.SetActive(true);
            cells.Add( go );

            if (SetViewDeleagate != null)
            {
                SetViewDeleagate(go, k);
            }
        }
        if (_scGrid != null)
        {
            _scGrid.Reposition();
        }
        return cells;
    }

    /// <summary>
    /// Stops at the last data item. The boundary rises by one cell height only when the current top
    /// index starts a row, that is once per row. The first cell then moves to the end; when the new
    /// bottom index starts a row it goes one cell height below the current last cell. Example with
    /// 3 per row: bottom 8 to 9 gives 9 % 3 == 0, so one row lower.
    /// </summary>
    void MoveCellDown()
    {
        if (_bottomIndex >= _dataCount - 1)
        {
            return;
        }

        if (_topIndex % _scGrid.maxPerLine == 0)
        {
            _reUseBoundary = _reUseBoundary + _cellHeight;
        }

        _topIndex++;
        _bottomIndex++;
        float ypos = 0.0f;
        if (_bottomIndex % _scGrid.maxPerLine == 0)
        {
            ypos = -_cellHeight;
        }

        MoveCell(0, _cells.Count - 1, _bottomIndex, ypos);

    }
    /// <summary>
    /// 스크롤 상단으로 이동시 하단 -> 상단으로 재활용됨.
    /// </summary>
    void MoveCellUP()
    {
        if (_topIndex == 0)
        {
            return;
        }

        _topIndex--;
        _bottomIndex--;

        float ypos = 0.0f;

        // When the new top index is the last column of a row, the moved cell starts a new row
        // above the current first cell. Example with 3 per row: top 3 to 2 gives 2 % 3 == 2, so
        // one row higher.
        if (_topIndex % _scGrid.maxPerLine == (_scGrid.maxPerLine - 1))
        {
            ypos = _cellHeight;
        }

        // Lowers the boundary once per row, mirroring the rise in MoveCellDown.
        if (_topIndex % _scGrid.maxPerLine == 0)
        {
            _reUseBoundary = _reUseBoundary - _cellHeight;
        }

        MoveCell( _cells.Count - 1, 0, _topIndex, ypos);
    }

    /// <summary>
    /// The target is read before the list changes, so y comes from the cell that sat at toIndex;
    /// removal and insertion keep _cells in data order. Only y changes, so x and z stay as they
    /// were.
    /// </summary>
    void MoveCell(int fromIndex, int toIndex, int dataIndex, float y)
    {
        GameObject moveObject = _cells[fromIndex];
        GameObject target = _cells[toIndex];
        _cells.RemoveAt(fromIndex);
        _cells.Insert(toIndex, moveObject);
        moveObject.transform.localPosition = new Vector3(moveObject.transform.localPosition.x, target.transform.localPosition.y + y, moveObject.transform.localPosition.z);

        if (SetViewDeleagate != null)
        {
            SetViewDeleagate(moveObject, dataIndex);
        }
    }

    /// <summary>
    /// One boundary crossing moves a whole row, one cell per column.
    /// </summary>
    protected override void MoveCell()
    {
        for (int i = 0; i < _scGrid.maxPerLine; i++)
        {
            switch (_direction)
            {
                case ScrollDirection.Positive:
                    MoveCellDown();
                    break;
                case ScrollDirection.Negative:
                    MoveCellUP();
                    break;
                default:
                    break;
            }
        }
    }

    protected override float GetCurrentLocalPosition()
    {
        return _goScrollView.transform.localPosition.y;
    }

    /// <summary>
    /// Example: y 0, cell height 100, 4 spare rows gives 0 + 100 * (4 / 2) = 200; the division is
    /// integer.
    /// </summary>
    protected override void InitBoundary()
    {
        _reUseBoundary = GetCurrentLocalPosition() + _cellHeight * (_numberOfAdditionalCells / 2);
    }

    /// <summary>
    /// After resizing and rebinding, the scroll view is reset and the panel refreshed; the new
    /// position is then stored as _lastPosition so the next frame sees no movement, and the
    /// boundary is recomputed from it.
    /// </summary>
    public void ResetPosition(int data)
    {
        UIScrollView scrollView = _scScrollViewPanel.GetComponent<UIScrollView>();

        _topIndex = 0;
        _bottomIndex = GetCellCount() - 1;
        DataUpdate(data);
        if (scrollView != null)
        {
            scrollView.ResetPosition();
        }
		_scScrollViewPanel.Refresh();
        _lastPosition = GetCurrentLocalPosition();
        InitBoundary();
    }
	
	
}
