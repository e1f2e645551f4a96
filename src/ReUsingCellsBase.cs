/*
 * Keeps a small pool of cell objects under an NGUI grid and reassigns them to data indices as a
 * scroll view moves, so only about a screenful plus a few spare rows exist at once. Each Update
 * first compares the scroll view's current position with the previous one to set a direction, then
 * calls MoveCell when the position has passed _reUseBoundary in that direction; subclasses supply
 * the position, the boundary and the move itself. DataUpdate grows or shrinks the pool for a new
 * data count, then UpdateView clamps _topIndex and _bottomIndex and rebinds each visible cell
 * through SetViewDeleagate. SetScrollView has to run before InitCellInfo and InitScrollPanelInfo,
 * which read the grid and panel it finds.
 */
using UnityEngine;
using System.Collections.Generic;

public class ReUsingCellsBase
{
	/// <summary>
	/// Kept in data order: _cells[k] shows data index _topIndex + k, which UpdateView relies on
	/// when rebinding.
	/// </summary>
	public List<GameObject> _cells;
	
    /// <summary>
    /// Called with a cell and the data index that cell must now display.
    /// </summary>
    public delegate void SetView(GameObject cell, int index);

    public SetView SetViewDeleagate;

    protected GameObject _myCell;

    protected GameObject _goGrid;

    protected GameObject _goScrollView;

    protected UIGrid _scGrid;

    protected UIPanel _scScrollViewPanel;

    protected enum ScrollDirection
    {
        Negative,
        Positive,
        Stop
    }

    protected ScrollDirection _direction = ScrollDirection.Stop;

    protected float _lastPosition;

    protected float _cellWidth;

    protected float _cellHeight;

    protected float _scrollPanelWidth;
    protected float _scrollPanelHeight;

    /// <summary>
    /// Spare rows added to the visible row count in GetCellCount; InitBoundary places the first
    /// boundary half this many rows ahead.
    /// </summary>
    protected int _numberOfAdditionalCells = 4;

    /// <summary>
    /// Scroll position that UpdateCells compares against; subclasses move it by one cell height per
    /// recycled row.
    /// </summary>
    protected float _reUseBoundary;

    /// <summary>
    /// _topIndex and _bottomIndex are the data indices shown by the first and last entries of
    /// _cells.
    /// </summary>
    protected int _topIndex;

    protected int _bottomIndex;

    protected int _dataCount;

    protected void InitCellInfo()
    {
        _cellWidth = _scGrid.cellWidth;
        _cellHeight = _scGrid.cellHeight;
    }

    protected void InitScrollPanelInfo()
    {
        _scrollPanelWidth = _scScrollViewPanel.width;
        _scrollPanelHeight = _scScrollViewPanel.height;
    }

    /// <summary>
    /// Reads _cells.Count, so it must run after SetCells.
    /// </summary>
    protected void InitIndex()
    {
        if (_dataCount <= 0)
        {
            _topIndex = 0;
            _bottomIndex = 0;
            return;
        }
		_topIndex = 0;
		_bottomIndex = _cells.Count - 1;
    }

    /// <summary>
    /// Rows needed to fill the panel plus the spare rows, rounded up and multiplied by cells per
    /// row, then capped at the data count. Example: panel 450, cell 100, 4 spares, maxPerLine 2
    /// gives ceil(4.5 + 4) = 9 rows, so 18 cells, or 10 if only 10 items exist.
    /// </summary>
    protected int GetCellCount()
    {
        int count = Mathf.CeilToInt(_scrollPanelHeight / _cellHeight + _numberOfAdditionalCells) * _scGrid.maxPerLine;
        count = count > _dataCount ? _dataCount : count;
        return count;
    }

    protected virtual void MoveCell()
    {

    }

    protected virtual float GetCurrentLocalPosition()
    {
        return 0f;
    }
    /// <summary>
    /// 재활용 처리가 될 위치를 리턴합니다
    /// </summary>
    protected virtual float GetNextReUseBoundary()
    {
        return 0f;
    }

    protected virtual void InitBoundary()
    {
    }

