// Stands in for NGUI (Tasharen's UI library): the widgets (UIRect, UIWidget, UISprite, UITexture,
// UILabel), panels with their clip regions and draw calls, UIRoot, UIAnchor, UIAtlas and UIFont.
// Nothing is drawn: widgets hold their values and sizes, labels measure their text (see NGUIText).
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
	/// <summary>The nearest rectangle (widget or panel) above this one.</summary>
	public UIRect parent
	{
		get { return NGUITools.Above<UIRect>(transform); }
	}

	public Transform cachedTransform
	{
		get { return transform; }
	}

	public abstract float alpha { get; set; }
}

public class UIGeometry
{
	// Filled when a widget is drawn; nothing is drawn here, so it stays empty.
	public BetterList<Vector3> verts = new BetterList<Vector3>();
}

public class UIWidget : UIRect
{
	public enum Pivot
	{
		TopLeft,
		Top,
		TopRight,
		Left,
		Center,
		Right,
		BottomLeft,
		Bottom,
		BottomRight,
	}

	[SerializeField] protected Color mColor = Color.white;
	[SerializeField] protected Pivot mPivot = Pivot.Center;
	[SerializeField] protected int mWidth = 100;
	[SerializeField] protected int mHeight = 100;
	[SerializeField] protected int mDepth;
	[SerializeField] protected Texture mTexture;
	public bool autoResizeBoxCollider;
	[NonSerialized] public UIGeometry geometry = new UIGeometry();
	UIPanel mPanel;

	public Color color
	{
		get { return mColor; }
		set { mColor = value; }
	}

	public override float alpha
	{
		get { return mColor.a; }
		set { mColor.a = value; }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	public int width
	{
		get { return mWidth; }
		set { SetDimensions(value, mHeight); }
	}

	public int height
	{
		get { return mHeight; }
		set { SetDimensions(mWidth, value); }
	}

	public Pivot pivot
	{
		get { return mPivot; }
		set { mPivot = value; }
	}

	public virtual Texture mainTexture
	{
		get { return mTexture; }
		set { mTexture = value; }
	}

	/// <summary>The panel the widget belongs to (found again after ParentHasChanged).</summary>
	public UIPanel panel
	{
		get
		{
			if (mPanel == null) mPanel = gameObject.GetComponentInParent<UIPanel>();
			return mPanel;
		}
	}

	/// <summary>The draw call of the widget's panel; null until the panel has built it.</summary>
	public UIDrawCall drawCall
	{
		get { return panel != null ? panel.drawCall : null; }
	}

	public void ParentHasChanged()
	{
		mPanel = null;
	}

	public void SetDimensions(int w, int h)
	{
		// As in NGUI, a widget is at least 2 by 2.
		w = Math.Max(w, 2);
		h = Math.Max(h, 2);
		if (w == mWidth && h == mHeight) return;
		mWidth = w;
		mHeight = h;
		OnResize();
	}

	protected virtual void OnResize()
	{
		if (autoResizeBoxCollider) ResizeCollider();
	}

	/// <summary>Fits the box collider on this object to the widget's rectangle.</summary>
	public void ResizeCollider()
	{
		BoxCollider box = NGUITools.Own<BoxCollider>(gameObject);
		if (box == null) return;
		Vector2 po = pivotOffset;
		box.center = new Vector3((0.5f - po.x) * mWidth, (0.5f - po.y) * mHeight, box.center.z);
		box.size = new Vector3(mWidth, mHeight, box.size.z);
	}

	/// <summary>Snaps the widget to whole pixels (and, where it knows its source, to its size).</summary>
	public virtual void MakePixelPerfect()
	{
		Vector3 p = transform.localPosition;
		transform.localPosition = new Vector3((float)Math.Round(p.x), (float)Math.Round(p.y), (float)Math.Round(p.z));
	}

	/// <summary>0..1 for left..right and bottom..top.</summary>
	internal Vector2 pivotOffset
	{
		get { return PivotOffset(mPivot); }
	}

	internal static Vector2 PivotOffset(Pivot p)
	{
		int i = (int)p;
		return new Vector2((i % 3) * 0.5f, 1f - (i / 3) * 0.5f);
	}

	/// <summary>Bottom-left and top-right corners in the widget's own space.</summary>
	internal void LocalRect(out Vector2 min, out Vector2 max)
	{
		Vector2 po = pivotOffset;
		min = new Vector2(-po.x * mWidth, -po.y * mHeight);
		max = new Vector2(min.x + mWidth, min.y + mHeight);
	}
}

public class UIBasicSprite : UIWidget
{
	[SerializeField] protected float mFillAmount = 1f;

