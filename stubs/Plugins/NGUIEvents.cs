// Stands in for NGUI (Tasharen's UI library): events. UICamera delivers touches as messages
// (OnPress, OnClick) to objects; UIEventListener, UIButton and UIToggle act on those messages;
// EventDelegate lists hold the callbacks of buttons, toggles, inputs and progress bars.
using System;
using System.Collections.Generic;
using UnityEngine;

public class EventDelegate
{
	public delegate void Callback();

	Callback mCallback;
	public bool oneShot;

	public EventDelegate(Callback call)
	{
		mCallback = call;
	}

	public bool Execute()
	{
		if (mCallback == null) return false;
		mCallback();
		return true;
	}

	/// <summary>Runs every delegate of the list (one-shot ones are removed after running).</summary>
	public static void Execute(List<EventDelegate> list)
	{
		if (list == null) return;
		foreach (EventDelegate del in list.ToArray())
		{
			if (del == null) continue;
			if (del.oneShot) list.Remove(del);
			del.Execute();
		}
	}

	/// <summary>Runs the list with 'current' (the static of the sender's class) set to the sender.</summary>
	internal static void Execute<T>(List<EventDelegate> list, ref T current, T sender) where T : class
	{
		T before = current;
		current = sender;
		try { Execute(list); }
		finally { current = before; }
	}

	/// <summary>Adds the callback unless the list holds it already.</summary>
	public static EventDelegate Add(List<EventDelegate> list, Callback callback)
	{
		return Add(list, callback, false);
	}

	public static EventDelegate Add(List<EventDelegate> list, Callback callback, bool oneShot)
	{
		if (list == null) return null;
		foreach (EventDelegate del in list)
			if (del != null && Equals(del.mCallback, callback)) return del;
		EventDelegate ed = new EventDelegate(callback);
		ed.oneShot = oneShot;
		list.Add(ed);
		return ed;
	}

	/// <summary>Makes the callback the list's only one.</summary>
	public static EventDelegate Set(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return null;
		EventDelegate ed = new EventDelegate(callback);
		list.Clear();
		list.Add(ed);
		return ed;
	}

	public static bool Remove(List<EventDelegate> list, Callback callback)
	{
		if (list == null) return false;
		for (int i = 0; i < list.Count; i++)
		{
			if (list[i] != null && Equals(list[i].mCallback, callback))
			{
				list.RemoveAt(i);
				return true;
			}
		}
		return false;
	}
}

/// <summary>Turns the messages UICamera sends to its object into delegate calls.</summary>
public class UIEventListener : MonoBehaviour
{
	public delegate void VoidDelegate(GameObject go);
	public delegate void BoolDelegate(GameObject go, bool state);

	[NonSerialized] public VoidDelegate onClick;
	[NonSerialized] public BoolDelegate onPress;
	[NonSerialized] public BoolDelegate onHover;

	void OnClick()
	{
		if (onClick != null) onClick(gameObject);
	}

	void OnPress(bool isPressed)
	{
		if (onPress != null) onPress(gameObject, isPressed);
	}

	void OnHover(bool isOver)
	{
		if (onHover != null) onHover(gameObject, isOver);
	}

	/// <summary>The object's listener, added if it has none.</summary>
	public static UIEventListener Get(GameObject go)
	{
		UIEventListener listener = NGUITools.Own<UIEventListener>(go);
		return listener != null ? listener : go.AddComponent<UIEventListener>();
	}
}

/// <summary>Delivers touches to UI objects. A touch on an object sends it OnPress(true); its
/// release sends OnPress(false), then OnClick when it ends on the object it began on.</summary>
public class UICamera : MonoBehaviour
{
	public class MouseOrTouch
	{
		public GameObject current;   // the object under the touch
		public GameObject pressed;   // the object the touch began on
		public GameObject dragged;   // the object being dragged, if any
	}

	public delegate void OnScreenResize();

	static readonly List<UICamera> s_list = new List<UICamera>();
	static UICamera s_current;
	static int s_width, s_height;

	/// <summary>The touch being processed; null outside event handling.</summary>
	public static MouseOrTouch currentTouch;
	/// <summary>Where the last touch hit.</summary>
	public static RaycastHit lastHit;
	public static OnScreenResize onScreenResize;

	public bool allowMultiTouch = true;

	/// <summary>The camera processing events, else the first active one.</summary>
	public static UICamera current
	{
		get { return s_current != null ? s_current : s_list.Count > 0 ? s_list[0] : null; }
	}

	void OnEnable()
	{
		s_list.Add(this);
	}

	void OnDisable()
	{
		s_list.Remove(this);
	}

	void Update()
	{
		if (s_list.Count == 0 || s_list[0] != this) return;
		if (s_width != 0 && (s_width != Screen.width || s_height != Screen.height) && onScreenResize != null) onScreenResize();
		s_width = Screen.width;
		s_height = Screen.height;
	}

	/// <summary>Sends the message to the object if it is active.</summary>
	public static void Notify(GameObject go, string funcName, object obj)
	{
		if (go != null && go.activeInHierarchy)
		{
			if (obj == null) go.SendMessage(funcName);
			else go.SendMessage(funcName, obj);
		}
	}

