/*
 * Shows many cells in an NGUI scroll view as a grid: several columns per row when scrolling
 * vertically, several rows per column when scrolling horizontally. Only the cells inside the clip
 * region get objects. The handler supplies the cell count and cell size and fills a cell for an
 * index. A root widget under the scroll view is sized to the whole grid so dragging and bounds
 * work. On each panel clip move, the visible index range is recomputed, cells that left it go to a
 * pool, and the handler fills the new ones, reusing pooled objects. Instances come from
 * CreateReusableGridView, which runs Initialize and takes over the panel's onClipMove callback.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

[RequireComponent(typeof(UIScrollView))]
public class ReusableMultiGridView : MonoBehaviour
{
    private IResuableMultiGridHandler _handler;
    private UIScrollView _scrollView;
    private UIPanel _uiPanel;
    private GameObject _root;
    private UIWidget _rootWidget;
    /// <summary>
    /// Panel size across the scroll axis, recorded by ResetRootPosition; a change in it during a
    /// clip move triggers a full relayout.
    /// </summary>
    private int _contentBaseSize;
    private Vector3 rootPos;
    private UIWidget.Pivot _cellPivot = UIWidget.Pivot.Center;
    /// <summary>
    /// Deactivated cells waiting to be handed back to the handler for another index.
    /// </summary>
    private readonly Queue<GameObject> _reusableGameObjects = new Queue<GameObject>();
    /// <summary>
    /// Cells currently shown, keyed by data index; after each range update every key lies inside
    /// [_startIndex, _endIndex).
    /// </summary>
    private readonly Dictionary<int, GameObject> _usableGameObjects = new Dictionary<int, GameObject>();
    /// <summary>
    /// Visible range from the last OnClipMove, used to skip work while scrolling stays within the
    /// same cells.
    /// </summary>
    private int _startIndex;
    private int _endIndex;
    /// <summary>
    /// When true, the next OnClipMove refills and repositions every visible cell even if the range
    /// is unchanged; it is cleared at the end of each OnClipMove.
    /// </summary>
    private bool _updateAllCell = true;

    private bool _isHor
    {
        get { return _scrollView.movement == UIScrollView.Movement.Horizontal; }
    }

    private ReusableMultiGridView()
    {
    }

    /// <summary>
    /// Clip size with the soft edge removed from both sides; a 600x400 clip with softness 10x10
    /// gives 580x380.
    /// </summary>
    public Vector2 ContentSize
    {
        get
        {
            Vector4 region = _uiPanel.baseClipRegion;
            Vector2 soft = _uiPanel.clipSoftness;
            return new Vector2(region.z - soft.x * 2, region.w - soft.y * 2);
        }
    }

    /// <summary>
    /// Cells per row in vertical mode, counting whole cell widths: 580/100 gives 5, and a cell at
    /// least as wide as the content gives 1.
    /// </summary>
    public int MaxColSize
    {
        get
        {
            if ((_handler.GetCellWidth()) >= ContentSize.x) return 1;
            return (int) Mathf.Floor(ContentSize.x / _handler.GetCellWidth());
        }
    }

    /// <summary>
    /// The same count along the height, used as cells per column in horizontal mode.
    /// </summary>
    public int MaxRowSize
    {
        get
        {
            if ((_handler.GetCellHeight()) >= ContentSize.y) return 1;
            return (int) Mathf.Floor(ContentSize.y / _handler.GetCellHeight());
        }
    }

    public static ReusableMultiGridView CreateReusableGridView(UIScrollView parent, IResuableMultiGridHandler handler,
        UIWidget.Pivot cellPivot = UIWidget.Pivot.Center)
    {
        ReusableMultiGridView idc = parent.gameObject.AddComponent<ReusableMultiGridView>();
        idc.Initialize(parent, handler, cellPivot);
        return idc;
    }

    /// <summary>
    /// The root must exist before ResetRootPosition moves it. The clip callback is assigned last
    /// and replaces any earlier onClipMove on that panel.
    /// </summary>
    private void Initialize(UIScrollView parent, IResuableMultiGridHandler handler,
        UIWidget.Pivot pivot = UIWidget.Pivot.Center)
    {
        _handler = handler;
        _scrollView = parent;
        _cellPivot = pivot;
        _uiPanel = parent.transform.GetComponent<UIPanel>();
        InitWidget();

        ResetRootPosition();
        ResetUI(updatePos: true);
        _uiPanel.onClipMove = OnClipMove;
    }

    /// <summary>
    /// Creates the root under the scroll view with a top-left pivot. Its BoxCollider and
    /// UIDragScrollView let drags on empty space scroll the view, and autoResizeBoxCollider keeps
    /// the collider matched to the widget size.
    /// </summary>
    private void InitWidget()
    {
        GameObject obj = new GameObject("ReusableGridView");
        Transform tr = _scrollView.transform;
        obj.AddToParent(tr);

        _root = obj;
        _rootWidget = _root.AddComponent<UIWidget>();
        _rootWidget.SetDimensions((int) ContentSize.x, (int) ContentSize.y);
        _rootWidget.pivot = UIWidget.Pivot.TopLeft;
        _root.AddComponent<BoxCollider>();
        _root.AddComponent<UIDragScrollView>();
        _rootWidget.autoResizeBoxCollider = true;
    }

    [ContextMenu("ResetRootPosition")]
    public void ResetRootPosition()
    {
        Vector4 finalCr = _uiPanel.finalClipRegion;
        Vector2 cr = ContentSize;

        if (_isHor)
        {
            _contentBaseSize = (int) finalCr.w;
            _root.transform.localPosition = new Vector3(0, cr.y / 2 + finalCr.y);
        }
        else
        {
            _root.transform.localPosition = new Vector3(-cr.x / 2 + finalCr.x, 0);
            _contentBaseSize = (int) finalCr.z;
        }

        rootPos = _root.transform.localPosition;
    }

    /// <summary>
    /// Pools every live cell, optionally re-anchors the root, scrolls back to the start, and then
    /// refills the visible range from scratch.
    /// </summary>
    public void ResetUI(bool updatePos)
    {
        _startIndex = _endIndex = 0;
        SetAllCellInvisible();
        if (updatePos)
        {
            ResetRootPosition();
        }

        _scrollView.ResetPosition();

        UpdateGridView(updateAll: true);
    }

    /// <summary>
    /// Resizes the root to the current cell count and recomputes visible cells. Pass true after the
    /// data changed, so cells already on screen are refilled too.
    /// </summary>
    public void UpdateGridView(bool updateAll)
    {
        _updateAllCell = updateAll;

        UpdateRootWidgetDimensions();
        Log.D(ELogTag.UnityLog, "OnClipMove");
        OnClipMove(_uiPanel);
        //比較少的情況不會動所以需要延遲
        if (gameObject.activeInHierarchy)
        {
            // Unity cannot start a coroutine on an inactive object, so the delayed refresh is
            // skipped then.
            StartCoroutine(SetScrollViewDirty());
        }
    }

    /// <summary>
    /// Waits three frames before marking the panel dirty, so NGUI rebuilds its geometry after the
    /// new cells are placed.
    /// </summary>
    IEnumerator SetScrollViewDirty()
    {
        yield return null;
        yield return null;
        yield return null;
        _scrollView.panel.SetDirty();
    }

    /// <summary>
    /// The dictionary is cleared only after the loop, since it cannot change while being
    /// enumerated; null entries are dropped without pooling.
    /// </summary>
    private void SetAllCellInvisible()
    {
        if (_usableGameObjects.Count > 0)
        {
            foreach (KeyValuePair<int, GameObject> pair in _usableGameObjects)
            {
                GameObject obj = pair.Value;
                if (obj != null)
                {
                    NGUITools.SetActiveSelf(obj, false);
                    _reusableGameObjects.Enqueue(obj);
                }
            }

            _usableGameObjects.Clear();
        }
    }

    /// <summary>
    /// Sets the root's length along the scroll axis to cover all lines and its cross size to the
    /// viewport, then ends any press on the scroll view with Press(false).
    /// </summary>
    private void UpdateRootWidgetDimensions()
    {
        if (_root == null)
        {
            return;
        }

        int cellCount = _handler.GetCellCount();
        Vector2 cr = ContentSize;

        int width = (int) cr.x;
        int height = (int) cr.y;
        if (_isHor)
        {
            // Counts lines rounded up. 10 cells at width 100 over 3 rows give 4 lines = 400, so a
            // partial last line is counted.
            width = (cellCount + MaxRowSize - 1) / MaxRowSize * (_handler.GetCellWidth());
            // An empty grid would give 0, which is raised to 1; a grid shorter than the viewport
            // is stretched to the viewport size.
            if (width == 0) width = 1;
            if (width < cr.x)
                width = (int) cr.x;
        }
        else
        {
            height = (cellCount + MaxColSize - 1) / MaxColSize * (_handler.GetCellHeight());
            if (height == 0) height = 1;
            if (height < cr.y)
                height = (int) cr.y;
        }

        if (_rootWidget == null || _scrollView == null)
        {
            return;
        }

        _rootWidget.SetDimensions(width, height);
        _rootWidget.ResizeCollider();
        _scrollView.Press(false);
    }

    private void OnClipMove(UIPanel panel)
    {
        if (panel == null || panel.gameObject == null || _root == null)
        {
            return;
        }

        int baseSize;
        Vector4 baseClip = panel.baseClipRegion;
        if (_isHor)
        {
            baseSize = (int) baseClip.w;
        }
        else
        {
            baseSize = (int) baseClip.z;
        }

        // A change in the panel's cross-axis size, for example from a screen resize, resizes and
        // re-anchors the root and refills through updateContentBaseSize, which calls back into
        // OnClipMove before this call continues.
        if (baseSize != _contentBaseSize)
        {
            updateContentBaseSize();
        }

        int size = _handler.GetCellCount();
        Vector4 cr = _uiPanel.finalClipRegion;
        float contentSize = 0;
        float offset;
        int startIndex;

        Transform tr = _root.transform;

        if (_isHor)
        {
            contentSize = cr.z;
            float harfSize = contentSize / 2 - cr.x;
            offset = tr.localPosition.x - harfSize;
            var posIndex = (int) Math.Floor(offset / _handler.GetCellWidth());
            startIndex = posIndex * MaxRowSize;
        }
        else
        {
            contentSize = cr.w;
            float harfSize = contentSize / 2 + cr.y;
            offset = -harfSize + tr.localPosition.y;
            var posIndex = (int) Math.Floor(offset / _handler.GetCellHeight());
            startIndex = posIndex * MaxColSize;
        }

        // With no cells, size - 1 is -1, which the next check turns into 0.
        if (startIndex >= size)
        {
            startIndex = size - 1;
        }

        if (startIndex < 0)
        {
            startIndex = 0;
        }

        int endIndex;
        if (_isHor)
        {
            // The end is exclusive: the line holding the clip's far edge, rounded up, times cells
            // per line. Continuing the example with a 400-high clip: ceil(650/100) = 7 lines gives
            // end index 21, which is then capped at the cell count.
            endIndex = (int) Math.Ceiling((offset + contentSize) / (_handler.GetCellWidth())) * MaxRowSize;
        }
        else
        {
            endIndex = (int) Math.Ceiling((offset + contentSize) / (_handler.GetCellHeight())) * MaxColSize;
        }

        if (endIndex > size)
        {
            endIndex = size;
        }

        // Cells are touched only when the range moved or a full refresh was requested.
        if (startIndex != _startIndex || endIndex != _endIndex || _updateAllCell)
        {
            _startIndex = startIndex;
            _endIndex = endIndex;
            // Keys are copied first because removeUsedWidget edits the dictionary.
            int[] keys = _usableGameObjects.Keys.ToArray();
            for (int i = 0, iMax = keys.Length; i < iMax; i++)
            {
                int key = keys[i];
                if (key < startIndex || key >= endIndex)
                {
                    removeUsedWidget(key);
                }
            }

            for (int i = startIndex; i < endIndex; i++)
            {
                AddItemWidget(i);
            }

            // If the object under the current drag was just recycled and deactivated, or the drag
            // is on the root while no cell is shown, the touch is ended and the scroll view
            // released, so the drag does not stay on a hidden object.
            if (UICamera.currentTouch != null && null != UICamera.currentTouch.dragged &&
                !UICamera.currentTouch.dragged.activeInHierarchy)
            {
                UICamera.current.ProcessTouch(false, true);
                _scrollView.Press(false);
            }
            else if (UICamera.currentTouch != null && null != UICamera.currentTouch.dragged &&
                     UICamera.currentTouch.dragged == _root && _usableGameObjects.Count == 0)
            {
                UICamera.current.ProcessTouch(false, true);
                _scrollView.Press(false);
            }
        }

        _updateAllCell = false;
    }

    /// <summary>
    /// Missing keys are ignored; the cell is deactivated and queued for reuse before its key is
    /// dropped.
    /// </summary>
    private void removeUsedWidget(int key)
    {
        if (!_usableGameObjects.ContainsKey(key))
        {
            return;
        }

        GameObject obj = _usableGameObjects[key];
        if (obj != null)
        {
            NGUITools.SetActiveSelf(obj.gameObject, false);
            _reusableGameObjects.Enqueue(obj);
        }

        _usableGameObjects.Remove(key);
    }

    /// <summary>
    /// An index already on screen is left alone unless a full refresh is pending. Otherwise a
    /// pooled object is reactivated, or null is passed when the pool is empty, and the handler
    /// returns the object to show. A null result leaves the index without a cell.
    /// </summary>
    private void AddItemWidget(int index)
    {
        GameObject widget = null;
        bool newWidget = true;
        if (_usableGameObjects.ContainsKey(index))
        {
            widget = _usableGameObjects[index];
            newWidget = _updateAllCell;
            if (!_updateAllCell)
            {
                return;
            }
        }
        else if (_reusableGameObjects.Count > 0)
        {
            widget = _reusableGameObjects.Dequeue();
            NGUITools.SetActiveSelf(widget, true);
        }

        GameObject obj = _handler.CellForIndex(_rootWidget, index, widget);
        if (obj == null)
        {
            return;
        }

        // Reparenting under the root makes cell positions relative to it, and the scale is reset
        // to one.
        obj.transform.parent = _root.transform;
        obj.transform.localScale = Vector3.one;
        if (newWidget)
        {
            CalcItemPosition(index, obj);
        }

        _usableGameObjects[index] = obj;
    }

    /// <summary>
    /// DOKill stops any DOTween tween on the cell first, so a running move cannot override the new
    /// position.
    /// </summary>
    private void CalcItemPosition(int index, GameObject obj)
    {
        Vector3 vec3 = CalcItemPositionPos(index);

        obj.transform.DOKill();
        obj.transform.localPosition = vec3;
    }

    /// <summary>
    /// The pivot picks which point of the cell slot sits at the returned position, as a fraction of
    /// the cell: x counts from the left, y counts downward.
    /// </summary>
    private Vector3 CalcItemPositionPos(int index)
    {
        Vector3 offSet = new Vector3();
        switch (_cellPivot)
        {
            case UIWidget.Pivot.Top:
                offSet.Set(0.5f, 0, 0);
                break;
            case UIWidget.Pivot.TopLeft:
                offSet.Set(0, 0, 0);
                break;
            case UIWidget.Pivot.TopRight:
                offSet.Set(1, 0, 0);
                break;
            case UIWidget.Pivot.Left:
                offSet.Set(0, -0.5f, 0);
                break;
            case UIWidget.Pivot.Center:
                offSet.Set(0.5f, -0.5f, 0);
                break;
            case UIWidget.Pivot.Right:
                offSet.Set(1, -0.5f, 0);
                break;
            case UIWidget.Pivot.Bottom:
                offSet.Set(0.5f, -1f, 0);
                break;
            case UIWidget.Pivot.BottomLeft:
                offSet.Set(0, -1, 0);
                break;
            case UIWidget.Pivot.BottomRight:
                offSet.Set(1f, -1, 0);
                break;
        }

        Vector2 s = ContentSize;
        if (_isHor)
        {
            // Horizontal: rows are centered around the content's middle, lines go right from the
            // root, and only the pivot's x fraction is used.
            var harf = (MaxRowSize - 1) * 0.5f;
            offSet.x = index / MaxRowSize * _handler.GetCellWidth() + _handler.GetCellWidth() * offSet.x;
            offSet.y = -((index % MaxRowSize) - harf) * _handler.GetCellHeight() - s.y * 0.5f;
        }
        else
        {
            // Vertical: columns are centered around the content's middle, rows go down from the
            // root, and only the pivot's y fraction is used. Example: 3 columns of 100, width 400,
            // Center pivot, index 4. Column 1 gives x = 0 + 200 = 200, and row 1 gives y = -100 -
            // 50 = -150.
            var harf = (MaxColSize - 1) * 0.5f;
            offSet.x = ((index % MaxColSize) - harf) * _handler.GetCellWidth() + s.x * 0.5f;
            offSet.y = -(index / MaxColSize * _handler.GetCellHeight()) + _handler.GetCellHeight() * offSet.y;
        }

        return offSet;
    }

    /// <summary>
    /// Resizes before re-anchoring, then forces a full refill.
    /// </summary>
    private void updateContentBaseSize()
    {
        UpdateRootWidgetDimensions();
        ResetRootPosition();
        UpdateGridView(updateAll: true);
    }
}
