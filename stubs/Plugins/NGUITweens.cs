// Stands in for NGUI (Tasharen's UI library): the tween components. A tween runs while it is
// enabled, advancing with the frame clock (Time.deltaTime) after its delay, and at its end runs
// onFinished and disables itself.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UITweener : MonoBehaviour
{
	public enum Method
	{
		Linear,
		EaseIn,
		EaseOut,
		EaseInOut,
	}

	public enum Style
	{
		Once,
		Loop,
		PingPong,
	}

	/// <summary>The tween whose onFinished is running.</summary>
	public static UITweener current;

	public Method method = Method.Linear;
	public Style style = Style.Once;
	public float delay;
	public float duration = 1f;
	public List<EventDelegate> onFinished = new List<EventDelegate>();

	bool mStarted;
	float mStartTime;
	float mFactor;
	// The direction of play: forward (+1) or backward (-1).
	float mSign = 1f;

	/// <summary>How far the tween moves per second, signed by its direction.</summary>
	float amountPerDelta
	{
		get { return mSign * (duration > 0f ? 1f / duration : 1000f); }
	}

	void Start()
	{
		Update();
	}

	void Update()
	{
		float time = Time.time;
		if (!mStarted)
		{
			mStarted = true;
			mStartTime = time + delay;
		}
		if (time < mStartTime) return;
		mFactor += amountPerDelta * Time.deltaTime;
		if (style == Style.Loop)
		{
			if (mFactor > 1f) mFactor -= (float)Math.Floor(mFactor);
		}
		else if (style == Style.PingPong)
		{
			if (mFactor > 1f)
			{
				mFactor = 1f - (mFactor - (float)Math.Floor(mFactor));
				mSign = -mSign;
			}
			else if (mFactor < 0f)
			{
				mFactor = -mFactor;
				mFactor -= (float)Math.Floor(mFactor);
				mSign = -mSign;
			}
		}
		if (style == Style.Once && (duration <= 0f || (mSign > 0f ? mFactor >= 1f : mFactor <= 0f)))
		{
			mFactor = Mathf.Clamp01(mFactor);
			Sample(mFactor, true);
			enabled = false;
			if (current != this) EventDelegate.Execute(onFinished, ref current, this);
		}
		else
		{
			Sample(mFactor, false);
		}
	}

	void OnDisable()
	{
		mStarted = false;
	}

	void Sample(float factor, bool isFinished)
	{
		float val = Mathf.Clamp01(factor);
		const float half = (float)(Math.PI * 0.5);
		switch (method)
		{
			case Method.EaseIn: val = 1f - (float)Math.Sin(half * (1f - val)); break;
			case Method.EaseOut: val = (float)Math.Sin(half * val); break;
			case Method.EaseInOut: val = val - (float)(Math.Sin(val * 2.0 * Math.PI) / (2.0 * Math.PI)); break;
		}
		OnUpdate(val, isFinished);
	}

	/// <summary>Plays from where the tween stands towards its end.</summary>
	public void PlayForward()
	{
		mSign = 1f;
		enabled = true;
		Update();
	}

	/// <summary>Puts the tween back at its start (its 'from' value), to play again.</summary>
	public void ResetToBeginning()
	{
		mStarted = false;
		mFactor = mSign < 0f ? 1f : 0f;
		Sample(mFactor, false);
	}

	protected abstract void OnUpdate(float factor, bool isFinished);
}

/// <summary>Fades the widget or panel on its object (or the first one below it).</summary>
public class TweenAlpha : UITweener
{
	public float from = 1f;
	public float to = 1f;
	float mAlpha = 1f;

	UIRect Target
	{
		get
		{
			UIRect r = NGUITools.Own<UIRect>(gameObject);
			if (r == null)
			{
				UIRect[] below = gameObject.GetComponentsInChildren<UIRect>(true);
				if (below.Length > 0) r = below[0];
			}
			return r;
		}
	}

	public float value
	{
		get { UIRect r = Target; return r != null ? r.alpha : mAlpha; }
		set { mAlpha = value; UIRect r = Target; if (r != null) r.alpha = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = from + (to - from) * factor;
	}
}

/// <summary>Tints the widget on its object.</summary>
public class TweenColor : UITweener
{
	public Color from = Color.white;
	public Color to = Color.white;
	Color mColor = Color.white;

	public Color value
	{
		get { UIWidget w = NGUITools.Own<UIWidget>(gameObject); return w != null ? w.color : mColor; }
		set { mColor = value; UIWidget w = NGUITools.Own<UIWidget>(gameObject); if (w != null) w.color = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = Color.Lerp(from, to, factor);
	}
}

/// <summary>Moves its object (local position).</summary>
public class TweenPosition : UITweener
{
	public Vector3 from;
	public Vector3 to;

	public Vector3 value
	{
		get { return transform.localPosition; }
		set { transform.localPosition = value; }
	}

	protected override void OnUpdate(float factor, bool isFinished)
	{
		value = from * (1f - factor) + to * factor;
	}
}
