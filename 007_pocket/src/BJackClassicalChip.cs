/*
 * Moves one chip in a straight line to a target over a random duration, frame by frame in Update.
 * FlyTo resets the state, reparents the chip under the shared FlyChipsParent and clears any
 * callback, so SetCallback must come after it; the alpha and sound settings carry over between
 * flights. At the end the chip is parked under its target parent, or destroyed if there is none.
 */
using UnityEngine;

public class BJackClassicalChip : MonoBehaviour 
{
	public static Transform FlyChipsParent;
	public int ChipValue = 0;
	public UIWidget ChipWidget;

	private Vector3 _offset = Vector3.zero;
	private Vector3 _srcPos = Vector3.zero;
	private Vector3 _target = Vector3.zero;
	private Transform _targetParent;
	private float _delay;
	private float _curTime;
	private float _totalTime;
	private bool _isFlying;
	private float _delayAlpha = 1;
	private float _flyAlpha = 1;
	private bool _playSound = false;
	private bool _playSounded = false;
    private bool _flyInited = false;
	private System.Action _flyFinishCallback;

	private string _flySoundType = "21_Gold";

	public void FlyTo(Vector3 position, Transform targetParent, float timeMin, float timeMax, float delay)
	{
		transform.parent = FlyChipsParent;
		_flyInited = false;
		_totalTime = Random.Range(timeMin, timeMax);
		_delay = delay;
		_curTime = 0;
		// position is a local offset when targetParent is set, and a world position otherwise.
		_offset = position;
		_srcPos = transform.position;
		_targetParent = targetParent;
		if (_targetParent != null)
		{
			_target = _targetParent.position + _targetParent.TransformVector(position);
		}
		else
		{
			_target = position;
		}
		_isFlying = true;
		_playSounded = false;
		_flyFinishCallback = null;
	}

	public Transform GetTargetParent()
	{
		return _targetParent;
	}

	public void SetAlpha(float delayAlpha, float flyAlpha)
	{
		_delayAlpha = delayAlpha;
		_flyAlpha = flyAlpha;
	}

	public void SetPlaySound(bool play, string soundName)
	{
		_playSound = play;
		_flySoundType = soundName;
	}

	public void SetCallback(System.Action callback)
	{
		_flyFinishCallback = callback;
	}

	void Update()
	{
		if (!_isFlying)
			return;
		// During the delay the chip stays in place at _delayAlpha.
		if (_delay > 0)
		{
			_delay -= Time.deltaTime;
			if (ChipWidget.alpha != _delayAlpha)
			{
				ChipWidget.alpha = _delayAlpha;
			}
			return;
		}

        // Tells the widget about the parent change once, on the first moving frame.
        if(!_flyInited)
        {
            ChipWidget.ParentHasChanged();
            _flyInited = true;
        }

		if (_playSound && !_playSounded)
		{
            pocket.orange.com.GameSound.Instance.Play(_flySoundType, 1, false);
			_playSounded = true;
		}

		if (ChipWidget.alpha != _flyAlpha)
		{
			ChipWidget.alpha = _flyAlpha;
		}
		_curTime += Time.deltaTime;
		// Checked before the lerp, so a zero duration finishes at once without dividing by zero.
		if (_curTime >= _totalTime)
		{
			_isFlying = false;
			transform.position = _target;
			if (_targetParent != null)
			{
				transform.parent = _targetParent;
				transform.localPosition = _offset;
				ChipWidget.ParentHasChanged();
			}
			else
			{
				Destroy(this.gameObject);
			}
			if (_flyFinishCallback != null)
				_flyFinishCallback();
			return;
		}

		// The target is recomputed each frame so the chip follows a moving parent. Example: 0.2 s
		// into a 0.8 s flight, the chip sits a quarter of the way along.
		if (_targetParent != null)
		{
			_target = _targetParent.position + _targetParent.TransformVector(_offset);
		}
		transform.position = Vector3.Lerp(_srcPos, _target, _curTime/_totalTime);
	}
}
