// Stands in for NGUI (Tasharen's UI library): layout and scrolling. UIGrid lays its children out in
// cells; a UIScrollView moves its panel one way and the panel's clip region the other, within the
// bounds of the widgets below it; UIWrapContent recycles rows as they leave the view;
// UICenterOnChild and SpringPanel glide a scroll view until a child sits in the middle.
using System;
using System.Collections.Generic;
using UnityEngine;

[RequireComponent(typeof(UIPanel))]
public class UIScrollView : MonoBehaviour
{
	public enum Movement
	{
		Horizontal,
		Vertical,
		Unrestricted,
		Custom,
	}

	public Movement movement = Movement.Horizontal;
	public UIWidget.Pivot contentPivot = UIWidget.Pivot.TopLeft;
	public bool restrictWithinPanel = true;

	public UIPanel panel
	{
		get { return GetComponent<UIPanel>(); }
	}

	internal bool canMoveHorizontally
	{
		get { return movement == Movement.Horizontal || movement == Movement.Unrestricted; }
	}

	internal bool canMoveVertically
	{
		get { return movement == Movement.Vertical || movement == Movement.Unrestricted; }
	}

	/// <summary>Moves the content by 'relative' (the panel moves, its clip region moves back).</summary>
	public void MoveRelative(Vector3 relative)
	{
		transform.localPosition = transform.localPosition + relative;
		UIPanel p = panel;
		Vector2 co = p.clipOffset;
		p.clipOffset = new Vector2(co.x - relative.x, co.y - relative.y);
	}

	/// <summary>Scrolls to a fraction of the scroll range: x 0 shows the content's left edge, 1 its
	/// right edge; y 0 its top, 1 its bottom.</summary>
	public void SetDragAmount(float x, float y, bool updateScrollbars)
	{
		float left, right, top, bottom;
		Vector4 cr;
		if (!Range(out left, out right, out top, out bottom, out cr)) return;
		float cx = canMoveHorizontally ? Mathf.Lerp(left, right, x) : cr.x;
		float cy = canMoveVertically ? Mathf.Lerp(top, bottom, y) : cr.y;
		MoveRelative(new Vector3(cr.x - cx, cr.y - cy, 0f));
	}

	/// <summary>Shows the content from the side its contentPivot names.</summary>
	public void ResetPosition()
	{
		Vector2 po = UIWidget.PivotOffset(contentPivot);
		SetDragAmount(po.x, 1f - po.y, false);
	}

	/// <summary>Brings the view back within the content after the content changed.</summary>
	public void UpdatePosition()
	{
		RestrictWithinBounds();
	}

	/// <summary>A press on the content begins (true) or ends; at its end the view is brought
	/// back within the content.</summary>
	public void Press(bool pressed)
	{
		if (!pressed && restrictWithinPanel) RestrictWithinBounds();
	}

	void RestrictWithinBounds()
	{
		float left, right, top, bottom;
		Vector4 cr;
		if (!Range(out left, out right, out top, out bottom, out cr)) return;
		float cx = canMoveHorizontally ? Mathf.Clamp(cr.x, Math.Min(left, right), Math.Max(left, right)) : cr.x;
		float cy = canMoveVertically ? Mathf.Clamp(cr.y, Math.Min(top, bottom), Math.Max(top, bottom)) : cr.y;
		if (cx != cr.x || cy != cr.y) MoveRelative(new Vector3(cr.x - cx, cr.y - cy, 0f));
	}

	// Where the clip centre sits when the view touches each edge of the content (panel space).
	bool Range(out float left, out float right, out float top, out float bottom, out Vector4 cr)
	{
		UIPanel p = panel;
		cr = p.finalClipRegion;
		left = right = top = bottom = 0f;
		Vector2 min, max;
		if (!Bounds(out min, out max)) return false;
		Vector2 soft = p.clipSoftness;
		float hx = Math.Max(cr.z * 0.5f - soft.x, 0f);
		float hy = Math.Max(cr.w * 0.5f - soft.y, 0f);
		left = min.x + hx;
		right = max.x - hx;
		top = max.y - hy;
		bottom = min.y + hy;
		return true;
	}