	public float fillAmount
	{
		get { return mFillAmount; }
		set { mFillAmount = Mathf.Clamp01(value); }
	}
}

public class UISprite : UIBasicSprite
{
	[SerializeField] string mSpriteName;
	[SerializeField] bool mShowInGray;
	UIAtlas mAtlas;

	public string spriteName
	{
		get { return mSpriteName; }
		set { mSpriteName = value; }
	}

	public UIAtlas atlas
	{
		get { return mAtlas; }
		set { mAtlas = value; }
	}

	/// <summary>The game's own addition: the sprite drawn in grey (e.g. a button that cannot be used).</summary>
	public bool ShowInGray
	{
		get { return mShowInGray; }
		set { mShowInGray = value; }
	}
}

public class UITexture : UIBasicSprite
{
	/// <summary>Takes the texture's size.</summary>
	public override void MakePixelPerfect()
	{
		base.MakePixelPerfect();
		if (mTexture != null) SetDimensions(mTexture.width, mTexture.height);
	}
}

public class UILabel : UIWidget
{
	public enum Overflow
	{
		ShrinkContent,
		ClampContent,
		ResizeFreely,
		ResizeHeight,
	}

	[SerializeField] string mText = "";
	[SerializeField] int mFontSize = 16;
	[SerializeField] Overflow mOverflow = Overflow.ShrinkContent;
	[SerializeField] NGUIText.Alignment mAlignment = NGUIText.Alignment.Automatic;
	UIFont mFont;

	public string text
	{
		get { return mText; }
		set
		{
			if (value == null) value = "";
			if (mText == value) return;
			mText = value;
			UpdateSize();
		}
	}

	public int fontSize
	{
		get { return mFontSize; }
		set { mFontSize = Math.Max(value, 1); UpdateSize(); }
	}

	public Overflow overflowMethod
	{
		get { return mOverflow; }
		set { mOverflow = value; UpdateSize(); }
	}

	public NGUIText.Alignment alignment
	{
		get { return mAlignment; }
		set { mAlignment = value; }
	}

	public UIFont bitmapFont
	{
		get { return mFont; }
		set { mFont = value; }
	}

	/// <summary>The text as printed: with the line breaks wrapping added, cut to the lines that fit
	/// when the label clamps its content.</summary>
	public string processedText
	{
		get { return NGUIText.Processed(mText, Lines(), MaxLines); }
	}

	/// <summary>The size of the printed text.</summary>
	public Vector2 printedSize
	{
		get
		{
			if (mText.Length == 0) return new Vector2(0f, 0f);
			List<List<NGUIText.Glyph>> lines = Lines();
			int count = MaxLines > 0 ? Math.Min(MaxLines, lines.Count) : lines.Count;
			float w = 0f;
			for (int i = 0; i < count; i++) w = Math.Max(w, NGUIText.LineWidth(lines[i]));
			return new Vector2(w, count * mFontSize);
		}
	}

