/*
 * Shows a long data list in an NGUI scroll view through a small, fixed pool of recycled cell
 * GameObjects. Cells are cloned from a child template at PrefabPath into the UILoopGrid, either
 * all at once in Start or one per LateUpdate, up to the grid's cellNum. Dragging, momentum,
 * springs and jumps move this transform and shift the panel's clip offset the opposite way. Loop
 * then moves any cell that left the clip region by a whole pool's worth of lines, so a cell's
 * position alone gives its data index through getPositionIndex. Moved or changed cells are queued
 * in ShouldUpdateItems and rebound in LateUpdate through onContentUpdate and UITemplate, while
 * selection, grey and disabled states are lists of data indices that addData and removeData shift
 * and GetCellState merges.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


/// <summary>
/// The UIPanel on the same GameObject supplies the clip region that acts as the viewport; scrolling
/// moves this transform and offsets the panel's clip by the opposite amount, so the visible window
/// slides over the grid.
/// </summary>
[RequireComponent(typeof(UIPanel))]
public class UILoopDraggablePanel : MonoBehaviour
{
    /// <summary>
    /// Direction of the latest movement; Loop only recycles cells that left on the trailing side
    /// for that direction, while None makes it test both sides.
    /// </summary>
    public enum DragDirection
    {
        None = 0,
        Left = 1,
        Right = 2,
        Up = 3,
        Down = 4,
    }

    /// <summary>
    /// Only MomentumAndSpring makes SetPanelOffestRelative animate through SpringPanel; with the
    /// other values it moves instantly.
    /// </summary>
    public enum DragEffect
    {
        None = 0,
        Momentum = 1,
        MomentumAndSpring = 2,
    }

    public enum ShowCondition
    {
        Always = 0,
        OnlyIfNeeded = 1,
        WhenDragging = 2,
    }

    /// <summary>
    /// Callback signatures; wherever a dragPanel argument is passed, it is this panel's GameObject.
    /// </summary>
    public delegate void OnCellAdded(GameObject go);
    public delegate void OnConstrainToBound(Vector3 pos);
    public delegate void OnContentClick(GameObject dragPanel, GameObject item, GameObject target);
    public delegate void OnContentSelected(GameObject dragPanel, GameObject go, bool isSelected);
    public delegate void OnContentUpdate(GameObject dragPanel, GameObject go, object data);
    public delegate void OnDragFinished(GameObject dragPanel);
    public delegate void OnDragStart(GameObject dragPanel);
    public delegate void OnPageIndexChanged(GameObject dragPanel, int index);
    public delegate void OnUpdateFinished(GameObject dragPanel);

    /// <summary>
    /// Invoked from updateSingleItem each time a cell is rebound to the data at its current
    /// position, with that data object.
    /// </summary>
    public OnContentClick onContentClick;
    public OnContentUpdate onContentUpdate;
    public OnContentSelected onContentSelected;
    /// <summary>
    /// Raised from SetPanelOffestRelative for horizontal scrolling only, with the target x position
    /// divided by cellWidth and rounded.
    /// </summary>
    public OnPageIndexChanged onPageIndexChanged;
    public OnUpdateFinished onUpdateFinished;
    /// <summary>
    /// Invoked at the end of CreateCell with each newly cloned cell.
    /// </summary>
    public OnCellAdded onCellAdded;
    
    /// <summary>
    /// When false, shouldMove is always true, constrainToBound springs the content back inside its
    /// range and Awake forces the grid arrangement; when true, dragging needs content larger than
    /// the clip region, and gotoData and constrainToBound do nothing.
    /// </summary>
    public bool disableDragIfFits = false;
    /// <summary>
    /// One-shot request read in LateUpdate, which clears it and forces the widget bounds to be
    /// recalculated on their next use.
    /// </summary>
    public bool repositionClipping = false;
    public UIScrollBar horizontalScrollBar;
    public UIScrollBar verticalScrollBar;
    [HideInInspector]
    public bool restrictWithinPanel = true;
    [HideInInspector]
    public DragEffect dragEffect = DragEffect.MomentumAndSpring;
    [HideInInspector]
    public bool smoothDragStart = true;
    /// <summary>
    /// When true, a drag that pushes content outside its bounds moves it at half speed and halves
    /// the momentum, giving a rubber-band feel.
    /// </summary>
    [HideInInspector]
    public bool iOSDragEmulation = true;
    /// <summary>
    /// Awake overwrites this with Vector3.right or Vector3.up; x is tested first, so the default
    /// Vector3.one selects horizontal scrolling. Drag multiplies each offset by it, which zeroes
    /// motion on the locked axis.
    /// </summary>
    public Vector3 scale = Vector3.one;
    public Vector2 relativePositionOnReset = Vector2.zero;
    /// <summary>
    /// Drag adds offset * 0.01 * momentumAmount to the momentum, blended by momentLerp: with 60 and
    /// 0.125, each drag event adds 0.075 of that event's offset.
    /// </summary>
    public float momentumAmount = 60;
    public float momentLerp = 0.125f;
    public ShowCondition showScrollBars = ShowCondition.OnlyIfNeeded;

    public OnDragStart onDragStart;
    public OnDragFinished onDragFinished;
    public OnConstrainToBound onConstrainToBound;
    public bool updateOnStateChange = false;
    /// <summary>
    /// Zero means no limit; reaching the limit greys every unselected item through
    /// checkSelectItems.
    /// </summary>
    public int maxSelectNum = 10; //选择个数
    public bool selectedCanBeNone = false; //选择列表是否可以全部反选
    /// <summary>
    /// When true, releasing a press snaps the scroll offset to the neighbouring cell boundary in
    /// the drag direction before the range check.
    /// </summary>
    public bool needConstrainToNextCell = false;
    public bool disableDrag = false; //禁用拖动
    /// <summary>
    /// When false, Start creates all cellNum cells in the first frame; otherwise LateUpdate creates
    /// one per frame.
    /// </summary>
    public bool delayCreateCell = true; //延迟创建Cell
    /// <summary>
    /// Static, so setting it pauses cell creation in LateUpdate for every panel of this type at
    /// once.
    /// </summary>
    public static bool stopCreateCell = false;
    #region Private

    Transform mTrans;
    UIPanel mPanel;
    Plane mPlane;
    Vector3 mLastPos;
    Vector3 mMomentum = Vector3.zero;
    Vector3 mStartDragPos;
    bool mPressed = false;
    Bounds mBounds;
    bool mCalculatedBounds = false;
    bool mShouldMove = false;
    bool mIgnoreCallbacks = false;
    /// <summary>
    /// -10 marks that no touch owns the drag; Drag claims the current touch ID and a release by
    /// that same touch frees it.
    /// </summary>
    int mDragID = -10;
    /// <summary>
    /// Total touch delta when dragging started; subtracting it from the touch position stops the
    /// content jumping by the distance already travelled.
    /// </summary>
    Vector2 mDragStartOffset = Vector2.zero;
    bool mDragStarted = false;
    /// <summary>
    /// Pool of cloned cells; CreateCell is only called while the pool is below mGrid.cellNum.
    /// </summary>
    List<GameObject> items = new List<GameObject>();
    /// <summary>
    /// Item data; an item's index here is what getPositionIndex must produce for the cell that
    /// shows it.
    /// </summary>
    public System.Collections.Generic.List<object> datas = new System.Collections.Generic.List<object>();
    /// <summary>
    /// Selected data indices, shifted by addData and removeData so they keep pointing at the same
    /// items.
    /// </summary>
    List<int> mSelects = new List<int>();
    /// <summary>
    /// Cells waiting to be rebound; addUpdateItem keeps each at most once, and LateUpdate drains
    /// the list.
    /// </summary>
    List<GameObject> ShouldUpdateItems = new List<GameObject>();
    /// <summary>
    /// Pending selection recorded by setSelected before Init; CreateCell replays it once enough
    /// cells exist.
    /// </summary>
    int ShouldSelectedIndex = -1;
    bool ShouldSendSelected = true;
    private bool LateSelected = false;
    int ShouldGotoIndex = -1;
    private bool LateGoto = false;

    /// <summary>
    /// Greyed indices are added by checkSelectItems when the selection limit is reached and removed
    /// once below it; disabled indices come from setDisabled and addData.
    /// </summary>
    List<int> mGreys = new List<int>();
    List<int> mDisables = new List<int>();
    /// <summary>
    /// Lowers the threshold in JumpToLine below which a jump goes to the very start.
    /// </summary>
    public int jumpOffest = 0;
    /// <summary>
    /// itemLine is the number of grid lines in the cell pool and the distance, in lines, a cell
    /// jumps when recycled; clipLine is how many lines the clip region spans, rounded up.
    /// </summary>
    int itemLine = 0, clipLine = 0;
    public UITexture loopBG;
    /// <summary>
    /// Cleared by setData and set once cells exist for the data; Drag ignores input until then and
    /// LateUpdate waits for it before invoking callBack.
    /// </summary>
    bool loadComplete = false;
    /// <summary>
    /// Invoked once from LateUpdate after loadComplete becomes true, then cleared.
    /// </summary>
    public Action callBack = null;
    SpringPanel sp;
    /// <summary>
    /// Number of grid lines the data fills, e.g. 7 items at 3 per line gives 3; it sets the scroll
    /// range and the scroll bar sizes.
    /// </summary>
    public int dataLine;
    bool mSave = false;
    DragDirection direction;
    #endregion
    
    /// <summary>
    /// Each access builds a new array, so changing it does not affect the selection.
    /// </summary>
    public int[] selects { get { return mSelects.ToArray(); } }
    public int[] greys { get { return mGreys.ToArray(); } }
    public int[] disables { get { return mDisables.ToArray(); } }

    [SerializeField]
    private UILoopGrid mGrid;

    /// <summary>
    /// Scroll axis chosen in Awake; with disableDragIfFits false it is perpendicular to the grid's
    /// fill arrangement.
    /// </summary>
    UILoopGrid.Arrangement scrollDir;
    /// <summary>
    /// Local position at Awake; JumpToPosition offsets from it, so jumps are absolute rather than
    /// cumulative.
    /// </summary>
    Vector3 cachePos;//cache panél pos;
    Vector3 cacheLocalTransformPos;
    /// <summary>
    /// Panel used by this scroll view.
    /// </summary>

    public UIPanel panel { get { return mPanel; } }

    public UILoopGrid Grid { get { return mGrid; } }

    /// <summary>
    /// Only set when smoothDragStart is on: true from the first drag event until the next press.
    /// </summary>
    public bool IsDraging()
    {
        return mDragStarted;
    }

    /// <summary>
    /// Calculate the bounds used by the widgets.
    /// </summary>
    public Bounds bounds
    {
        // Calculated lazily and cached until mCalculatedBounds is cleared by Press, CreateCell or
        // a repositionClipping request; the bounds are the grid's widgets relative to this
        // transform.
        get
        {
            if (!mCalculatedBounds)
            {
                mCalculatedBounds = true;
                mBounds = NGUIMath.CalculateRelativeWidgetBounds(mTrans, mGrid.transform, true);
            }
            return mBounds;
        }
    }


    private string _prefabPath;
    /// <summary>
    /// Path of the child under this transform that CreateCell clones; it must be set before the
    /// first cell is created.
    /// </summary>
    public string PrefabPath
    {
        get
        {
            return _prefabPath;
        }
        set
        {
            _prefabPath = value;
        }
    }
    /// <summary>
    /// Returns whether the contents of this draggable panel can move horizontally.
    /// </summary>

    public virtual bool shouldMoveHorizontally
    {
        get
        {
            // With soft clipping the softness on both sides counts, e.g. content 500 wide plus 2 *
            // 10 softness against a 510 wide panel gives true.
            float size = bounds.size.x;

            if (mPanel.clipping == UIDrawCall.Clipping.SoftClip) size += mPanel.clipSoftness.x * 2f;
            return size > mPanel.width;
        }
    }

    /// <summary>
    /// Returns whether the contents of this draggable panel can move vertically.
    /// </summary>

    public virtual bool shouldMoveVertically
    {
        get
        {
            float size = bounds.size.y;

            if (mPanel.clipping == UIDrawCall.Clipping.SoftClip) size += mPanel.clipSoftness.y * 2f;
            return size > mPanel.height;
        }
    }

    /// <summary>
    /// Whether the scroll view should actually be draggable depending on whether the dragged direction is actually draggable.
    /// </summary>

    protected virtual bool shouldMove
    {
        get
        {
            // Unless disableDragIfFits is set the view is always draggable; otherwise it may move
            // only if the content sticks out past half the clip size on an axis whose scale is not
            // zero.
            if (!disableDragIfFits) return true;

            if (mPanel == null) mPanel = GetComponent<UIPanel>();

            Vector4 clip = mPanel.finalClipRegion;
            Bounds b = bounds;

            // A zero clip size on an axis makes the screen size the half-extent for that axis.
            float hx = (clip.z == 0f) ? Screen.width : clip.z * 0.5f;
            float hy = (clip.w == 0f) ? Screen.height : clip.w * 0.5f;

            if (!Mathf.Approximately(scale.x, 0f))
            {
                if (b.min.x < clip.x - hx) return true;
                if (b.max.x > clip.x + hx) return true;
            }

            if (!Mathf.Approximately(scale.y, 0f))
            {
                if (b.min.y < clip.y - hy) return true;
                if (b.max.y > clip.y + hy) return true;
            }
            return false;
        }
    }
    /// <summary>
    /// When true each new selection clears the previous one; when false up to maxSelectNum items
    /// may be selected together.
    /// </summary>
    public bool isSingleSelection = true;
    /// <summary>
    /// Current momentum, exposed just in case it's needed.
    /// </summary>

    public Vector3 currentMomentum { get { return mMomentum; } set { mMomentum = value; mShouldMove = true; } }

    /// <summary>
    /// Set by Init; before that, setSelected defers its click replay and gotoData only jumps.
    /// </summary>
    bool mIsInit = false;
    private string _CellRenderName = string.Empty;

    /// <summary>
    /// Pairs with the subscription made in Awake.
    /// </summary>
    void OnDestroy()
    {
        if (mPanel != null) mPanel.onGeometryUpdated -= OnPanelChange;
    }

    /// <summary>
    /// Called by the panel after its geometry is rebuilt.
    /// </summary>
    void OnPanelChange()
    {
        UpdatePanelChange(true);
    }

    /// <summary>
    /// Caches components, picks the scroll axis from scale and derives the line counts that Loop
    /// and JumpToLine depend on, so the grid's cellNum, maxPerLine and cell sizes must be set
    /// before this runs.
    /// </summary>
    void Awake()
    {
        mTrans = transform;
        mPanel = GetComponent<UIPanel>();
        mPanel.cullWhileDragging = false;
        mPanel.onGeometryUpdated += OnPanelChange;
        if (mGrid == null)
        {
            // Falls back to the first UILoopGrid found in the children when none is assigned.
            mGrid = gameObject.GetComponentInChildren<UILoopGrid>();
        }
        // The grid fills lines across the scroll axis: horizontal scrolling uses the Vertical
        // arrangement (cells stack in columns) and vertical scrolling uses Horizontal (cells fill
        // rows).
        if (Mathf.Approximately(scale.x, 1f))
        {
            this.scale = Vector3.right;
            if (!disableDragIfFits)
                this.mGrid.arrangement = UILoopGrid.Arrangement.Vertical;
            scrollDir = UILoopGrid.Arrangement.Horizontal;
        }
        else if (Mathf.Approximately(scale.y, 1f))
        {
            this.scale = Vector3.up;
            if (!disableDragIfFits)
                this.mGrid.arrangement = UILoopGrid.Arrangement.Horizontal;
            scrollDir = UILoopGrid.Arrangement.Vertical;
        }
        else
        {
        }
        // Guards the divisions by maxPerLine used throughout the class.
        if (this.mGrid.maxPerLine <= 0) //用于横或竖齐整的情况。
        {
            this.mGrid.maxPerLine = 1;
        }


        // Whole lines in the pool: cellNum 12 with maxPerLine 3 gives 4, so a cell leaving one end
        // moves 4 lines to the other.
        itemLine = mGrid.cellNum / mGrid.maxPerLine;
        if (scrollDir == UILoopGrid.Arrangement.Vertical)
        {
            // A 500 high clip with 120 high cells gives ceil(4.17) = 5 lines.
            clipLine = Mathf.CeilToInt(mPanel.finalClipRegion.w / mGrid.cellHeight);
        }
        else
        {
            clipLine = Mathf.CeilToInt(mPanel.finalClipRegion.z / mGrid.cellWidth);
        }

        cachePos = panel.transform.localPosition;
        cacheLocalTransformPos = this.transform.localPosition;
    }

    // Use this for initialization
    void Start()
    {
        // Without delayed creation the whole pool is built now; Init runs here first so LateUpdate
        // does not run it again.
        if (delayCreateCell == false)
        {
            Init();
            for (int i = 0; i < mGrid.cellNum; i++)
            {
                CreateCell();
            }
        }
    }

    /// <summary>
    /// Runs once, from Start or the first LateUpdate: it gives the grid a minimal depth-0 UIWidget
    /// and sizes the scroll bars.
    /// </summary>
    void Init()
    {
        mIsInit = true;
        var t = mGrid.gameObject;
        var mGridWidget = t.AddComponent<UIWidget>();
        mGridWidget.width = mGridWidget.minWidth;
        mGridWidget.height = mGridWidget.minHeight;
        mGridWidget.depth = 0;
        InitBars();
    }

    /// <summary>
    /// Restrict the scroll view's contents to be within the scroll view's bounds.
    /// </summary>

    public bool RestrictWithinBounds(bool instant, Vector2 min, Vector2 max)
    {
        // Offsets of 1 unit or less are ignored; larger ones go through SetPanelOffestRelative.
        Vector3 constraint = mPanel.CalculateConstrainOffset(min, max);
        if (constraint.magnitude > 1f)
        {
            SetPanelOffestRelative(instant, constraint);
            return true;
        }
        return false;
    }

    /// <summary>
    /// Moving by the current clip offset brings it to zero, because MoveRelative subtracts the move
    /// from the clip offset. Before the start the content returns to the start; past the end it
    /// returns to GetScrollMaxValue. With onlyMax any offset at all returns to the start, which is
    /// used when the data is shorter than the view.
    /// </summary>
    public bool RestrictWithinPanel(bool instant,bool onlyMax)
    {
        if (scrollDir == UILoopGrid.Arrangement.Horizontal)
        {
            if (mPanel.clipOffset.x < 0 || (onlyMax && mPanel.clipOffset.x > 0))
            {
                SetPanelOffestRelative(instant, new Vector3(mPanel.clipOffset.x, 0));
                return true;
            }
            else if (!onlyMax)
            {
                if (mPanel.clipOffset.x > dataLine * mGrid.cellWidth - mPanel.finalClipRegion.z)
                {
                    SetPanelOffestRelative(instant, new Vector3(mPanel.clipOffset.x - GetScrollMaxValue(), 0));
                    return true;
                }
            }
        }
        else
        {
            // Scrolling down makes clipOffset.y negative, so positive values lie above the start.
            if (mPanel.clipOffset.y > 0 || (onlyMax && mPanel.clipOffset.y < 0))
            {
                SetPanelOffestRelative(instant, new Vector3(0, mPanel.clipOffset.y));
                return true;
            }
            else if (!onlyMax)
            {
                // With 10 lines of 100 and a 400 high clip the limit is -600, and the move leaves
                // clipOffset.y at exactly -600.
                if (mPanel.clipOffset.y < -(dataLine * mGrid.cellHeight - mPanel.finalClipRegion.w))
                {
                    SetPanelOffestRelative(instant, new Vector3(0, mPanel.clipOffset.y + GetScrollMaxValue()));
                    return true;
                }
            }
        }
        return false;
    }
    /// <summary>
    /// Moves the content by a relative amount rounded to whole units: with MomentumAndSpring and
    /// instant false a SpringPanel animates towards the target and momentum halves; otherwise the
    /// move is immediate and momentum stops.
    /// </summary>
    public void SetPanelOffestRelative(bool instant, Vector3 pos)
    {
        pos.x = Mathf.Round(pos.x);
        pos.y = Mathf.Round(pos.y);
        if (!instant && dragEffect == DragEffect.MomentumAndSpring)
        {
            SpringPanel.Begin(mPanel.gameObject, mTrans.localPosition + pos, 13f);
            sp = GetComponent<SpringPanel>();
            mMomentum *= 0.5f;
        }
        else
        {
            MoveRelative(pos);
            mMomentum = Vector3.zero;
        }

        // The page index uses the target position, e.g. x = -480 with 240 wide cells gives page 2.
        if (onPageIndexChanged != null && scrollDir == UILoopGrid.Arrangement.Horizontal)
        {
            Vector2 tmpV2 = mTrans.localPosition + pos;
            onPageIndexChanged(gameObject, Mathf.RoundToInt(Mathf.Abs(tmpV2.x) / mGrid.cellWidth));
        }
    }

    /// <summary>
    /// Stops momentum and any running spring; it runs before manual positioning so a spring does
    /// not pull the content back afterwards.
    /// </summary>
    public void DisableSpring()
    {
        mMomentum = Vector3.zero;
        sp = GetComponent<SpringPanel>();
        if (sp != null)
        {
            sp.enabled = false;
        }
    }

    /// <summary>
    /// True while a spring animation is running; LateUpdate uses it to keep scroll bars and
    /// recycling in step.
    /// </summary>
    public bool IsSprint()
    {
        return sp != null && sp.enabled;
    }

    /// <summary>
    /// Only re-evaluates mShouldMove, and only when a scroll bar is assigned.
    /// </summary>
    public void UpdatePanelChange(bool recalculateBounds)
    {
        if (mPanel == null)
        {
            return;
        }

        if (horizontalScrollBar != null || verticalScrollBar != null)
        {
            if (recalculateBounds) mShouldMove = shouldMove;
        }
    }

    /// <summary>
    /// Distance scrolled from the start, positive on both axes because vertical scrolling makes
    /// clipOffset.y negative.
    /// </summary>
    public float GetScrollValue()
    {
        if (scrollDir == UILoopGrid.Arrangement.Vertical)
        {
            return -mPanel.clipOffset.y;
        }
        else
        {
            return mPanel.clipOffset.x;
        }
    }

    //页，左下角开始
    public float GetScrollPage()
    {
        // Scroll distance in cell lines, e.g. 360 scrolled with 120 high cells is 3.
        if (scrollDir == UILoopGrid.Arrangement.Vertical)
        {
            return GetScrollValue() / mGrid.cellHeight;
        }
        else
        {
            return GetScrollValue() / mGrid.cellWidth;
        }
    }

    public float GetScrollPageLength()
    {
        if (scrollDir == UILoopGrid.Arrangement.Vertical)
        {
            return Mathf.Max(0, mPanel.finalClipRegion.w);
        }
        else
        {
            return Mathf.Max(0, mPanel.finalClipRegion.z);
        }
    }

    /// <summary>
    /// Largest scroll distance, zero when the data fits: 12 lines of 100 in a 500 clip give 700.
    /// </summary>
    public float GetScrollMaxValue()
    {
        if (scrollDir == UILoopGrid.Arrangement.Vertical)
        {
            return Mathf.Max(0, mGrid.cellHeight * dataLine - mPanel.finalClipRegion.w);
        }
        else
        {
            return Mathf.Max(0, mGrid.cellWidth * dataLine - mPanel.finalClipRegion.z);
        }
    }

    /// <summary>
    /// Update the visible scroll bars.
    /// </summary>
    public virtual void UpdateScrollbars(bool recalculateBounds)
    {
        // Updates only the bar for the scroll axis: its value is the scrolled fraction and its
        // length the visible fraction, shortened by any overshoot past either end.
        if (mPanel == null)
        {
            return;
        }
        if (horizontalScrollBar != null || verticalScrollBar != null)
        {
            if (recalculateBounds) mShouldMove = shouldMove;
            // Keeps OnHorizontalBar and OnVerticalBar from feeding the value set here back into
            // SetDragAmount.
            mIgnoreCallbacks = true;

            if (scrollDir == UILoopGrid.Arrangement.Vertical)
            {
                if (verticalScrollBar)
                {
                    float barSize = GetScrollValue() / GetScrollMaxValue();
                    float realSize = mPanel.finalClipRegion.w / (mGrid.cellHeight * dataLine);
                    verticalScrollBar.value = barSize;
                    // With a visible fraction of 0.4, a value of -0.1 gives a bar 0.3 long and a
                    // value of 1.2 gives 0.2.
                    verticalScrollBar.barSize = barSize < 0 ? (realSize + barSize) : barSize > 1 ? realSize + (1 - barSize) : realSize;
                    if (verticalScrollBar.foregroundWidget != null)
                    {
                        // The handle is hidden when 90% or more of the content is visible or there
                        // is no data.
                        verticalScrollBar.foregroundWidget.enabled = realSize < 0.9f && dataLine > 0;
                    } 
                }
            }
            else
            {
                if (horizontalScrollBar)
                {
                    float barSize = GetScrollValue() / GetScrollMaxValue();
                    float realSize = mPanel.finalClipRegion.z / (mGrid.cellWidth * dataLine);
                    horizontalScrollBar.value = barSize;
                    horizontalScrollBar.barSize = barSize < 0 ? (realSize + barSize) : barSize > 1 ? realSize + (1 - barSize) : realSize;
                    if (horizontalScrollBar.foregroundWidget != null)
                    {
                        horizontalScrollBar.foregroundWidget.enabled = realSize < 0.9f&& dataLine > 0;
                    } 
                }
            }
            mIgnoreCallbacks = false;
        }
    }

    /// <summary>
    /// Set the scroll bar values in case they were specified.
    /// </summary>

    public void SetDragAmount(float scrollValue, bool updateScrollbars)
    {
        // The bar callbacks pass false so the bar is not rewritten while it is being dragged;
        // every cell is queued because the jump can change which data each one shows.
        JumpToPercent(scrollValue);
        addUpdateItem();
        if (updateScrollbars) UpdateScrollbars(false);
    }

    public void ScrollToIndex(int index)
    {
        DisableSpring();
        if (scrollDir == UILoopGrid.Arrangement.Vertical)
        {
            ScrollTo(index * mGrid.cellHeight);
        }
        else
        {
            ScrollTo(index * mGrid.cellWidth);
        }
    }


    /// <summary>
    /// Scrolls to the absolute distance value rather than by it: the relative move is computed from
    /// the current clip offset so the clip offset ends at value, animated by a spring when
    /// dragEffect allows.
    /// </summary>
    public void ScrollTo(float value)
    {
        if (scrollDir == UILoopGrid.Arrangement.Vertical)
        {
            SetPanelOffestRelative(false, new Vector3(0, mPanel.clipOffset.y + value));
        }
        else
        {
            SetPanelOffestRelative(false, new Vector3(mPanel.clipOffset.x - value, 0));
        }
    }
    /// <summary>
    /// Horizontal scroll bar callback.
    /// </summary>

    public void OnHorizontalBar()
    {
        // Both bar callbacks read the bar for the current scroll axis, so either one can be wired
        // to either bar.
        if (!mIgnoreCallbacks)
        {
            float val = 0f;
            if (scrollDir == UILoopGrid.Arrangement.Vertical)
            {
                val = verticalScrollBar != null ? verticalScrollBar.value : 0f;
            }
            else
            {
                val = horizontalScrollBar != null ? horizontalScrollBar.value : 0f;
            }
            SetDragAmount(val, false);
        }
    }

    /// <summary>
    /// Vertical scroll bar callback.
    /// </summary>

    public void OnVerticalBar()
    {
        if (!mIgnoreCallbacks)
        {
            float val = 0f;
            if (scrollDir == UILoopGrid.Arrangement.Vertical)
            {
                val = verticalScrollBar != null ? verticalScrollBar.value : 0f;
            }
            else
            {
                val = horizontalScrollBar != null ? horizontalScrollBar.value : 0f;
            }
            SetDragAmount(val, false);
        }
    }

    /// <summary>
    /// Move the panel by the specified amount.
    /// </summary>

    public void MoveRelative(Vector3 relative, bool limited = true)
    {
        // Each step is clamped to 90% of a cell per axis and rounded, e.g. with 200 wide cells a
        // 500 move becomes 180, so one call moves less than one cell.
        if (limited)
        {
            float relativeX = Mathf.Min(mGrid.cellWidth * 0.9f, relative.x);
            relativeX = Mathf.Max(-mGrid.cellWidth * 0.9f, relativeX);
            float relativeY = Mathf.Min(mGrid.cellHeight * 0.9f, relative.y);
            relativeY = Mathf.Max(-mGrid.cellHeight * 0.9f, relativeY);
            relative = new Vector3(Mathf.Round(relativeX), Mathf.Round(relativeY), Mathf.Round(relative.z));
        }
        // Moving the transform and subtracting the same amount from the clip offset keeps the clip
        // rectangle fixed on screen while the content moves.
        mTrans.localPosition += relative;
        Vector2 co = mPanel.clipOffset;
        co.x -= relative.x;
        co.y -= relative.y;
        mPanel.clipOffset = co;
        UpdateScrollbars(false);
    }

    /// <summary>
    /// Move the panel to the specified destination.
    /// </summary>
    public void MoveAbsolute(Vector3 absolute, bool limited = true)
    {
        // Converts a world-space offset into this transform's local space by transforming both the
        // point and the origin and taking the difference.
        Vector3 a = mTrans.InverseTransformPoint(absolute);
        Vector3 b = mTrans.InverseTransformPoint(Vector3.zero);
        MoveRelative(a - b, limited);
    }

    /// <summary>
    /// Created to be used on 1 finger drags.
    /// </summary>
    public void Press(bool pressed)
    {
        // A press stops momentum and springs and sets up the drag plane; a release snaps and
        // constrains the content and raises onDragFinished. If the content cannot move, the method
        // returns before mPressed changes.
        if (smoothDragStart && pressed)
        {
            mDragStarted = false; mDragStartOffset = Vector2.zero;
        }

        if (enabled && NGUITools.GetActive(gameObject))
        {
            // Only the touch that started the drag frees the drag ID.
            if (!pressed && mDragID == UICamera.currentTouchID) mDragID = -10;

            // Bounds are recalculated on each press so content added since the last drag counts.
            mCalculatedBounds = false;
            mShouldMove = shouldMove;
            if (!mShouldMove) return;
            mPressed = pressed;

            if (pressed)
            {
                // Remove all momentum on press
                mMomentum = Vector3.zero;
                DisableSpring();
                // Store the hit position
                mLastPos = UICamera.lastHit.point;
                // The press point is kept so the release can compute the whole drag vector.
                mStartDragPos = mLastPos;
                // Create the plane to drag along
                mPlane = new Plane(mTrans.rotation * Vector3.back, mLastPos);

                // Ensure that we're working with whole numbers, keeping the widgets aligned
                Vector2 co = mPanel.clipOffset;
                co.x = Mathf.Round(co.x);
                co.y = Mathf.Round(co.y);
                mPanel.clipOffset = co;

                Vector3 v = mTrans.localPosition;
                v.x = Mathf.Round(v.x);
                v.y = Mathf.Round(v.y);
                mTrans.localPosition = v;
            }
            else
            {
                firstDrag = false;
                if (needConstrainToNextCell)
                {
                    // The drag vector, release point minus press point, picks which neighbouring
                    // cell boundary to snap to.
                    constrainToNextCell(UICamera.lastHit.point - mStartDragPos);
                }
                // onConstrainToBound gets the same drag vector, but only when the content was
                // outside its range.
                if (constrainToBound())
                {
                    if (onConstrainToBound != null)
                        onConstrainToBound(UICamera.lastHit.point - mStartDragPos);
                }

                if (onDragFinished != null)
                    onDragFinished(gameObject);
            }
        }
    }

    private bool firstDrag = false;
    private bool moveNow = false;
    bool isSprint = false;

    /// <summary>
    /// Drag the object along the plane.
    /// </summary>
    public void Drag()
    {
        // Input is ignored while disableDrag is set, before the cells are loaded, or when the
        // content cannot move.
        if (disableDrag) return;
        if (!loadComplete) return;
        if (enabled && NGUITools.GetActive(gameObject) && mShouldMove)
        {
            if (mDragID == -10)
                mDragID = UICamera.currentTouchID;

            // BasedOnDelta lets NGUI decide from the drag distance whether the touch still counts
            // as a click.
            UICamera.currentTouch.clickNotification = UICamera.ClickNotification.BasedOnDelta;

            // On the first drag event with smoothDragStart, the delta already travelled is stored
            // and onDragStart fires once; Press clears mDragStarted again.
            if (smoothDragStart && !mDragStarted)
            {
                mDragStarted = true;
                mDragStartOffset = UICamera.currentTouch.totalDelta;

                if (onDragStart != null)
                    onDragStart(gameObject);
            }

            // Create a ray and an offset
            Ray ray = smoothDragStart ?
                UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos - mDragStartOffset) :
                UICamera.currentCamera.ScreenPointToRay(UICamera.currentTouch.pos);

            // Advance the current position
            float dist = 0f;

            // The touch ray is intersected with the plane set up in Press, and the hit point minus
            // the previous one is this event's offset; momentum then grows by a share of it.
            if (mPlane.Raycast(ray, out dist))
            {
                Vector3 currentPos = ray.GetPoint(dist);
                Vector3 offset = currentPos - mLastPos;
                mLastPos = currentPos;

                if (Mathf.Abs(offset.x) >= 0.0001f || Mathf.Abs(offset.y) >= 0.0001f)
                {
                    // The offset is scaled in local space by scale divided by the grid's local
                    // scale, which removes motion on the locked axis and compensates for a scaled
                    // grid.
                    offset = mTrans.InverseTransformDirection(offset);
                    // The first noticeable movement sets moveNow, which the MoveAbsolute calls
                    // below depend on.
                    if (!firstDrag)
                    {
                        firstDrag = true;
                        moveNow = true;
                    }
                    Vector3 tmpV = mGrid.transform.localScale;
                    offset.Scale(new Vector3(scale.x / tmpV.x, scale.y / tmpV.y, scale.z / tmpV.z));
                    offset = mTrans.TransformDirection(offset);
                }
                // An offset of zero on the scroll axis counts as Down or Left, so Loop still
                // checks one side.
                direction = DragDirection.None;
                if (scrollDir == UILoopGrid.Arrangement.Vertical)
                {
                    if (offset.y > 1e-05f)
                    {
                        direction = DragDirection.Up;
                    }
                    else
                    {
                        direction = DragDirection.Down;
                    }
                }
                else
                {
                    if (offset.x > 1e-05f)
                    {
                        direction = DragDirection.Right;
                    }
                    else
                    {
                        direction = DragDirection.Left;
                    }
                }

                // Adjust the momentum
                mMomentum = Vector3.Lerp(mMomentum, mMomentum + offset * (0.01f * momentumAmount), momentLerp);

                // Move the scroll view
                if (!iOSDragEmulation)
                {
                    if (moveNow)
                        MoveAbsolute(offset,true);
                }
                else
                {
                    // When the content is already outside its bounds it follows the finger at half
                    // speed and loses half its momentum.
                    Vector3 constraint = mPanel.CalculateConstrainOffset(bounds.min, bounds.max);

                    if (constraint.magnitude > 0.001f)
                    {
                        if (moveNow)
                            MoveAbsolute(offset * 0.5f,true);
                        mMomentum *= 0.5f;
                    }
                    else
                    {
                        if (moveNow)
                            MoveAbsolute(offset,true);
                    }
                }
                // Recycles cells after each move so those that left the clip region reappear on
                // the other side.
                Loop(direction);
            }
        }
    }

    /// <summary>
    /// Derives the direction from the sign of an offset on the scroll axis and stores it in the
    /// direction field before looping.
    /// </summary>
    public void Loop(Vector3 offest)
    {
        direction = DragDirection.None;
        if (scrollDir == UILoopGrid.Arrangement.Vertical)
        {
            if (offest.y > 1e-05f)
            {
                direction = DragDirection.Up;
            }
            else
            {
                direction = DragDirection.Down;
            }
        }
        else
        {
            if (offest.x > 1e-05f)
            {
                direction = DragDirection.Right;
            }
            else
            {
                direction = DragDirection.Left;
            }
        }
        Loop(direction);
    }

    public void Loop(DragDirection direction)
    {

        for (int i = 0; i < items.Count; i++)
        {
            Loop(direction, items[i]);
        }
    }

    /// <summary>
    /// Moves one cell lying wholly past a clip edge on the side implied by direction by itemLine
    /// lines at a time, until it no longer lies past that edge or the next position would map
    /// outside the data. Each move queues the cell for rebinding, and the loops let one call cover
    /// large jumps.
    /// </summary>
    public void Loop(DragDirection direction, GameObject go)
    {
        Vector4 panelRect = mPanel.finalClipRegion;
        // Clip region corners in panel space, from its centre (x, y) and size (z, w).
        Vector2 panelMinRect = new Vector2(panelRect.x - panelRect.z / 2, panelRect.y - panelRect.w / 2);
        Vector2 panelMaxRect = new Vector2(panelRect.x + panelRect.z / 2, panelRect.y + panelRect.w / 2);
        Bounds widgetRect = NGUIMath.CalculateRelativeWidgetBounds(mTrans, go.transform, true);
        if (scrollDir == UILoopGrid.Arrangement.Horizontal)
        {
            if (direction == DragDirection.Left||direction==DragDirection.None)
            {
                // Content moved left: a cell whose right edge is left of the clip moves right by
                // itemLine columns, e.g. 200 wide cells and itemLine 5 take x = 0 to x = 1000.
                while (widgetRect.max.x < panelMinRect.x)
                {
                    Vector3 tmpPos = go.transform.localPosition;
                    float offset = mGrid.cellWidth * itemLine;
                    tmpPos = new Vector3(tmpPos.x + offset, tmpPos.y, tmpPos.z);
                    // Stops at the end of the data so no cell is moved past the last item.
                    if (getPositionIndex(tmpPos) > datasCount - 1)
                        break;
                    go.transform.localPosition = tmpPos;
                    addUpdateItem(go);
                    widgetRect = NGUIMath.CalculateRelativeWidgetBounds(mTrans, go.transform, true);
                }
            }
            if (direction == DragDirection.Right|| direction == DragDirection.None)
            {
                // Content moved right: a cell beyond the right edge moves back by itemLine
                // columns, stopping before index 0.
                while (widgetRect.min.x > panelMaxRect.x)
                {
                    Vector3 tmpPos = go.transform.localPosition;
                    float offset = -mGrid.cellWidth * itemLine;
                    tmpPos = new Vector3(tmpPos.x + offset, tmpPos.y, tmpPos.z);
                    if (getPositionIndex(tmpPos) < 0)
                        break;
                    go.transform.localPosition = tmpPos;
                    addUpdateItem(go);
                    widgetRect = NGUIMath.CalculateRelativeWidgetBounds(mTrans, go.transform, true);
                }
            }
        }
        else
        {
            if (direction == DragDirection.Up|| direction == DragDirection.None)
            {
                // Content moved up: a cell whose bottom is above the clip top moves down by
                // itemLine rows, stopping past the last item; the Down branch mirrors this towards
                // index 0.
                while (widgetRect.min.y > panelMaxRect.y)
                {
                    Vector3 tmpPos = go.transform.localPosition;
                    float offest = -mGrid.cellHeight * itemLine;
                    tmpPos = new Vector3(tmpPos.x, tmpPos.y + offest, tmpPos.z);
                    if (getPositionIndex(tmpPos) > datasCount - 1)
                        break;
                    go.transform.localPosition = tmpPos;
                    addUpdateItem(go);
                    widgetRect = NGUIMath.CalculateRelativeWidgetBounds(mTrans, go.transform, true);
                }
            }
            if (direction == DragDirection.Down|| direction == DragDirection.None)
            {
                while (widgetRect.max.y < panelMinRect.y)
                {
                    Vector3 tmpPos = go.transform.localPosition;
                    float offset = mGrid.cellHeight * itemLine;
                    tmpPos = new Vector3(tmpPos.x, tmpPos.y + offset, tmpPos.z);
                    if (getPositionIndex(tmpPos) < 0)
                        break;
                    go.transform.localPosition = tmpPos;
                    addUpdateItem(go);
                    widgetRect = NGUIMath.CalculateRelativeWidgetBounds(mTrans, go.transform, true);
                }
            }
        }
    }

    /// <summary>
    /// Queues a cell once, however many times it moves before LateUpdate rebinds it.
    /// </summary>
    private void addUpdateItem(GameObject item)
    {
        if (ShouldUpdateItems.IndexOf(item) < 0)
            ShouldUpdateItems.Add(item);
    }

    /// <summary>
    /// Queues the whole pool, used after changes that can alter what any cell shows.
    /// </summary>
    public void addUpdateItem()
    {
        foreach (GameObject _tmp in items)
        {
            addUpdateItem(_tmp);
        }
    }

    /// <summary>
    /// Rebinds every cell immediately instead of waiting for LateUpdate.
    /// </summary>
    public void updateScrollListItems()
    {
        if (items != null && items.Count > 0)
        {
            foreach (GameObject _tmp in items)
            {
                updateSingleItem(_tmp);
            }
        }
    }
    private UILoopDraggablePanelContents temp;
    private UITemplate[] templates;
    private UITemplate template;
    /// <summary>
    /// Binds one cell to the data at its grid position: with data it is activated, given its merged
    /// state, passed to onContentUpdate, and its first UITemplate gets the data and selected flag;
    /// without data, such as positions past the last item, it is hidden.
    /// </summary>
    private void updateSingleItem(GameObject go)
    {
        if (go == null) return;
        // Takes the first UILoopDraggablePanelContents in the cell or its children, inactive ones
        // included; CreateCell adds one to each cell it creates when missing.
        temp = go.GetComponentsInChildren<UILoopDraggablePanelContents>(true)[0];
        object data = getData(go);
        if (data != null)
        {
            NGUITools.SetActive(go, true);
            temp.state = GetCellState(go);
            System.Object data0 = getData(go);
            if (onContentUpdate != null)
            {
                onContentUpdate(gameObject, go, data0);
            }
            templates = go.GetComponentsInChildren<UITemplate>(true);
            template = templates.Length > 0 ? templates[0] : null;
            if (template != null)
            {

                template.data = data0;
                template.selected = temp.state == UILoopDraggablePanelContents.State.Selected;
            }
        }
        else
        {
            NGUITools.SetActive(go, false);
        }
    }

    /// <summary>
    /// Resets the look of selected and greyed cells to Normal while leaving disabled ones; the
    /// index lists are not changed here.
    /// </summary>
    public void resetSelectItems()
    {
        if (items != null && items.Count > 0)
        {
            foreach (GameObject _tmp in items)
            {
                resetSelectItems(_tmp);
            }
        }
    }

    //反选所有
    private void resetSelectItems(GameObject go)
    {
        UILoopDraggablePanelContents tmp = go.GetComponentsInChildren<UILoopDraggablePanelContents>(true)[0];
        if (tmp.state != UILoopDraggablePanelContents.State.Disabled)
        {
            tmp.state = UILoopDraggablePanelContents.State.Normal;
        }
    }

    //整理灰色状态
    private bool checkSelectItems()
    {
        // Keeps greys in step with the limit: at maxSelectNum selections every unselected index is
        // greyed, otherwise all greys are removed. Returns true when the limit branch finds
        // unselected items or any grey is removed, so callers can refresh the panel.
        bool dirty = false;
        if (maxSelectNum != 0 && mSelects.Count >= maxSelectNum)
        {
            for (int i = 0; i < datas.Count; i++)
            {
                if (mSelects.IndexOf(i) < 0)
                {
                    setGreyed(i);
                    dirty = true;
                }
            }
        }
        else
        {
            for (int i = mGreys.Count - 1; i >= 0; i--)
            {
                dirty = removeGreyed(mGreys[i]) || dirty;
            }
        }
        return dirty;
    }

    /// <summary>
    /// Refreshes one cell's selection look: its state is recomputed from the lists, it is queued
    /// only when updateOnStateChange and onContentUpdate are set, onContentSelected fires when
    /// contentSelected is true, and its first UITemplate's selected flag follows the state.
    /// </summary>
    private void updateSelectItems(GameObject go, bool isSelected, bool contentSelected)
    {
        if (items != null && items.Count > 0)
        {
            UILoopDraggablePanelContents temp = go.GetComponentsInChildren<UILoopDraggablePanelContents>(true)[0];
            temp.state = GetCellState(go);
            if (updateOnStateChange && onContentUpdate != null)
            {
                addUpdateItem(go);
            }
            if (contentSelected && onContentSelected != null)
            {
                onContentSelected(gameObject, go, isSelected);
            }

            UITemplate[] templates = go.GetComponentsInChildren<UITemplate>(true);
            UITemplate template = templates.Length > 0 ? templates[0] : null;
            if (template != null)
            {
                template.selected = temp.state == UILoopDraggablePanelContents.State.Selected;
            }
        }
    }
    /// <summary>
    /// In single selection every non-matching cell is refreshed as deselected too, which
    /// clearSelected relies on by passing -1 so no cell matches; in multiple selection the loop
    /// stops at the first match.
    /// </summary>
    private void updateSelectItems(int dataIndex, bool isSelected, bool contentSelected)
    {
        if (items != null && items.Count > 0)
        {
            foreach (GameObject go in items)
            {
                if (getDataIndex(go) == dataIndex)
                {
                    updateSelectItems(go, isSelected, contentSelected);
                    if (isSingleSelection == false) break;
                }
                else
                {
                    if (isSingleSelection == true)
                        updateSelectItems(go, false, contentSelected);
                }
            }
        }
    }

    /// <summary>
    /// Sets Greyed or Normal directly on the first matching cell rather than merging the other
    /// lists.
    /// </summary>
    private void updateGreyedItems(int dataIndex, bool isGreyed)
    {
        if (items != null && items.Count > 0)
        {
            foreach (GameObject go in items)
            {
                if (getDataIndex(go) == dataIndex)
                {
                    UILoopDraggablePanelContents tmp = go.GetComponent<UILoopDraggablePanelContents>();
                    tmp.state = isGreyed ? UILoopDraggablePanelContents.State.Greyed : UILoopDraggablePanelContents.State.Normal;
                    if (updateOnStateChange && onContentUpdate != null)
                    {
                        addUpdateItem(go);
                    }
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Same as updateGreyedItems for the Disabled state; removeDisabled restores the grey look
    /// afterwards when the index is still greyed.
    /// </summary>
    private void updateDisabledItems(int dataIndex, bool isDisabled)
    {
        if (items != null && items.Count > 0)
        {
            foreach (GameObject go in items)
            {
                if (getDataIndex(go) == dataIndex)
                {
                    UILoopDraggablePanelContents tmp = go.GetComponent<UILoopDraggablePanelContents>();
                    tmp.state = isDisabled ? UILoopDraggablePanelContents.State.Disabled : UILoopDraggablePanelContents.State.Normal;
                    if (updateOnStateChange && onContentUpdate != null)
                    {
                        addUpdateItem(go);
                    }
                    break;
                }
            }
        }
   }
    
    /// <summary>
    /// Called from Init so the bars match the data before any scrolling.
    /// </summary>
    private void InitBars()
    {
        UpdateScrollbars(true);
    }

    /// <summary>
    /// A cell's data index comes from its position, not from a stored field; objects that are not
    /// pooled cells give -1.
    /// </summary>
    public int getItemIndex(GameObject go)
    {
        if (items.IndexOf(go) >= 0)
        {
            return getPositionIndex(go.transform.localPosition);
        }
        return -1;
    }
    //返回对应当前坐标行号
    public int getPositionIndex(Vector3 pos)
    {
        // Horizontal arrangement (rows): column + row * maxPerLine, e.g. maxPerLine 4, 100 by 80
        // cells and (200, -160) give 2 + 2 * 4 = 10. Vertical arrangement (columns): column *
        // maxPerLine + row. Cell sizes are rounded before dividing.
        if (mGrid.arrangement == UILoopGrid.Arrangement.Horizontal)
        {
            return Mathf.RoundToInt(pos.x / Mathf.RoundToInt(mGrid.cellWidth)) + Mathf.RoundToInt(-pos.y / Mathf.RoundToInt(mGrid.cellHeight)) * mGrid.maxPerLine;
        }
        else
        {
            return Mathf.RoundToInt(pos.x / Mathf.RoundToInt(mGrid.cellWidth)) * mGrid.maxPerLine + Mathf.RoundToInt(-pos.y / Mathf.RoundToInt(mGrid.cellHeight));
        }
    }

    /// <summary>
    /// Returns the live pool list, not a copy.
    /// </summary>
    public List<GameObject> getItemList()
    {
        return items;
    }

    public T getItem<T>(object data) where T : MonoBehaviour
    {
        GameObject go = getItem(data);

        return go != null ? go.GetComponent<T>() : null;
    }

    public T getItem<T>(int index) where T : MonoBehaviour
    {
        GameObject go = getItem(index);
        return go != null ? go.GetComponent<T>() : null;
    }

    /// <summary>
    /// Matches by reference against the UITemplate data on active cells, so an item that no cell
    /// currently shows gives null.
    /// </summary>
    public GameObject getItem(object data)
    {
        UITemplate tmp = null;
        foreach (GameObject go in items)
        {
            if (go.activeSelf == false)
                continue;
            tmp = go.GetComponent<UITemplate>();
            if (tmp != null)
            {
                if (tmp.data == data)
                {
                    return go;
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Turns a data index into a grid column and row, e.g. Vertical arrangement with maxPerLine 3
    /// maps 7 to column 2, row 1, then returns the pooled cell at that spot, or null when none is
    /// there.
    /// </summary>
    public GameObject getItem(int index)
    {
        int px,py;
        if (mGrid.arrangement == UILoopGrid.Arrangement.Horizontal)
        {
            px = index % mGrid.maxPerLine;
            py = Mathf.FloorToInt(index * 1f / mGrid.maxPerLine * 1f);
        }
        else
        {
            px = Mathf.FloorToInt(index * 1f / mGrid.maxPerLine * 1f);
            py = index % mGrid.maxPerLine;
        }
        foreach (var go in items)
        {
            if (mGrid.arrangement == UILoopGrid.Arrangement.Horizontal)
            {
                int x = Mathf.RoundToInt(go.transform.localPosition.x / Mathf.RoundToInt(mGrid.cellWidth));
                if (x == px)
                {
                    int y = Mathf.Abs(Mathf.RoundToInt(go.transform.localPosition.y / Mathf.RoundToInt(mGrid.cellHeight)));
                    if (y == py)
                    {
                        return go;
                    }
                }
            }
            else
            {
                int x = Mathf.RoundToInt(go.transform.localPosition.x / Mathf.RoundToInt(mGrid.cellWidth));
                if (x == px)
                {
                    int y = Mathf.Abs(Mathf.RoundToInt(go.transform.localPosition.y / Mathf.RoundToInt(mGrid.cellHeight)));
                    if (y == py)
                    {
                        return go;
                    }
                }
            }
        }
        return null;
    }

    /// <summary>
    /// Uses List.IndexOf, so with duplicate data the first occurrence wins.
    /// </summary>
    public int getDataIndex(object obj)
    {
        return datas.IndexOf(obj);
    }

    /// <summary>
    /// Same position-based index as getItemIndex.
    /// </summary>
    public int getDataIndex(GameObject go)
    {
        return getItemIndex(go);
    }

    /// <summary>
    /// Returns null for an out-of-range index instead of throwing.
    /// </summary>
    public object getData(int index)
    {
        if (datas != null && datas.Count > 0 && datas.Count > index && index >= 0)
        {
            return datas[index];
        }
        return null;
    }

    public object getData(GameObject go)
    {
        int index = getDataIndex(go);
        if (index >= 0 && index < datas.Count)
        {
            return getData(index);
        }
        return null;
    }

    /// <summary>
    /// Removes items one at a time, so each later index refers to the list after the earlier
    /// removals. State indices above a removed one shift down and an equal one is dropped. The line
    /// count changes only when the new count is a multiple of maxPerLine: with 3 per line, 7 to 6
    /// items drops from 3 lines to 2, and 6 to 5 stays at 2.
    /// </summary>
    public void removeData(params int[] indexs)
    {
        bool dirty = false;
        foreach (int index in indexs)
        {
            if (datas != null && datas.Count > index && index >= 0 && datas.Count > 0)
            {
                for (int i = mSelects.Count - 1; i >= 0; i--)
                {
                    if (mSelects[i] > index)
                    {
                        --mSelects[i];
                    }
                    else if (mSelects[i] == index)
                    {
                        mSelects.RemoveAt(i);
                    }
                }
                for (int i = mGreys.Count - 1; i >= 0; i--)
                {
                    if (mGreys[i] > index)
                    {
                        --mGreys[i];
                    }
                    else if (mGreys[i] == index)
                    {
                        mGreys.RemoveAt(i);
                    }
                }
                for (int i = mDisables.Count - 1; i >= 0; i--)
                {
                    if (mDisables[i] > index)
                    {
                        --mDisables[i];
                    }
                    else if (mDisables[i] == index)
                    {
                        mDisables.RemoveAt(i);
                    }
                }
                datas.RemoveAt(index);
                dirty = true;
            }
        }
        if (dirty)
        {
            if ((datas.Count % mGrid.maxPerLine == 0))
            {
                dataLine = Mathf.RoundToInt(datas.Count * 1f / mGrid.maxPerLine * 1f);
                mSave = true;
            }
            addUpdateItem();

            if (horizontalScrollBar != null || verticalScrollBar != null)
            {
                UpdateScrollbars(false);
            }
        }
    }

    /// <summary>
    /// Each cell's position index is read just before its own removal.
    /// </summary>
    public void removeData(params GameObject[] items)
    {
        foreach (GameObject obj in items)
        {
            removeData(new int[] { getDataIndex(obj) });
        }
    }

    /// <summary>
    /// Each object is looked up with IndexOf just before its removal; objects not in the list give
    /// -1 and are ignored.
    /// </summary>
    public void removeData(params object[] datas)
    {
        foreach (object obj in datas)
        {
            removeData(new int[] { getDataIndex(obj) });
        }
    }

    /// <summary>
    /// Replaces all data: with save true the scroll position and the state lists are kept, with
    /// false they are reset. Each item goes through addData, then the content is sprung back inside
    /// the new range.
    /// </summary>
    public void setData(System.Collections.IEnumerable v, bool save = true)
    {
        loadComplete = false;
        clearDatas(save);
        foreach (object _tmp in v)
        {
            addData(_tmp);
        }
        constrainToBound();
    }

    /// <summary>
    /// Same as the IEnumerable overload, taking the table's values in the order its enumerator
    /// yields them.
    /// </summary>
    public void setData(LuaInterface.LuaTable v, bool save = true)
    {
        loadComplete = false;
        clearDatas(save);
        System.Collections.IDictionaryEnumerator e = v.GetEnumerator();
        e.Reset();
        while (e.MoveNext())
        {
            var _tmp = e.Value;
            addData(_tmp);
        }
        constrainToBound();
    }

    public List<object> GetData()
    {
        return datas;
    }

    public List<T> GetData<T>()
    {
        return datas as List<T>;
    }

    /// <summary>
    /// Replaces the item in place and queues its cell when a cell currently shows it; out-of-range
    /// indices are ignored.
    /// </summary>
    public void setData(object data, int index)
    {
        if (index >= 0 && index < datas.Count)
        {
            datas[index] = data;
            GameObject go = getItem(index);
            if (go != null)
            {
                addUpdateItem(go);
            }
        }
    }

    /// <summary>
    /// Does nothing when oldData is not in the list, since IndexOf then gives -1.
    /// </summary>
    public void setData(object newData, object oldData)
    {
        int index = getDataIndex(oldData);
        setData(newData, index);
    }

    public void setData(object newData, GameObject item)
    {
        setData(newData, getData(item));
    }

    public void addData(object obj)
    {
        addData(obj, datas.Count, false);
    }

    public void addData(object obj, bool disabled)
    {
        addData(obj, datas.Count, disabled);
    }

    public void addData(object obj, int index)
    {
        addData(obj, index, false);
    }

    /// <summary>
    /// Inserts at index 0 to Count: state indices at or above it shift up first so they keep their
    /// items, then dataLine becomes ceil(Count / maxPerLine) and every cell is queued, because
    /// items after the insert point move one place.
    /// </summary>
    public void addData(object obj, int index, bool disabled)
    {
        if (datas != null && index >= 0 && datas.Count >= index)
        {
            for (int i = 0; i < mSelects.Count; i++)
            {
                if (mSelects[i] >= index)
                {
                    ++mSelects[i];
                }
            }
            for (int i = 0; i < mGreys.Count; i++)
            {
                if (mGreys[i] >= index)
                {
                    ++mGreys[i];
                }
            }
            for (int i = 0; i < mDisables.Count; i++)
            {
                if (mDisables[i] >= index)
                {
                    ++mDisables[i];
                }
            }
            datas.Insert(index, obj);
            if (disabled)
            {
                setDisabled(index);
            }

            if ((datas.Count % mGrid.maxPerLine == 0))
            {
                dataLine = Mathf.RoundToInt(datas.Count * 1f / mGrid.maxPerLine * 1f);
            }
            else
            {
                dataLine = Mathf.CeilToInt(datas.Count * 1f / mGrid.maxPerLine * 1f);
            }
            addUpdateItem();
            if (horizontalScrollBar != null || verticalScrollBar != null)
            {
                UpdateScrollbars(true);
            }
        }
    }

    public void setSelected(params int[] indexs)
    {
        setSelected(true, indexs);
    }

    //清空所有选项
    public void clearSelected()
    {
        // Empties the selection, resets the cell looks and clears the greys now that the limit is
        // not reached; with single selection every shown cell is also reported as deselected
        // through onContentSelected.
        mSelects.Clear();
        resetSelectItems();
        checkSelectItems();
        updateSelectItems(-1, true, true);
    }

    /// <summary>
    /// Greyed and out-of-range indices are skipped. In single selection only the first new index
    /// counts: it replaces the selection and the view scrolls to it. In multiple selection indices
    /// are added until maxSelectNum, scrolling to the first one added.
    /// </summary>
    public void setSelected(bool onContentSelected, params int[] indexs)
    {
        // Before Init the first index is remembered; CreateCell calls this method again once the
        // pool can show it, and since the index is selected by then, the LateSelected branch below
        // replays that cell's click and onContentSelected.
        if (!mIsInit && indexs[0] < datas.Count)
        {
            LateSelected = true;
            ShouldSelectedIndex = indexs[0];
            ShouldSendSelected = onContentSelected;
        }
        bool first = false;
        foreach (int index in indexs)
        {
            if (mGreys.IndexOf(index) >= 0)
            {
                continue;
            }
            if (index >= 0 && index < datas.Count)
            {
                if (mSelects.IndexOf(index) < 0)
                {
                    if (isSingleSelection)
                    {
                        mSelects.Clear();
                        resetSelectItems();
                        mSelects.Add(index);
                        gotoData(index);
                        checkSelectItems();
                        updateSelectItems(index, true, onContentSelected);
                        break;
                    }
                    else
                    {
                        if (maxSelectNum == 0 || mSelects.Count < maxSelectNum)
                        {
                            mSelects.Add(index);
                            if (!first)
                            {
                                gotoData(index);
                                first = true;
                            }
                            checkSelectItems();
                            updateSelectItems(index, true, onContentSelected);
                        }
                    }
                }
                else if (LateSelected)
                {
                    // The cell showing the index gets its UIEventListener onClick invoked and, if
                    // requested, onContentSelected with its current state.
                    foreach (GameObject go in items)
                    {
                        if (getDataIndex(go) == index)
                        {
                            if(UIEventListener.Get(go).onClick != null)
                                UIEventListener.Get(go).onClick(go);

                            if (this.onContentSelected != null && ShouldSendSelected)
                            {
                                this.onContentSelected(gameObject, go, GetCellState(go) == UILoopDraggablePanelContents.State.Selected);
                            }
                            break;
                        }
                    }
                }
            }
        }
    }

    public void setSelected(bool onContentSelected, params object[] objs)
    {
        foreach (object obj in objs)
        {
            setSelected(onContentSelected, new int[] { getDataIndex(obj) });
        }
    }

    public void setSelected(params object[] objs)
    {
        foreach (object obj in objs)
        {
            setSelected(new int[] { getDataIndex(obj) });
        }
    }

    /// <summary>
    /// Greying an index also drops it from the selection; checkSelectItems is what calls this.
    /// </summary>
    private void setGreyed(params int[] indexs)
    {
        foreach (int index in indexs)
        {
            if (index >= 0 && index < datas.Count)
            {
                if (mGreys.IndexOf(index) < 0)
                {
                    removeSelected(new int[] { index });
                    mGreys.Add(index);
                    updateGreyedItems(index, true);
                }
            }
        }
    }

    private void setGreyed(params GameObject[] gos)
    {
        foreach (GameObject go in gos)
        {
            setGreyed(new int[] { getDataIndex(go) });
        }
    }

    private void setGreyed(params object[] objs)
    {
        foreach (object obj in objs)
        {
            setGreyed(new int[] { getDataIndex(obj) });
        }
    }

    /// <summary>
    /// Adds each in-range index to the disabled list once and updates its cell; the selection is
    /// left alone, but GetCellState reports Disabled first.
    /// </summary>
    public void setDisabled(params int[] indexs)
    {
        foreach (int index in indexs)
        {
            if (index >= 0 && index < datas.Count)
            {
                if (mDisables.IndexOf(index) < 0)
                {
                    mDisables.Add(index);
                    updateDisabledItems(index, true);
                }
            }
        }
    }

    public void setDisabled(params GameObject[] gos)
    {
        foreach (GameObject go in gos)
        {
            setDisabled(new int[] { getDataIndex(go) });
        }
    }

    public void setDisabled(params object[] objs)
    {
        foreach (object obj in objs)
        {
            setDisabled(new int[] { getDataIndex(obj) });
        }
    }

    public bool removeSelected(params int[] indexs)
    {
        return removeSelected(true, indexs);
    }

    /// <summary>
    /// Returns true if any index was selected; after each removal the grey state is re-checked, and
    /// the panel is refreshed when that changed anything.
    /// </summary>
    public bool removeSelected(bool contentSelected, params int[] indexs)
    {
        bool result = false;
        bool dirty = false;
        foreach (int index in indexs)
        {
            if (mSelects.Remove(index))
            {
                dirty = checkSelectItems() || dirty;
                updateSelectItems(index, false, contentSelected);
                result = true;
            }
        }
        if (dirty)
        {
            mPanel.Refresh();
        }
        return result;
    }

    public bool removeSelected(object data)
    {
        return removeSelected(new int[] { getDataIndex(data) });
    }

    /// <summary>
    /// Ungreys the indices that were greyed and updates their cells; returns whether any was.
    /// </summary>
    private bool removeGreyed(params int[] indexs)
    {
        bool result = false;
        foreach (int index in indexs)
        {
            if (mGreys.Remove(index))
            {
                result = true;
                updateGreyedItems(index, false);
            }
        }
        return result;
    }

    /// <summary>
    /// Re-enabling an index that is still greyed puts its cell back to Greyed instead of Normal.
    /// </summary>
    public bool removeDisabled(params int[] indexs)
    {
        bool result = false;
        foreach (int index in indexs)
        {
            if (mDisables.Remove(index))
            {
                result = true;
                updateDisabledItems(index, false);
                if (mGreys.IndexOf(index) >= 0)
                {
                    updateGreyedItems(index, true);
                }
            }
        }
        return result;
    }

    /// <summary>
    /// Click handling for a cell: returns 0 when the item is greyed or disabled or stays the only
    /// selection, 1 when it becomes selected, and -1 when it was deselected or the limit stopped it
    /// being selected.
    /// </summary>
    public int addOrRemoveSelect(GameObject go)
    {
        int index = getDataIndex(go);
        if (mGreys.IndexOf(index) >= 0)
        {
            return 0;
        }
        else if (mDisables.IndexOf(index) >= 0)
        {
            return 0;
        }
        // With selectedCanBeNone a click toggles: removeSelected succeeding means the item was
        // selected and now is not.
        if (selectedCanBeNone)
        {
            if (isSingleSelection)
            {
                if (!removeSelected(new int[] { index }))
                {
                    setSelected(new int[] { index });
                    return 1;
                }
            }
            else
            {
                if (!removeSelected(new int[] { index }))
                {
                    if (maxSelectNum == 0 || mSelects.Count < maxSelectNum)
                    {
                        setSelected(new int[] { index });
                        return 1;
                    }
                }
            }
        }
        else
        {
            // Clicking the only selected item keeps it, scrolls to it and fires onContentSelected
            // again.
            if (selects.Length == 1 && isSelected(index))
            {
                gotoData(index);
                updateSelectItems(go, true, true);
                return 0;
            }
            else
            {
                // Selects when nothing is selected or the item was not among the selections; if
                // removeSelected succeeds the item was one of several and stays deselected.
                if (selects.Length == 0 || (selects.Length >= 1 && !removeSelected(new int[] { index })))
                {
                    if (isSingleSelection)
                    {
                        setSelected(new int[] { index });
                        return 1;
                    }
                    else
                    {
                        if (maxSelectNum == 0 || mSelects.Count < maxSelectNum)
                        {
                            setSelected(new int[] { index });
                            return 1;
                        }
                    }
                }
            }
        }
        return -1;
    }

    /// <summary>
    /// Indices outside the data never count as selected; the greyed and disabled checks below
    /// follow the same rule.
    /// </summary>
    public bool isSelected(int index)
    {
        if (index >= 0 && index < datas.Count)
        {
            return mSelects.IndexOf(index) >= 0;
        }
        return false;
    }

    public bool isSelected(object data)
    {
        return isSelected(getDataIndex(data));
    }

    public bool isSelected(GameObject go)
    {
        return isSelected(getDataIndex(go));
    }

    public bool isGreyed(int index)
    {
        if (index >= 0 && index < datas.Count)
        {
            return mGreys.IndexOf(index) >= 0;
        }
        return false;
    }

    public bool isGreyed(object data)
    {
        return isGreyed(getDataIndex(data));
    }

    public bool isGreyed(GameObject go)
    {
        return isGreyed(getDataIndex(go));
    }

    public bool isDisabled(int index)
    {
        if (index >= 0 && index < datas.Count)
        {
            return mDisables.IndexOf(index) >= 0;
        }
        return false;
    }

    public bool isDisabled(object data)
    {
        return isDisabled(getDataIndex(data));
    }

    public bool isDisabled(GameObject go)
    {
        return isDisabled(getDataIndex(go));
    }

    /// <summary>
    /// Merges the lists with priority Disabled, then Selected, then Greyed, then Normal.
    /// </summary>
    public UILoopDraggablePanelContents.State GetCellState(int index)
    {
        if (isDisabled(index))
        {
            return UILoopDraggablePanelContents.State.Disabled;
        }
        else if (isSelected(index))
        {
            return UILoopDraggablePanelContents.State.Selected;
        }
        else if (isGreyed(index))
        {
            return UILoopDraggablePanelContents.State.Greyed;
        }
        else
        {
            return UILoopDraggablePanelContents.State.Normal;
        }
    }

    public UILoopDraggablePanelContents.State GetCellState(GameObject go)
    {
        return GetCellState(getDataIndex(go));
    }

    public void gotoData(object data)
    {
        int index = getDataIndex(data);
        gotoData(index);
    }

    /// <summary>
    /// Brings an item into view: ignored when disableDragIfFits is set or while pressed;
    /// out-of-range indices are clamped, e.g. 15 with 10 items becomes 9, and an empty list does
    /// nothing.
    /// </summary>
    public void gotoData(int index)
    {
        if (disableDragIfFits) return;
        if (mPressed)
        {

            return;
        }

        if (index < 0 || index >= datas.Count)
        {
            if (datas.Count > 0)
            {
                index = Mathf.Min(datas.Count - 1, Mathf.Max(0, index));
            }
            else
            {
                return;
            }
        }
        // Before Init no cells exist yet, so only the jump and the bars are updated.
        if (!mIsInit)
        {
            JumpTo(index);
            UpdateScrollbars(false);
            return;
        }

        // If a cell already shows the item, Adjust nudges the view by that cell's overhang instead
        // of jumping.
        if (Adjust(index))
            return;
        JumpTo(index);
        addUpdateItem();
        UpdateScrollbars(false);
    }

    /// <summary>
    /// Returns true when a pooled cell shows the index, even if no move is needed; it springs the
    /// panel only when the cell sticks out of the clip region by more than 5 units.
    /// </summary>
    private bool Adjust(int index)
    {
        foreach (GameObject go in items)
        {
            if (getDataIndex(go) == index)
            {
                Vector3 rPos = pointPos(go.transform);
                if (rPos.magnitude > 5)
                {
                    Vector3 pos = mTrans.localPosition + rPos;
                    pos.x = Mathf.Round(pos.x);
                    pos.y = Mathf.Round(pos.y);
                    SpringPanel.Begin(mPanel.gameObject, pos, 13f);
                    sp = GetComponent<SpringPanel>();
                }
                return true;
            }
        }
        return false;
    }

    public void JumpTo(int index)
    {
        int line;
        if (index % mGrid.maxPerLine == 0)
        {
            line = Mathf.RoundToInt(index * 1f / mGrid.maxPerLine * 1f);
        }
        else
        {
            line = Mathf.FloorToInt(index * 1f / mGrid.maxPerLine * 1f);
        }
        JumpToLine(line);
    }

    public void JumpToLine(int line)
    {
        if (line < (clipLine - 1) - jumpOffest)
        {
            line = 0;
        }
        else if (line > dataLine - (clipLine - 1))
        {
            line = (dataLine - (clipLine - 1))+1;
        }
        else if (clipLine > 2)
        {
            line -= Mathf.FloorToInt(clipLine / 2);
        }

        if (scrollDir == UILoopGrid.Arrangement.Vertical)
        {
            JumpToPosition(line * 1f * mGrid.cellHeight);
        }
        else
        {
            JumpToPosition(line * 1f * mGrid.cellWidth);
        }
    }

    /// <summary>
    /// A NaN fraction is treated as 0; otherwise that fraction of GetScrollMaxValue is jumped to.
    /// </summary>
    public void JumpToPercent(float p)
    {
        if (float.IsNaN(p)) p = 0;
        if (scrollDir == UILoopGrid.Arrangement.Vertical)
        {
            JumpToPosition(GetScrollMaxValue() * p);
        }
        else
        {
            JumpToPosition(GetScrollMaxValue() * p);
        }
    }

    /// <summary>
    /// Places the view at an absolute scroll distance clamped to [0, max], setting the transform
    /// from cachePos and the clip offset to the opposite value, then recycles all cells so they
    /// cover the new position.
    /// </summary>
    public void JumpToPosition(float newOffest)
    {
        DisableSpring();
        if (scrollDir == UILoopGrid.Arrangement.Vertical)
        {
            newOffest = Mathf.Max(0, Mathf.Min(GetScrollMaxValue(), newOffest));
            panel.transform.localPosition = new Vector3(cachePos.x, cachePos.y + newOffest, cachePos.z);
            mPanel.clipOffset = new Vector2(0, -newOffest);
        }
        else
        {
            newOffest = Mathf.Max(0, Mathf.Min(GetScrollMaxValue(), newOffest));
            panel.transform.localPosition = new Vector3(cachePos.x - newOffest, cachePos.y, cachePos.z);
            mPanel.clipOffset = new Vector2(newOffest, 0);
        }
        Loop(DragDirection.None);
    }

    /// <summary>
    /// With save false the view returns to its Awake position, cells return to their initial layout
    /// and all state lists are cleared; with true the position and the state lists stay, so a
    /// following setData keeps them.
    /// </summary>
    public void clearDatas(bool save = true)
    {
        if (!save)
        {
            this.transform.localPosition = cacheLocalTransformPos;
            this.panel.clipOffset = Vector2.zero;
            ResetCells();
        }
        mSave = save;
        datas.Clear();
        if (!save)
        {
            mGreys.Clear();
            mSelects.Clear();
            mDisables.Clear();
        }
        dataLine = 0;
        addUpdateItem();
        DisableSpring();
        mMomentum = Vector3.zero;
        if (horizontalScrollBar != null || verticalScrollBar != null)
        {
            UpdateScrollbars(true);
        }
    }

    /// <summary>
    /// Snapshot used by Save and Load; Save fills only tVec3 and cVec2.
    /// </summary>
    public class SaveEntity
    {
        public int count;
        public Vector3 tVec3;
        public Vector2 cVec2;
        public Vector3 gVec3;
    }

    /// <summary>
    /// Captures the transform position and clip offset so Load can restore the scroll position.
    /// </summary>
    public SaveEntity Save()
    {
        SaveEntity se = new SaveEntity();
        se.tVec3 = this.transform.localPosition;
        se.cVec2 = this.mPanel.clipOffset;
        return se;
    }

    /// <summary>
    /// Restores a snapshot, or the Awake position when se is null, after stopping any spring and
    /// momentum.
    /// </summary>
    public void Load(SaveEntity se)
    {
        
        DisableSpring();
        mMomentum = Vector3.zero;
        if (se != null)
        {
            mSave = true;
            transform.localPosition = se.tVec3;
            mPanel.clipOffset = se.cVec2;
        }
        else
        {
            mSave = false;
          transform.localPosition = cacheLocalTransformPos;
           mPanel.clipOffset = Vector2.zero;
        }

    }

    /// <summary>
    /// Passing items re-stores each found one in place, which queues its cell; passing none queues
    /// every cell.
    /// </summary>
    public void refresh(params object[] datas)
    {
        if (datas.Length > 0)
        {
            foreach (object data in datas)
            {
                int index = getDataIndex(data);
                if (index >= 0)
                {
                    setData(data, index);
                }
            }
        }
        else
        {
            addUpdateItem();
        }
    }

    public int datasCount
    {
        get
        {
            return datas.Count;
        }
    }

    /// <summary>
    /// Puts each pooled cell back at the position CreateCell gave it, by its pool index.
    /// </summary>
    public void ResetCells()
    {
        for (int i = 0; i < items.Count; i++)
        {
            GameObject go = items[i];
            int x = i / mGrid.maxPerLine;
            int y = i % mGrid.maxPerLine;
            if (mGrid.arrangement == UILoopGrid.Arrangement.Vertical)
            {
                go.transform.localPosition = new Vector3(mGrid.cellWidth * x, -y * mGrid.cellHeight, 0);
            }
            else
            {
                go.transform.localPosition = new Vector3(y * mGrid.cellWidth, -x * mGrid.cellHeight, 0);
            }
        }
    }

    /// <summary>
    /// Destroys every cell and empties the pool; LateUpdate then creates new ones while data
    /// outnumbers cells.
    /// </summary>
    public void ClearCell()
    {
        foreach (GameObject go in items)
        {
            GameObject.Destroy(go);
        }
        items.Clear();
    }

    public string CellRenderName
    {
        get { return _CellRenderName; }
        set
        {
            _CellRenderName = value;
        }
    }

    /// <summary>
    /// Clones the template under the grid and places it by pool index, e.g. Vertical arrangement
    /// with maxPerLine 3 puts index 4 at column 1, row 1; it then recycles it into view and queues
    /// it for binding.
    /// </summary>
    void CreateCell()
    {
        GameObject cellTemplate = mTrans.FindChild(PrefabPath).gameObject;//prefab;
        // The template itself is kept inactive so only the clones are shown.
        cellTemplate.SetActive(false);
        GameObject go = NGUITools.AddChild(mGrid.gameObject, cellTemplate);
        if (go.GetComponent<UILoopDraggablePanelContents>() == null)
        {
            go.AddComponent<UILoopDraggablePanelContents>();
        }
        go.SetActive(true);
        NGUITools.SetChildLayer(go.transform, gameObject.layer);
        // Suffixing the pool index keeps cell names distinct.
        go.name = go.name + "_" + items.Count;
        int index = items.Count;
        int x = index / mGrid.maxPerLine;
        int y = index % mGrid.maxPerLine;
        if (mGrid.arrangement == UILoopGrid.Arrangement.Vertical)
        {
            go.transform.localPosition = new Vector3(mGrid.cellWidth * x, -y * mGrid.cellHeight, 0);
        }
        else
        {
            go.transform.localPosition = new Vector3(y * mGrid.cellWidth, -x * mGrid.cellHeight, 0);
        }
        items.Add(go);
        UILoopDraggablePanelContents draggablePanelItemCellContent = go.GetComponent<UILoopDraggablePanelContents>();
        draggablePanelItemCellContent.createBoxCollider();
        addUpdateItem(go);
        mCalculatedBounds = false;
        // The view may already be scrolled, so the new cell is moved into the visible range at
        // once.
        Loop(DragDirection.None, go);
        // Replays a selection requested before Init once the pool reaches the selected index or
        // cellNum, whichever is smaller.
        if (LateSelected)
        {
            if (items.Count >= Mathf.Min(mGrid.cellNum, ShouldSelectedIndex + 1))
            {
                if (ShouldSelectedIndex != -1)
                {
                    setSelected(ShouldSendSelected, new int[] { ShouldSelectedIndex });
                    ShouldSelectedIndex = -1;
                }
                LateSelected = false;
                ShouldSendSelected = true;
            }
        }
        if (LateGoto)
        {
            if (items.Count >= Mathf.Min(mGrid.cellNum, datas.Count))
            {
                if (ShouldGotoIndex != -1)
                {
                    gotoData(ShouldGotoIndex);
                    ShouldGotoIndex = -1;
                }
                LateGoto = false;
            }
        }
        if (onCellAdded != null)
        {
            onCellAdded(go);
        }
    }

    /// <summary>
    /// Per-frame driver: creates cells, rebinds queued ones, and applies springs, momentum and the
    /// looping background.
    /// </summary>
    void LateUpdate()
    {
        if (mIsInit)
        {
            // Creates at most one cell per frame while data outnumbers cells and the pool is below
            // cellNum, unless the static stopCreateCell is set.
            if (datas.Count > items.Count)
            {
                if (items.Count < mGrid.cellNum)
                {
                    if (!UILoopDraggablePanel.stopCreateCell)
                    {
                        CreateCell();
                        // Loading counts as complete once the pool is full or matches the data.
                        if (mGrid.cellNum == items.Count || datas.Count == items.Count)
                        {
                            loadComplete = true;
                        }
                    }
                }
            }
        }
        else
        {
            Init();
        }

        if (mSave)
        {
            mSave = false;
        }

        if (ShouldUpdateItems.Count > 0)
        {
            // A batch of more than one cell, or a one-item list, also marks loading complete.
            if (ShouldUpdateItems.Count > 1 || datas.Count == 1)
            {
                loadComplete = true;
            }
            // Cells queued by the momentum step further down are rebound in the next frame.
            for (int i = 0; i <= ShouldUpdateItems.Count - 1; i++)
            {
                updateSingleItem(ShouldUpdateItems[i]);
            }
            ShouldUpdateItems.Clear();
            if (onUpdateFinished != null)
            {
                onUpdateFinished(gameObject);
            }
            //强制更新明显位置
            mPanel.Refresh();
        }

       if (repositionClipping)
        {
            repositionClipping = false;
            mCalculatedBounds = false;
        }
        // Outside play mode nothing below runs.
        if (!Application.isPlaying) return;
        // NGUI's RealTime delta, so momentum does not follow Time.timeScale.
        float delta = RealTime.deltaTime;

        isSprint = IsSprint();
        if (isSprint)
        {
            UpdateScrollbars(false);
        }
        // Scrolls the background texture by the scroll distance in page lengths, e.g. 300 scrolled
        // in a 600 view shifts u by 0.5.
        if (loopBG != null)
        {
            if (scrollDir == UILoopGrid.Arrangement.Horizontal)
            {
                loopBG.uvRect = new Rect(GetScrollValue() / GetScrollPageLength(), 0, 1, 1);
            }
            else
            {
                loopBG.uvRect = new Rect(0, -GetScrollValue() / GetScrollPageLength(), 1, 1);
            }
        }
        // After release, momentum decays through NGUIMath.SpringDampen and moves the content, the
        // remaining momentum sets the direction for Loop, the range is enforced each frame, and
        // the early return leaves callBack for a later frame.
        if (mShouldMove && !mPressed)
        {
            if (mMomentum.magnitude > 0.0001f)
            {
                Vector3 offset = NGUIMath.SpringDampen(ref mMomentum, 1, delta);//阻力化移动
                MoveAbsolute(offset);
                if (mMomentum.magnitude < 0.0001f)
                {
                    // onDragFinished fires when momentum dies out, in addition to the call made on
                    // release.
                    if (onDragFinished != null)
                        onDragFinished(gameObject);
                }
                this.direction = DragDirection.None;
                if (scrollDir == UILoopGrid.Arrangement.Vertical)
                {
                    if (mMomentum.y > 1e-05f)
                    {
                        this.direction = DragDirection.Up;
                    }
                    else
                    {
                        this.direction = DragDirection.Down;
                    }
                }
                else
                {
                    if (mMomentum.x > 1e-05f)
                    {
                        this.direction = DragDirection.Right;
                    }
                    else
                    {
                        this.direction = DragDirection.Left;
                    }
                }
                Loop(this.direction);
                constrainToBound();
                return;
            }
            else
            {
                mMomentum = Vector3.zero;
            }
        }
        // While a spring runs, every cell is checked on both sides since the spring can move
        // either way.
        if (isSprint)
        {
            Loop(DragDirection.None);
        }

        // callBack runs once, after loading completes.
        if(loadComplete && callBack != null)
        {
            callBack();
            callBack = null;
        }
    }

    /// <summary>
    /// Snaps the scroll offset to a cell boundary in the drag direction and clears momentum.
    /// Horizontal with clipOffset.x 250 and 200 wide cells: dragging left targets 400, dragging
    /// right 200.
    /// </summary>
    void constrainToNextCell(Vector3 offest)
    {
        if (scrollDir == UILoopGrid.Arrangement.Horizontal)
        {
            if (offest.x < 0)
            {
                SetPanelOffestRelative(false, new Vector3(mPanel.clipOffset.x - Mathf.Ceil(mPanel.clipOffset.x / mGrid.cellWidth) * mGrid.cellWidth, 0));
            }
            else
            {
                SetPanelOffestRelative(false, new Vector3(mPanel.clipOffset.x - Mathf.Floor(mPanel.clipOffset.x / mGrid.cellWidth) * mGrid.cellWidth, 0));
            }
        }
        else
        {
            // Vertical offsets are negative, so Floor moves on to the next row: clipOffset.y -250
            // with 200 high cells targets -400 when dragging up and -200 when dragging down.
            if (offest.y > 0)
            {
                SetPanelOffestRelative(false, new Vector3(0, mPanel.clipOffset.y - Mathf.Floor(mPanel.clipOffset.y / mGrid.cellHeight) * mGrid.cellHeight));
            }
            else
            {
                SetPanelOffestRelative(false, new Vector3(0, mPanel.clipOffset.y - Mathf.Ceil(mPanel.clipOffset.y / mGrid.cellHeight) * mGrid.cellHeight));
            }
        }
        mMomentum = Vector3.zero;
    }

    /// <summary>
    /// 禁止超出长度拖动
    /// </summary>
    private bool constrainToBound()
    {
        // When the data spans fewer lines than the clip region, any offset returns to the start;
        // otherwise only overshoot at either end is corrected. Returns whether a move was started.
        if (!disableDragIfFits)
        {
            if (dataLine < clipLine)
            {
                return RestrictWithinPanel(false, true);
            }
            else
            {
                return RestrictWithinPanel(false, false);
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the offset that moves maxRect onto maxArea along the given axis, e.g. 120 against
    /// 100 horizontally gives -20.
    /// </summary>
    public static Vector2 ConstrainRect(Vector2 maxRect, Vector2 maxArea, UILoopGrid.Arrangement dir)
    {
        Vector2 offset = Vector2.zero;
        if (dir == UILoopGrid.Arrangement.Horizontal)
        {
            if (maxRect.x > maxArea.x)
            {
                offset.x -= (maxRect.x - maxArea.x);
            }
            if (maxRect.x < maxArea.x)
            {
                offset.x += (maxArea.x - maxRect.x);
            }
        }
        else
        {
            if (maxRect.y > maxArea.y)
            {
                offset.y -= (maxRect.y - maxArea.y);
            }
            if (maxRect.y < maxArea.y)
            {
                offset.y += (maxArea.y - maxRect.y);
            }

        }
        return offset;
    }

    //item的显示格子与mPanel差距值，得到offect
    private Vector3 pointPos(Transform tran)
    {
        // Finds how far the view must move on the scroll axis for a cell to lie inside the clip:
        // the trailing corner is tested against the far edge first, then the leading corner
        // against the near edge; zero means it already fits.
        float offset = 0;
        // Subtracting and re-adding the grid position leaves the cell's local position measured
        // from the base clip region's top-left corner.
        Vector3 cellTopLeft = GetCellTopLeft() + tran.localPosition + mGrid.transform.localPosition;
        Vector3 widgetBL = cellTopLeft + new Vector3(0, -mGrid.cellHeight);
        Vector3 widgetTR = cellTopLeft + new Vector3(mGrid.cellWidth, 0);
        offset = pointOffset(widgetTR, true);
        if (Mathf.Approximately(offset, 0))
            offset = pointOffset(widgetBL, false);
        if (!Mathf.Approximately(offset, 0))
        {
            if (scrollDir == UILoopGrid.Arrangement.Horizontal)
            {
                return new Vector3(offset, 0, 0);
            }
            else
            {
                return new Vector3(0, offset, 0);
            }
        }

        return Vector3.zero;
    }

    public void ClearGreys()
    {
        mGreys.Clear();
    }

    /// <summary>
    /// Top-left corner of the panel's base clip region, relative to the grid's position.
    /// </summary>
    public Vector3 GetCellTopLeft()
    {
        return new Vector3(mPanel.baseClipRegion.x - mPanel.baseClipRegion.z / 2 ,
           mPanel.baseClipRegion.y + mPanel.baseClipRegion.w / 2 ,
            0) - mGrid.transform.localPosition;
    }

    /// <summary>
    /// Compares one cell corner with a clip edge shifted by the current clip offset: past the far
    /// edge gives a negative value, before the near edge a positive one, otherwise 0, and an
    /// unclipped panel gives 0. A 600 wide clip centred at 0 with clipOffset.x 400 has its far edge
    /// at 700, so a corner at 760 gives -60.
    /// </summary>
    private float pointOffset(Vector3 pos, bool isMax)
    {
        if (mPanel.clipping != UIDrawCall.Clipping.None)
        {
            float min = 0;
            if (scrollDir == UILoopGrid.Arrangement.Horizontal)
            {
                if (!isMax)
                {
                    min = mPanel.baseClipRegion.x + mPanel.clipOffset.x  - mPanel.baseClipRegion.z / 2;
                    if (pos.x < min)
                    {
                        return min - pos.x ;
                    }
                }
                else
                {
                    min = mPanel.baseClipRegion.x + mPanel.clipOffset.x  + mPanel.baseClipRegion.z / 2;
                    if (pos.x > min)
                    {
                        return min - pos.x ;
                    }
                }
            }
            else
            {
                if (!isMax)
                {
                    min = mPanel.baseClipRegion.y + mPanel.clipOffset.y - mPanel.baseClipRegion.w / 2;
                    if (pos.y < min)
                    {
                        return min - pos.y;
                    }
                }
                else
                {
                    min = mPanel.baseClipRegion.y + mPanel.clipOffset.y + mPanel.baseClipRegion.w / 2;
                    if (pos.y > min)
                    {
                        return min - pos.y ;
                    }
                }
            }
        }

        return 0;
    }
    public UILoopGrid gridinfo
    {
        get
        {
            return this.mGrid;
        }
    }
    /// <summary>
    /// World-space bounds of the enabled widgets under trans, inactive children included; with no
    /// widgets the bounds are a point at trans.position, and a null transform gives an empty box at
    /// the origin.
    /// </summary>
    static public Bounds CalculateAbsoluteWidgetBounds(Transform trans)
    {

        if (trans != null)
        {
            UIWidget[] widgets = trans.GetComponentsInChildren<UIWidget>(true);

            if (widgets.Length == 0)
            {
                return new Bounds(trans.position, Vector3.zero);
            }

            Vector3 vMin = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            Vector3 vMax = new Vector3(float.MinValue, float.MinValue, float.MinValue);

            for (int i = 0, imax = widgets.Length; i < imax; ++i)
            {
                UIWidget w = widgets[i];
                if (!w.enabled) continue;
                Vector3[] corners = w.worldCorners;
                for (int j = 0; j < 4; ++j)
                {
                    vMax = Vector3.Max(corners[j], vMax);
                    vMin = Vector3.Min(corners[j], vMin);
                }
            }

            Bounds b = new Bounds(vMin, Vector3.zero);
            b.Encapsulate(vMax);

            return b;
        }

        return new Bounds(Vector3.zero, Vector3.zero);
    }
}
