/*
 * Shows a long single-line list of cells, vertical or horizontal, in an NGUI scroll view, holding
 * objects only for cells inside the clip region. The handler supplies the cell count and one cell
 * length and fills a cell for an index. A root widget under the scroll view is sized to the whole
 * list so dragging and bounds work. On each panel clip move, the visible index range is
 * recomputed, cells that left it are pooled, and the handler fills the new ones. It can also
 * scroll to an index, animate the removal of an item, play a fade-in of the root, and pause
 * updates through IgnoreUpdate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using UnityEngine;

namespace pocket.orange.com
{
    [RequireComponent(typeof(UIScrollView))]
    public class ReusableGridView : MonoBehaviour
    {
        private GameObject _root;
        private UIWidget _rootWidget;
        /// <summary>
        /// While true, OnClipMove does nothing. ResetUI sets it and UpdateGridView(true) clears it,
        /// so clip moves caused by the reset in between are ignored.
        /// </summary>
        private bool _ignoreUpdate;
        private bool _updateAllCell = true;
        /// <summary>
        /// Cached in Initialize, so later changes to the scroll view's movement are not seen.
        /// </summary>
        private bool _isHor;
        private IResuableGridHandler _handler;
        private UIScrollView _scrollView;
        private UIPanel _uiPanel;
        private int _contentBaseSize;
        private UIWidget.Pivot _cellPivot = UIWidget.Pivot.Center;
        private readonly Queue<GameObject> _reusableGameObjects = new Queue<GameObject>();
        private readonly Dictionary<int, GameObject> _usableGameObjects = new Dictionary<int, GameObject>();
        private int _startIndex;
        private int _endIndex;

        private ReusableGridView()
        {
        }

        /// <summary>
        /// Lets callers pause updates; UpdateGridView(true) lifts the pause, while
        /// UpdateGridView(false) keeps it.
        /// </summary>
        public bool IgnoreUpdate
        {
            set { _ignoreUpdate = value; }
        }

        /// <summary>
        /// Full list length, cell length times count, or 0 before a handler is set.
        /// </summary>
        public float Size
        {
            get
            {
                if (_handler != null)
                    return _handler.GetCellSize() * _handler.GetCellCount();
                return 0;
            }
        }

        public GameObject Root
        {
            get { return _root; }
        }

        /// <summary>
        /// Clip size minus softness on both sides.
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

        public static ReusableGridView CreateReusableGridView(UIScrollView parent, IResuableGridHandler handler,
            UIWidget.Pivot cellPivot = UIWidget.Pivot.Center)
        {
            ReusableGridView idc = parent.gameObject.AddComponent<ReusableGridView>();
            idc.Initialize(parent, handler, cellPivot);
            return idc;
        }

        /// <summary>
        /// _isHor is read before InitWidget because the root's initial shape depends on it.
        /// onClipMove is assigned last and replaces any earlier callback on the panel.
        /// </summary>
        private void Initialize(UIScrollView parent, IResuableGridHandler handler,
            UIWidget.Pivot pivot = UIWidget.Pivot.Center)
        {
            _handler = handler;
            _scrollView = parent;
            _cellPivot = pivot;
            _uiPanel = parent.transform.GetComponent<UIPanel>();
            _isHor = _scrollView.movement == UIScrollView.Movement.Horizontal;
            InitWidget();

            ResetRootPosition();
            ResetUI();
            _uiPanel.onClipMove = OnClipMove;
        }

        /// <summary>
        /// Moves the view so the cell at index lands at the anchor point of the viewport. The
        /// cell's start offset is index times cell length; anchorPivot subtracts a share of the
        /// viewport minus one cell. The result divided by the scrollable length becomes the drag
        /// amount. Example: vertical, cells of 100, root 2000 tall, viewport 500, index 10, Center:
        /// 1000 - 400 * 0.5 = 800, and 800/1500 is about 0.53.
        /// </summary>
        public void ScrollTo(int index, UIWidget.Pivot anchorPivot)
        {
            int size = _handler.GetCellCount();
            // An invalid index or an empty list does nothing.
            if (index < 0 || index >= size || size == 0)
            {
                return;
            }

            Vector2 pos = Vector2.zero;
            int offsetPos = index * _handler.GetCellSize();

            Vector2 cr = ContentSize;
            Vector2 content = cr;
            int cellSize = _handler.GetCellSize();
            float maxOffset = 0;
            if (_isHor)
            {
                pos.x = offsetPos;
                maxOffset = _rootWidget.width - cr.x;
                // Across the axis, content is zeroed so the pivot cases leave that coordinate at
                // 0.
                content.x -= cellSize;
                content.y = 0;
            }
            else
            {
                pos.y = offsetPos;
                maxOffset = _rootWidget.height - cr.y;
                content.y -= cellSize;
                content.x = 0;
            }

            // If the whole list fits in the viewport there is nothing to scroll, and returning
            // here keeps the later division from using zero or a negative length.
            if (maxOffset <= 0)
            {
                return;
            }

            switch (anchorPivot)
            {
                case UIWidget.Pivot.TopLeft:
                    break;
                case UIWidget.Pivot.Top:
                    pos.Set(pos.x - content.x * 0.5f, pos.y);
                    break;
                case UIWidget.Pivot.TopRight:
                    pos.Set(pos.x - content.x, pos.y);
                    break;
                case UIWidget.Pivot.Left:
                    pos.Set(pos.x, pos.y - content.y * 0.5f);
                    break;
                case UIWidget.Pivot.Center:
                    pos.Set(pos.x - content.x * 0.5f, pos.y - content.y * 0.5f);
                    break;
                case UIWidget.Pivot.Right:
                    pos.Set(pos.x - content.x, pos.y - content.y * 0.5f);
                    break;
                case UIWidget.Pivot.BottomLeft:
                    pos.Set(pos.x, pos.y - content.y);
                    break;
                case UIWidget.Pivot.Bottom:
                    pos.Set(pos.x - content.x * 0.5f, pos.y - content.y);
                    break;
                case UIWidget.Pivot.BottomRight:
                    pos.Set(pos.x - content.x, pos.y - content.y);
                    break;
            }

            if (_isHor)
            {
                pos.x = pos.x / maxOffset;
            }
            else
            {
                pos.y = pos.y / maxOffset;
            }

            _scrollView.SetDragAmount(pos.x, pos.y, false);
        }

        /// <summary>
        /// Re-anchors and resizes the root, then forces a full refill after the panel's cross-axis
        /// size changed.
        /// </summary>
        private void updateContentBaseSize()
        {
            ResetRootPosition();
            UpdateRootWidgetDimensions();
            UpdateGridView(updateAll: true);
        }

        private void OnClipMove(UIPanel panel)
        {
            if (panel == null || panel.gameObject == null || _ignoreUpdate || _root == null)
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

            // A cross-axis size change triggers a relayout, which re-enters OnClipMove through
            // UpdateGridView before this call continues.
            if (baseSize != _contentBaseSize)
            {
                updateContentBaseSize();
            }

            // A zero cell length is treated as 1 so the divisions below stay defined.
            int cellWidth = _handler.GetCellSize();
            if (cellWidth == 0)
            {
                cellWidth = 1;
            }

            int size = _handler.GetCellCount();
            Vector4 cr = _uiPanel.finalClipRegion;
            float contentSize = 0;
            float offset;
            int startIndex;

            Transform tr = _root.transform;

            // offset is how far the clip's leading edge lies past the root's start; with one cell
            // per line it divides straight into an index. Example: vertical, offset 230, cell 100
            // gives first index 2.
            if (_isHor)
            {
                contentSize = cr.z;
                float harfSize = contentSize / 2 - cr.x;
                offset = tr.localPosition.x - harfSize;
                startIndex = (int) Math.Floor(offset / cellWidth);
            }
            else
            {
                contentSize = cr.w;
                float harfSize = contentSize / 2 + cr.y;
                offset = -harfSize + tr.localPosition.y;
                startIndex = (int) Math.Floor(offset / cellWidth);
            }

            // With an empty list, size - 1 is -1, which is corrected to 0 next.
            if (startIndex >= size)
            {
                startIndex = size - 1;
            }

            if (startIndex < 0)
            {
                startIndex = 0;
            }

            // The exclusive end is rounded up so a partly shown cell counts: with a 500 clip,
            // ceil(730/100) = 8, then capped at the count.
            int endIndex = (int) Math.Ceiling((offset + contentSize) / cellWidth);
            if (endIndex > size)
            {
                endIndex = size;
            }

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

                // When the dragged object was just recycled, or the drag is on the root with no
                // cell shown, the touch is ended and the scroll view released.
                if (UICamera.currentTouch != null && null != UICamera.currentTouch.dragged &&
                    !UICamera.currentTouch.dragged.activeInHierarchy)
                {
                    UICamera.current.ProcessTouch(false, true);
                    _scrollView.Press(false);
                }
                else if (UICamera.currentTouch != null && null != UICamera.currentTouch.dragged &&
                         UICamera.currentTouch.dragged == Root && _usableGameObjects.Count == 0)
                {
                    UICamera.current.ProcessTouch(false, true);
                    _scrollView.Press(false);
                }
            }

            _updateAllCell = false;
        }

        /// <summary>
        /// An index already on screen is kept unless a full refresh is pending. Otherwise a pooled
        /// object, or null when the pool is empty, goes to the handler, and a null result leaves
        /// the index empty.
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

            obj.transform.parent = _root.transform;
            obj.transform.localScale = Vector3.one;
            if (newWidget)
            {
                CalcItemPosition(index, obj);
            }

            _usableGameObjects[index] = obj;
        }

        private void CalcItemPosition(int index, GameObject obj)
        {
            Vector3 vec3 = CalcItemPositionPos(index);

            // Stops any running move tween, such as one from RemoveItemAt, so it cannot override
            // this position.
            obj.transform.DOKill();
            obj.transform.localPosition = vec3;
        }

        /// <summary>
        /// itemSize is negated in horizontal mode, so one formula puts vertical cells downward at
        /// -index*size and horizontal cells rightward at +index*size. The pivot adds a fraction of
        /// a cell along the axis and a fraction of the viewport across it. Example: vertical, size
        /// 100, width 400, Center pivot, index 3 gives x = 200 and y = -300 - 50 = -350.
        /// </summary>
        private Vector3 CalcItemPositionPos(int index)
        {
            int itemSize = _handler.GetCellSize();
            if (_isHor) itemSize = -itemSize;
            float itemPosition = -index * itemSize;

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
                offSet.x = itemPosition - itemSize * offSet.x;
                offSet.y = offSet.y * s.y;
            }
            else
            {
                offSet.x = offSet.x * s.x;
                offSet.y = itemPosition + itemSize * offSet.y;
            }

            return offSet;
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
        /// If the item was on screen, its cell is pooled, every later live cell moves to the
        /// previous index and slides there, and the last visible slot is filled with the item that
        /// moved into view, sliding in from one slot past the end. The root is resized at once and
        /// again when the last slide ends.
        /// </summary>
        public void RemoveItemAt(int index, bool animate = false)
        {
            if (_usableGameObjects.ContainsKey(index))
            {
                removeUsedWidget(index);
                Tweener tw = null;

                // Ascending order matters: each key moves to key - 1, which is already free
                // because that slot was the removed one or was just moved on.
                List<int> keys = _usableGameObjects.Keys.ToList();
                keys.Sort();
                for (int i = 0, iMax = keys.Count; i < iMax; i++)
                {
                    int key = keys[i];

                    if (key > index)
                    {
                        GameObject obj = _usableGameObjects[key];
                        tw = AddMoveWidgetTween(obj, key - 1);
                        _usableGameObjects.Remove(key);
                        _usableGameObjects[key - 1] = obj;
                    }
                }

                // After the shift the last slot of the range is empty; it is checked against the
                // handler's current count.
                int insertIndex = _endIndex - 1;
                if (insertIndex >= 0 && insertIndex < _handler.GetCellCount())
                {
                    AddItemWidget(insertIndex);
                    GameObject wid = _usableGameObjects[insertIndex];
                    // The new cell is first placed one slot further so the tween slides it in from
                    // the end.
                    CalcItemPosition(_endIndex, wid);
                    tw = AddMoveWidgetTween(wid, insertIndex);
                }

                if (tw != null)
                {
                    tw.OnComplete(UpdateRootWidgetDimensions);
                }
            }
            else if (index < _startIndex)
            {
                // Every live index is now one past its data, so all live cells are refilled.
                _updateAllCell = true;
                OnClipMove(_uiPanel);
            }

            // A removal past the visible range changes no live cell, only the root's length.
            UpdateRootWidgetDimensions();
        }

        /// <summary>
        /// A 0.3 second ease-out move to the slot of index; the tween is returned so the caller can
        /// hook its completion.
        /// </summary>
        private Tweener AddMoveWidgetTween(GameObject widget, int index)
        {
            Vector3 dest = CalcItemPositionPos(index);

            Transform tf = widget.gameObject.transform;
            return tf.DOLocalMove(dest, 0.3f).SetEase(Ease.OutCubic);
        }

        [ContextMenu("ResetUI")]
        public void ResetUI()
        {
            ResetUI(false);
        }

        /// <summary>
        /// Rest position of the root recorded by ResetRootPosition and passed to UiUtil.FadeIn by
        /// PlayFadeIn.
        /// </summary>
        private Vector3 rootPos;

        public Vector3 RootPos
        {
            get { return rootPos; }
        }

        /// <summary>
        /// Does nothing while the scroll view object is inactive; otherwise hands the root and its
        /// rest position to UiUtil.FadeIn.
        /// </summary>
        public void PlayFadeIn(UiUtil.FadeInType type = UiUtil.FadeInType.RightToLeft, float movement = 800)
        {
            if (!_scrollView.gameObject.activeSelf)
            {
                Log.D(ELogTag.UI, "ReusableGridVIew scroll view is inactive");
                return;
            }

            UiUtil.FadeIn(_root, rootPos, type, movement);
        }

        /// <summary>
        /// Blocks clip updates, pools all cells, optionally re-anchors the root, and scrolls back.
        /// UpdateGridView(true) then lifts the block and refills, so no OnClipMove runs partway
        /// through the reset.
        /// </summary>
        public void ResetUI(bool updatePos)
        {
            _startIndex = _endIndex = 0;
            _ignoreUpdate = true;
            SetAllCellInvisible();
            if (updatePos)
            {
                ResetRootPosition();
            }

            _scrollView.ResetPosition();
            UpdateGridView(updateAll: true);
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

        private void SetAllCellInvisible()
        {
            if (_usableGameObjects.Count > 0)
            {
                // Keys are snapshotted so entries can be removed inside the loop.
                foreach (int key in _usableGameObjects.Keys.ToArray())
                {
                    GameObject obj = _usableGameObjects[key];
                    if (obj != null)
                    {
                        NGUITools.SetActiveSelf(obj, false);
                        _reusableGameObjects.Enqueue(obj);
                    }

                    _usableGameObjects.Remove(key);
                }
            }
        }

        /// <summary>
        /// The length along the axis is count times cell length, so 25 cells of 80 give 2000. An
        /// empty list gives 1, and anything shorter than the viewport is stretched to it.
        /// Press(false) ends any press on the scroll view after the resize.
        /// </summary>
        private void UpdateRootWidgetDimensions()
        {
            if (_root == null)
            {
                return;
            }

            int cellSize = _handler.GetCellSize();
            int cellCount = _handler.GetCellCount();
            Vector2 cr = ContentSize;

            int width = (int) cr.x;
            int height = (int) cr.y;

            if (_isHor)
            {
                width = cellCount * cellSize;
                if (width == 0) width = 1;
                if (width < cr.x)
                    width = (int) cr.x;
            }
            else
            {
                height = cellCount * cellSize;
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

        [ContextMenu("UpdateGridView")]
        public void UpdateGridView()
        {
            UpdateGridView(true);
        }

        /// <summary>
        /// A full update also lifts IgnoreUpdate; a partial one leaves it, in which case the
        /// OnClipMove call below returns at once.
        /// </summary>
        public void UpdateGridView(bool updateAll)
        {
            _updateAllCell = updateAll;
            if (updateAll && _ignoreUpdate)
            {
                _ignoreUpdate = false;
            }

            UpdateRootWidgetDimensions();
            Log.D(ELogTag.UnityLog, "OnClipMove");
            OnClipMove(_uiPanel);
        }

        private void InitWidget()
        {
            GameObject obj = new GameObject("ReusableGridView");
            Transform tr = _scrollView.transform;
            obj.AddToParent(tr);

            _root = obj;
            _rootWidget = _root.AddComponent<UIWidget>();
            // The root starts one unit long along the scroll axis and viewport-sized across it;
            // UpdateRootWidgetDimensions later gives it the real length.
            if (_isHor)
            {
                _rootWidget.SetDimensions(1, (int) ContentSize.y);
            }
            else
            {
                _rootWidget.SetDimensions((int) ContentSize.x, 1);
            }

            _rootWidget.pivot = UIWidget.Pivot.TopLeft;
            _root.AddComponent<BoxCollider>();
            _root.AddComponent<UIDragScrollView>();
            _rootWidget.autoResizeBoxCollider = true;
        }
    }
}