	/// <summary>The link ([url=...]) printed at the world position, or null.</summary>
	public string GetUrlAtPosition(Vector3 worldPos)
	{
		Vector3 p = transform.InverseTransformPoint(worldPos);
		List<List<NGUIText.Glyph>> lines = Lines();
		int count = MaxLines > 0 ? Math.Min(MaxLines, lines.Count) : lines.Count;
		Vector2 min, max;
		LocalRect(out min, out max);
		Vector2 po = pivotOffset;
		float textHeight = count * mFontSize;
		float top = min.y + textHeight + (mHeight - textHeight) * po.y;
		int l = Mathf.FloorToInt((top - p.y) / mFontSize);
		if (l < 0 || l >= count) return null;
		List<NGUIText.Glyph> line = lines[l];
		float slack = mWidth - NGUIText.LineWidth(line);
		NGUIText.Alignment a = mAlignment;
		if (a == NGUIText.Alignment.Automatic) a = po.x == 0f ? NGUIText.Alignment.Left : po.x == 1f ? NGUIText.Alignment.Right : NGUIText.Alignment.Center;
		float left = min.x + (a == NGUIText.Alignment.Center ? slack * 0.5f : a == NGUIText.Alignment.Right ? slack : 0f);
		foreach (NGUIText.Glyph g in line)
			if (p.x >= left + g.x0 && p.x < left + g.x1) return g.url;
		return null;
	}

	int MaxLines
	{
		get { return mOverflow == Overflow.ClampContent ? mHeight / mFontSize : 0; }
	}

	List<List<NGUIText.Glyph>> Lines()
	{
		return NGUIText.Layout(mText, mFontSize, mOverflow == Overflow.ResizeFreely ? 0f : mWidth);
	}

	protected override void OnResize()
	{
		UpdateSize();
	}

	// A label that resizes to its text takes the printed size (freely) or height.
	void UpdateSize()
	{
		if (mOverflow == Overflow.ResizeFreely || mOverflow == Overflow.ResizeHeight)
		{
			Vector2 size = printedSize;
			if (mOverflow == Overflow.ResizeFreely) mWidth = Math.Max(Mathf.CeilToInt(size.x), 2);
			mHeight = Math.Max(Mathf.CeilToInt(size.y), 2);
		}
		base.OnResize();
	}
}

/// <summary>One batch of a panel's widgets as the renderer gets it.</summary>
public class UIDrawCall : MonoBehaviour
{
	public int renderQueue;

	public int sortingOrder
	{
		get { Renderer r = NGUITools.Own<Renderer>(gameObject); return r != null ? r.sortingOrder : 0; }
		set { Renderer r = NGUITools.Own<Renderer>(gameObject); if (r != null) r.sortingOrder = value; }
	}

	public string sortingLayerName
	{
		get { Renderer r = NGUITools.Own<Renderer>(gameObject); return r != null ? r.sortingLayerName : null; }
		set { Renderer r = NGUITools.Own<Renderer>(gameObject); if (r != null) r.sortingLayerName = value; }
	}
}

public class UIPanel : UIRect
{
	public enum RenderQueue
	{
		Automatic,
		StartAt,
		Explicit,
	}

	public delegate void OnClippingMoved(UIPanel panel);

	static readonly List<UIPanel> s_list = new List<UIPanel>();

	[NonSerialized] public OnClippingMoved onClipMove;
	public RenderQueue renderQueue = RenderQueue.Automatic;
	public int startingRenderQueue = 3000;
	[SerializeField] float mAlpha = 1f;
	[SerializeField] int mDepth;
	[SerializeField] Vector4 mClipRange = new Vector4(0f, 0f, 300f, 200f);
	[SerializeField] Vector2 mClipOffset;
	[SerializeField] Vector2 mClipSoftness = new Vector2(4f, 4f);
	UIDrawCall mDrawCall;

	public override float alpha
	{
		get { return mAlpha; }
		set { mAlpha = Mathf.Clamp01(value); }
	}

	public int depth
	{
		get { return mDepth; }
		set { mDepth = value; }
	}

	/// <summary>Centre (x, y) and size (z, w) of the clip rectangle, before the clip offset.</summary>
	public Vector4 baseClipRegion
	{
		get { return mClipRange; }
		set { mClipRange = value; }
	}

	/// <summary>How far the clip rectangle has been moved (a scroll view moves the panel one way
	/// and the clip region the other, so the content seems to scroll).</summary>
	public Vector2 clipOffset
	{
		get { return mClipOffset; }
		set
		{
			if (mClipOffset.x == value.x && mClipOffset.y == value.y) return;
			mClipOffset = value;
			if (onClipMove != null) onClipMove(this);
		}
	}