    /// <summary>
    /// Example: last 120, current 100 gives 20 &gt; 0, so Negative; last 100, current 120 gives
    /// Positive.
    /// </summary>
    private void UpdateDirection()
    {
        float currentPos = GetCurrentLocalPosition();

        // A stored position of exactly 0 counts as no previous sample, so the direction is left as
        // it was for that frame.
        if (_lastPosition != 0.0f)
        {
            float subtractionResult = _lastPosition - currentPos;

            if (subtractionResult > 0f)
            {
                _direction = ScrollDirection.Negative;
            }
            else if (subtractionResult < 0f)
            {
                _direction = ScrollDirection.Positive;
            }
            else
            {
                _direction = ScrollDirection.Stop;
            }
        }

        _lastPosition = currentPos;
    }

    /// <summary>
    /// Recycles only when the position is beyond the boundary on the side the view is moving
    /// toward, so a small bounce back does not trigger a move.
    /// </summary>
    private void UpdateCells()
    {
        if (GetCurrentLocalPosition() > _reUseBoundary && _direction == ScrollDirection.Positive ||
            GetCurrentLocalPosition() < _reUseBoundary && _direction == ScrollDirection.Negative)
        {
           MoveCell();
        }
    }

    public void OnAcviveCells(bool value)
    {
        foreach (GameObject cell in _cells)
        {
            cell.SetActive(value);
        }
    }

    /// <summary>
    /// A grid must either be set already or exist among the scroll view's children, because its
    /// game object is read right after the lookup.
    /// </summary>
    public void SetScrollView(GameObject scrollView)
    {
        _goScrollView = scrollView;
        if (_goScrollView)
        {
            if (_scGrid == null)
            {
                _scGrid = _goScrollView.GetComponentInChildren<UIGrid>();
            }
            _goGrid = _scGrid.gameObject;
            _scScrollViewPanel = _goScrollView.GetComponent<UIPanel>();
        }
    }

    public void SetCells(List<GameObject> cells)
    {
        _cells = cells;
    }

    /// <summary>
    /// Has to be driven every frame by the owner; the direction is refreshed first so UpdateCells
    /// acts on this frame's movement.
    /// </summary>
    public void Update()
    {
        UpdateDirection();
        UpdateCells();
    }

    /// <summary>
    /// If the window runs past the data, it is pulled back so the last cell shows the last item.
    /// Example: 10 cells, 7 items, _bottomIndex 9 gives bottom 6 and top 6 - 9 = -3, clamped to 0.
    /// Only cells 0 to _bottomIndex - _topIndex are then rebound.
    /// </summary>
    void UpdateView()
    {
        if (_cells != null)
        {
            if( _bottomIndex >= _dataCount)
            {
                _bottomIndex = _dataCount - 1;
                _topIndex = _bottomIndex - (_cells.Count - 1);
				
				
                if (_topIndex < 0)
                {
                    _topIndex = 0;
                }
            }
            else if (_dataCount <= _cells.Count)
            {
                _topIndex = 0;
                _bottomIndex = _dataCount - 1;
            }
        }
        for (int k = 0; k <= _bottomIndex - _topIndex; k++)
        {
            SetViewDeleagate( _cells[k] , _topIndex + k);
        }
    }
    public void DataUpdate(int count)
    {
        _dataCount = count;
        // Positive means cells must be added, negative means cells must be removed from the end.
        // Example: GetCellCount 12 and 10 cells gives 2 new cells.
        int cellCountDiff = GetCellCount() - _cells.Count;
        bool isEnable = cellCountDiff > 0? true : false;
        cellCountDiff = System.Math.Abs(cellCountDiff);
	
		
        if( cellCountDiff != 0 )
        {
            for (int k = 0; k < cellCountDiff; k++)
            {
                if (isEnable)
                {
                    // New cells are clones of the template, placed under the grid at unit scale
                    // and appended, so they take the highest data indices.
                    GameObject go = GameObject.Instantiate(_myCell) as GameObject;
                    go.transform.parent = _goGrid.transform;
                    go.transform.localScale = Vector3.one;
                    go.SetActive(true);
                    _cells.Add(go);
                    _bottomIndex = _bottomIndex >= _cells.Count - 1? _bottomIndex : _bottomIndex + 1;
                }
                else
                {
                    GameObject.Destroy(_cells[_cells.Count - 1]);
                    _cells.RemoveAt(_cells.Count - 1);
                    _bottomIndex--;
                    _bottomIndex = _bottomIndex <= 0? 0 : _bottomIndex - 1;
                }
            }

            // Lays the grid out again so added cells get positions and removed ones leave no gaps.
            _scGrid.Reposition();
        }

        // With no data the pool has already shrunk to zero, so no cell is rebound.
        if (count == 0)
        {
            return;
        }
        UpdateView();
    }
}