	/// <summary>Handles a press and/or release of currentTouch on currentTouch.current.</summary>
	public void ProcessTouch(bool pressed, bool released)
	{
		MouseOrTouch touch = currentTouch;
		if (touch == null) return;
		UICamera before = s_current;
		s_current = this;
		if (pressed)
		{
			touch.pressed = touch.current;
			if (touch.current != null) lastHit.point = touch.current.transform.position;
			Notify(touch.pressed, "OnPress", true);
		}
		if (released && touch.pressed != null)
		{
			GameObject was = touch.pressed;
			bool dragging = touch.dragged != null && touch.dragged != touch.pressed;
			touch.pressed = null;
			touch.dragged = null;
			Notify(was, "OnPress", false);
			if (was == touch.current && !dragging) Notify(was, "OnClick", null);
		}
		s_current = before;
	}
}

public abstract class UIWidgetContainer : MonoBehaviour
{
}

/// <summary>Tints its target widget by state: normal (defaultColor), pressed, disabled.</summary>
public class UIButtonColor : UIWidgetContainer
{
	public Color hover = new Color(225f / 255f, 200f / 255f, 150f / 255f, 1f);
	public Color pressed = new Color(183f / 255f, 163f / 255f, 123f / 255f, 1f);
	public Color disabledColor = new Color(0.5f, 0.5f, 0.5f, 1f);
	[SerializeField] Color mDefaultColor;
	[SerializeField] bool mInitDone;

	// The tinted widget: the one on the button's own object.
	UIWidget Target
	{
		get { return NGUITools.Own<UIWidget>(gameObject); }
	}

	/// <summary>The normal colour; taken from the target widget the first time it is needed.</summary>
	public Color defaultColor
	{
		get
		{
			Init();
			return mDefaultColor;
		}
		set
		{
			Init();
			mDefaultColor = value;
		}
	}

	void Init()
	{
		if (mInitDone) return;
		mInitDone = true;
		UIWidget w = Target;
		mDefaultColor = w != null ? w.color : Color.white;
	}

	protected virtual void OnPress(bool isPressed)
	{
		if (enabled) SetColor(isPressed ? pressed : defaultColor);
	}

	protected void SetColor(Color c)
	{
		Init();
		UIWidget w = Target;
		if (w != null) w.color = c;
	}
}

public class UIButton : UIButtonColor
{
	/// <summary>The button whose OnClick is running.</summary>
	public static UIButton current;

	public List<EventDelegate> onClick = new List<EventDelegate>();

	/// <summary>Whether the button takes clicks: its collider (or, without one, the button
	/// itself) is enabled.</summary>
	public bool isEnabled
	{
		get
		{
			if (!enabled) return false;
			Collider col = NGUITools.Own<Collider>(gameObject);
			return col == null || col.enabled;
		}
		set
		{
			if (isEnabled == value) return;
			Collider col = NGUITools.Own<Collider>(gameObject);
			if (col != null) col.enabled = value;
			else enabled = value;
			SetColor(value ? defaultColor : disabledColor);
		}
	}

	protected override void OnPress(bool isPressed)
	{
		if (isEnabled) base.OnPress(isPressed);
	}

	void OnClick()
	{
		if (current == null && isEnabled) EventDelegate.Execute(onClick, ref current, this);
	}
}

/// <summary>A check box or tab: a click flips it; changing its value runs onChange.</summary>
public class UIToggle : UIWidgetContainer
{
	/// <summary>The toggle whose onChange is running.</summary>
	public static UIToggle current;

	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] bool mIsActive;

	public bool value
	{
		get { return mIsActive; }
		set
		{
			if (mIsActive == value) return;
			mIsActive = value;
			EventDelegate.Execute(onChange, ref current, this);
		}
	}

	void OnClick()
	{
		if (enabled) value = !value;
	}
}

/// <summary>A text field: changing its value runs onChange; Submit (the Enter key) runs onSubmit.</summary>
public class UIInput : UIWidgetContainer
{
	/// <summary>The input whose onChange or onSubmit is running.</summary>
	public static UIInput current;

	public List<EventDelegate> onSubmit = new List<EventDelegate>();
	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] string mValue = "";

	public string value
	{
		get { return mValue; }
		set
		{
			if (value == null) value = "";
			if (mValue == value) return;
			mValue = value;
			EventDelegate.Execute(onChange, ref current, this);
		}
	}

	public void Submit()
	{
		EventDelegate.Execute(onSubmit, ref current, this);
	}
}

/// <summary>A bar filled to 'value' (0..1); changing the value runs onChange.</summary>
public class UIProgressBar : UIWidgetContainer
{
	public static UIProgressBar current;

	public List<EventDelegate> onChange = new List<EventDelegate>();
	[SerializeField] protected float mValue = 1f;

	public float value
	{
		get { return mValue; }
		set
		{
			value = Mathf.Clamp01(value);
			if (mValue == value) return;
			mValue = value;
			EventDelegate.Execute(onChange, ref current, this);
		}
	}
}

public class UISlider : UIProgressBar
{
}