	public Vector2 clipSoftness
	{
		get { return mClipSoftness; }
		set { mClipSoftness = value; }
	}

	public Vector4 finalClipRegion
	{
		get { return new Vector4(mClipRange.x + mClipOffset.x, mClipRange.y + mClipOffset.y, mClipRange.z, mClipRange.w); }
	}

	public float width
	{
		get { return GetViewSize().x; }
	}

	public Vector2 GetViewSize()
	{
		return new Vector2(mClipRange.z, mClipRange.w);
	}

	/// <summary>The panel's draw call, built in its first LateUpdate.</summary>
	internal UIDrawCall drawCall
	{
		get { return mDrawCall; }
	}

	/// <summary>Rebuilds the draw call now instead of at the end of the frame.</summary>
	public void SetDirty()
	{
		UpdateDrawCall();
	}

	void OnEnable()
	{
		s_list.Add(this);
	}

	void OnDisable()
	{
		s_list.Remove(this);
	}

	void OnDestroy()
	{
		if (mDrawCall != null) Destroy(mDrawCall.gameObject);
	}

	void LateUpdate()
	{
		UpdateDrawCall();
	}

	void UpdateDrawCall()
	{
		if (mDrawCall == null)
		{
			// Draw calls are hidden objects of their own, not children of the panel.
			GameObject go = new GameObject("_UIDrawCall [" + name + "]");
			go.SetActive(false);
			go.AddComponent<MeshRenderer>();
			mDrawCall = go.AddComponent<UIDrawCall>();
		}
		if (renderQueue != RenderQueue.Automatic)
		{
			mDrawCall.renderQueue = startingRenderQueue;
			return;
		}
		// Automatic queues follow the panels' depths, from 3000 up.
		int below = 0;
		foreach (UIPanel p in s_list)
			if (p != this && (p.mDepth < mDepth || p.mDepth == mDepth && s_list.IndexOf(p) < s_list.IndexOf(this))) below++;
		mDrawCall.renderQueue = 3000 + below;
	}
}

public class UIAtlas : MonoBehaviour
{
}

public class UIFont : MonoBehaviour
{
}

/// <summary>The root of a UI: scales its children so that 'activeHeight' virtual pixels fill the
/// screen height (the game's roots have a fixed virtual height).</summary>
public class UIRoot : MonoBehaviour
{
	public int manualHeight = 720;

	public int activeHeight
	{
		get { return manualHeight; }
	}

	void Start()
	{
		Update();
	}

	void Update()
	{
		float s = 2f / activeHeight;
		transform.localScale = new Vector3(s, s, s);
	}
}

/// <summary>Places its object at a side of the screen, offset by a fraction of the screen size.</summary>
public class UIAnchor : MonoBehaviour
{
	public enum Side
	{
		BottomLeft,
		Left,
		TopLeft,
		Top,
		TopRight,
		Right,
		BottomRight,
		Bottom,
		Center,
	}

	public Side side = Side.Center;
	public Vector2 relativeOffset = Vector2.zero;
	public bool runOnlyOnce = true;

	void Update()
	{
		UIRoot root = gameObject.GetComponentInParent<UIRoot>();
		float h = root != null ? root.activeHeight : Screen.height;
		float w = h * Screen.width / Screen.height;
		float x = side == Side.BottomLeft || side == Side.Left || side == Side.TopLeft ? -0.5f
			: side == Side.TopRight || side == Side.Right || side == Side.BottomRight ? 0.5f : 0f;
		float y = side == Side.BottomLeft || side == Side.Bottom || side == Side.BottomRight ? -0.5f
			: side == Side.TopLeft || side == Side.Top || side == Side.TopRight ? 0.5f : 0f;
		Vector3 v = new Vector3((x + relativeOffset.x) * w, (y + relativeOffset.y) * h, 0f);
		if (root != null) v = root.transform.TransformPoint(v);
		transform.position = new Vector3(v.x, v.y, transform.position.z);
		if (runOnlyOnce) enabled = false;
	}
}