	/// <summary>The rectangle covering the active widgets below the scroll view, in its space.</summary>
	bool Bounds(out Vector2 min, out Vector2 max)
	{
		min = new Vector2(float.MaxValue, float.MaxValue);
		max = new Vector2(float.MinValue, float.MinValue);
		bool any = false;
		foreach (UIWidget w in GetComponentsInChildren<UIWidget>())
		{
			if (w.gameObject == gameObject) continue;
			Vector2 a, b;
			w.LocalRect(out a, out b);
			foreach (Vector3 corner in new[] { new Vector3(a.x, a.y), new Vector3(b.x, b.y), new Vector3(a.x, b.y), new Vector3(b.x, a.y) })
			{
				Vector3 p = transform.InverseTransformPoint(w.transform.TransformPoint(corner));
				min = new Vector2(Math.Min(min.x, p.x), Math.Min(min.y, p.y));
				max = new Vector2(Math.Max(max.x, p.x), Math.Max(max.y, p.y));
				any = true;
			}
		}
		return any;
	}
}

/// <summary>Passes presses on its object to the scroll view above it.</summary>
public class UIDragScrollView : MonoBehaviour
{
	void OnPress(bool pressed)
	{
		UIScrollView sv = gameObject.GetComponentInParent<UIScrollView>();
		if (enabled && sv != null) sv.Press(pressed);
	}
}

/// <summary>Lays its children out in cells, row by row (or column by column).</summary>
public class UIGrid : UIWidgetContainer
{
	public enum Arrangement
	{
		Horizontal,
		Vertical,
	}

	public Arrangement arrangement = Arrangement.Horizontal;
	/// <summary>Cells per line; 0 keeps every child on one line.</summary>
	public int maxPerLine;
	public float cellWidth = 200f;
	public float cellHeight = 200f;
	public UIWidget.Pivot pivot = UIWidget.Pivot.TopLeft;
	public bool hideInactive = true;
	bool mReposition;

	/// <summary>Set to lay the children out again in the next Update.</summary>
	public bool repositionNow
	{
		get { return mReposition; }
		set
		{
			if (!value) return;
			mReposition = true;
			enabled = true;
		}
	}

	void Start()
	{
		Reposition();
	}

	void Update()
	{
		if (mReposition) Reposition();
	}

	public void Reposition()
	{
		mReposition = false;
		List<Transform> list = new List<Transform>();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!hideInactive || t.gameObject.activeSelf) list.Add(t);
		}
		int x = 0, y = 0, maxX = 0, maxY = 0;
		foreach (Transform t in list)
		{
			Vector3 p = t.localPosition;
			t.localPosition = arrangement == Arrangement.Horizontal
				? new Vector3(cellWidth * x, -cellHeight * y, p.z)
				: new Vector3(cellWidth * y, -cellHeight * x, p.z);
			maxX = Math.Max(maxX, x);
			maxY = Math.Max(maxY, y);
			if (++x >= maxPerLine && maxPerLine > 0)
			{
				x = 0;
				++y;
			}
		}
		if (pivot == UIWidget.Pivot.TopLeft) return;
		// Shift the block so the pivot point of the laid-out cells sits at the grid's origin.
		Vector2 po = UIWidget.PivotOffset(pivot);
		float cols = arrangement == Arrangement.Horizontal ? maxX : maxY;
		float rows = arrangement == Arrangement.Horizontal ? maxY : maxX;
		float fx = Mathf.Lerp(0f, cols * cellWidth, po.x);
		float fy = Mathf.Lerp(-rows * cellHeight, 0f, po.y);
		foreach (Transform t in list)
		{
			Vector3 p = t.localPosition;
			t.localPosition = new Vector3(p.x - fx, p.y - fy, p.z);
		}
	}
}

/// <summary>Keeps a few rows in a scroll view endlessly: a row that leaves the view by more than
/// half the rows' span moves to the other end, and UpdateItem refreshes it.</summary>
public class UIWrapContent : MonoBehaviour
{
	public int itemSize = 100;
	UIPanel mPanel;
	bool mHorizontal;
	readonly List<Transform> mChildren = new List<Transform>();

