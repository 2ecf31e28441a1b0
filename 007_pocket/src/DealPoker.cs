/*
 * Animates one card being dealt into place with DOTween: it flies in while scaling up and spinning
 * a full turn. The face or back object is chosen by isPositive. Each running tween is kept in a
 * field so that Stop can kill the move, scale and rotate tweens early. Completion callbacks clear
 * those fields so Stop skips tweens that have already finished.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class DealPoker:MonoBehaviour
{
	public GameObject positive,reverse;
	Vector3 curVec = new Vector3 (0, 0, 0);
	private List<Vector3> multiVec;
	int index = 0;
	private Tweener _curMoveTweener;
	private Tweener _curScaleTweener;
	private Tweener _curRotateTweener;

	private void Awake() { }

	public void DealOnePoker(Transform target,bool isPositive,Vector3 scale,float dur = 0.2f)
	{
		// Stores the requested duration in the shared field before dealing, so DealOne's tweens
		// use it.
		duration = dur;
		DealOne(target, isPositive, scale);
	}

	void HideOnePoker()
	{
		if (positive.activeSelf) 
		{
			positive.SetActive (false);
		}

		if (reverse.activeSelf) 
		{
			reverse.SetActive (false);
		}
	}
		
	public float duration = 0.2f;
	public float rate = 0.2f;
    void DealOne(Transform target, bool isPositive, Vector3 scale)
	{
		// The target's current position is taken as the destination. The card is then snapped to
		// world origin at 0.4 scale and tweened back there, so it must already be placed where it
		// should land.
		Vector3 targetVec = target.position;
		// Exactly one of the face/back objects is left active: positive for face-up, reverse for
		// face-down.
		GameObject curTransform = isPositive ? positive : reverse;
		GameObject oppositeTransform = isPositive ? reverse : positive;
		if (!curTransform.activeSelf) 
		{
			curTransform.SetActive (true);
		}
		if(oppositeTransform.activeSelf)
		{
			oppositeTransform.SetActive (false);
		}
		target.position = Vector3.zero;
		target.localScale = new Vector3 (0.4f,0.4f,0.4f);
		_curMoveTweener = 
			target.DOMove (targetVec, duration).SetEase(Ease.OutQuart)
			.OnComplete(MoveTweenCompleted);
		_curScaleTweener = target
			.DOScale (scale, duration)
			.OnComplete(ScaleTweenCompleted);
		// A -360° local Z rotation with FastBeyond360 makes one full spin, ending at the same
		// angle it started from.
		_curRotateTweener = target.DOLocalRotate (new Vector3(0, 0, -360f), duration, RotateMode.FastBeyond360).SetEase(Ease.OutQuart)
			.OnComplete(RotateTweenCompleted);

	}


    /// <summary>
    /// Like DealOne, but the card starts from pos instead of the origin and has no scale tween, so
    /// it keeps the 0.4 scale. The move and spin use the duration field, whatever value it was last
    /// given.
    /// </summary>
    public void DealOnePoker(Transform target, bool isPositive, float dur,Vector3 pos,Ease easeType)
    {
        Vector3 targetVec = target.position;
        GameObject curTransform = isPositive ? positive : reverse;
        GameObject oppositeTransform = isPositive ? reverse : positive;
        if (!curTransform.activeSelf)
        {
            curTransform.SetActive(true);
        }
        if (oppositeTransform.activeSelf)
        {
            oppositeTransform.SetActive(false);
        }
        target.position = pos;
        target.localScale = new Vector3(0.4f, 0.4f, 0.4f);
        _curMoveTweener =
            target.DOMove(targetVec, duration).SetEase(easeType)
            .OnComplete(MoveTweenCompleted);
        _curRotateTweener = target.DOLocalRotate(new Vector3(0, 0, -360f), duration, RotateMode.FastBeyond360).SetEase(easeType)
            .OnComplete(RotateTweenCompleted);
    }

    private void MoveTweenCompleted()
    {
        _curMoveTweener = null;
    }

    private void ScaleTweenCompleted()
    {
        _curScaleTweener = null;
    }

    private void RotateTweenCompleted()
    {
        _curRotateTweener = null;
    }

    /// <summary>
    /// Kills any tween still running and clears its field. The card is left wherever the tween had
    /// got to.
    /// </summary>
    public void Stop()
    {
        if (_curMoveTweener != null)
        {
            _curMoveTweener.Kill();
            _curMoveTweener = null;
        }
        if (_curScaleTweener != null)
        {
            _curScaleTweener.Kill();
            _curScaleTweener = null;
        }
        if (_curRotateTweener != null)
        {
            _curRotateTweener.Kill();
            _curRotateTweener = null;
        }
    }
}