	protected virtual void Start()
	{
		mPanel = NGUITools.FindInParents<UIPanel>(gameObject);
		UIScrollView sv = mPanel != null ? mPanel.GetComponent<UIScrollView>() : null;
		if (sv == null) return;
		mHorizontal = sv.movement == UIScrollView.Movement.Horizontal;
		mChildren.Clear();
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			mChildren.Add(t);
			t.localPosition = mHorizontal ? new Vector3(i * itemSize, 0f, 0f) : new Vector3(0f, -i * itemSize, 0f);
		}
		mPanel.onClipMove = OnMove;
		WrapContent();
	}

	protected virtual void OnMove(UIPanel panel)
	{
		WrapContent();
	}

	public void WrapContent()
	{
		if (mPanel == null || mChildren.Count == 0) return;
		float extents = itemSize * mChildren.Count * 0.5f;
		Vector4 cr = mPanel.finalClipRegion;
		Vector3 center = transform.InverseTransformPoint(mPanel.transform.TransformPoint(new Vector3(cr.x, cr.y, 0f)));
		for (int i = 0; i < mChildren.Count; i++)
		{
			Transform t = mChildren[i];
			if (t == null) continue;
			Vector3 p = t.localPosition;
			float d = mHorizontal ? p.x - center.x : p.y - center.y;
			while (d < -extents || d > extents)
			{
				float shift = d < 0f ? extents * 2f : -extents * 2f;
				if (mHorizontal) p.x += shift;
				else p.y += shift;
				d += shift;
				t.localPosition = p;
				UpdateItem(t, i);
			}
		}
	}

	/// <summary>Called for a row that has just moved to the other end.</summary>
	protected virtual void UpdateItem(Transform item, int index)
	{
	}
}

/// <summary>Centres the scroll view above it on one of this object's children.</summary>
public class UICenterOnChild : MonoBehaviour
{
	public float springStrength = 8f;
	[NonSerialized] public SpringPanel.OnFinished onFinished;
	GameObject mCenteredObject;

	public GameObject centeredObject
	{
		get { return mCenteredObject; }
	}

	/// <summary>Centres on the active child nearest the middle of the view.</summary>
	public void Recenter()
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv == null) return;
		UIPanel p = sv.panel;
		Vector4 cr = p.finalClipRegion;
		Vector3 middle = p.transform.TransformPoint(new Vector3(cr.x, cr.y, 0f));
		Transform closest = null;
		float best = float.MaxValue;
		for (int i = 0; i < transform.childCount; i++)
		{
			Transform t = transform.GetChild(i);
			if (!t.gameObject.activeInHierarchy) continue;
			float d = Vector3.Distance(t.position, middle);
			if (d < best)
			{
				best = d;
				closest = t;
			}
		}
		if (closest != null) CenterOn(closest);
	}

	public void CenterOn(Transform target)
	{
		UIScrollView sv = NGUITools.FindInParents<UIScrollView>(gameObject);
		if (sv == null || target == null) return;
		UIPanel p = sv.panel;
		Vector4 cr = p.finalClipRegion;
		Vector3 offset = p.transform.InverseTransformPoint(target.position) - new Vector3(cr.x, cr.y, 0f);
		if (!sv.canMoveHorizontally) offset.x = 0f;
		if (!sv.canMoveVertically) offset.y = 0f;
		offset.z = 0f;
		mCenteredObject = target.gameObject;
		SpringPanel.Begin(p.gameObject, p.transform.localPosition - offset, springStrength).onFinished = onFinished;
	}
}

/// <summary>Glides a panel to a target position, a part of the rest of the way each frame, then
/// calls onFinished.</summary>
public class SpringPanel : MonoBehaviour
{
	public delegate void OnFinished();

	public Vector3 target;
	public float strength = 10f;
	[NonSerialized] public OnFinished onFinished;

	void Update()
	{
		Vector3 before = transform.localPosition;
		Vector3 after = Vector3.Lerp(before, target, 1f - (float)Math.Exp(-strength * Time.deltaTime));
		bool done = (after - target).magnitude < 0.05f;
		if (done) after = target;
		Vector3 delta = after - before;
		UIScrollView sv = NGUITools.Own<UIScrollView>(gameObject);
		if (sv != null)
		{
			sv.MoveRelative(delta);
		}
		else
		{
			transform.localPosition = after;
			UIPanel p = NGUITools.Own<UIPanel>(gameObject);
			if (p != null) p.clipOffset = new Vector2(p.clipOffset.x - delta.x, p.clipOffset.y - delta.y);
		}
		if (!done) return;
		enabled = false;
		if (onFinished != null) onFinished();
	}

	public static SpringPanel Begin(GameObject go, Vector3 pos, float strength)
	{
		SpringPanel sp = NGUITools.Own<SpringPanel>(go);
		if (sp == null) sp = go.AddComponent<SpringPanel>();
		sp.target = pos;
		sp.strength = strength;
		sp.onFinished = null;
		sp.enabled = true;
		return sp;
	}
}
