/*
 * Animates a folded card leaving the table with DOTween. GiveupPokerForFly sends it to the
 * dealer's bet-export point, or to world origin if there is none, while it scales, spins a full
 * turn and fades out. GiveupPokerForArise slides the card back to its parent's local origin. Tween
 * handles are kept so Stop can kill them before they finish.
 */
using DG.Tweening;
using UnityEngine;

public class GiveupPoker:MonoBehaviour
{
    public GameObject positive,reverse;
    Vector3 curVec = new Vector3 (0, 0, 0);
    private Tweener _curMoveTweener;
    private Tweener _curScaleTweener;
    private Tweener _curRotateTweener;
	public void GiveupPokerForFly(Vector3 scale, float duration)
    {
        GiveupOne(scale, duration);
    }

    /// <summary>
    /// Only a move tween is started here; scale and rotation are left as they are.
    /// </summary>
    public void GiveupPokerForArise(float duration)
    {
        _curMoveTweener = 
            transform.DOLocalMove(Vector3.zero, duration).SetEase(Ease.OutQuart)
            .OnComplete(MoveTweenCompleted);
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

	void GiveupOne(Vector3 scale,float duration)
    {
        // Uses the dealer's bet-export object as the fly target when it exists, otherwise world
        // origin.
        if ((HeGuanManager.Instance).goHeGuanBetExport != null)
        {
            _curMoveTweener = 
				transform.DOMove((HeGuanManager.Instance).goHeGuanBetExport.transform.position, duration).SetEase(Ease.OutQuart)
                .OnComplete(MoveTweenCompleted);
        }
        else
        {
            _curMoveTweener = 
				transform.DOMove(new Vector3(0,0,0), duration).SetEase(Ease.OutQuart)
                .OnComplete(MoveTweenCompleted);
        }
        _curScaleTweener = transform
            .DOScale(scale, duration).SetEase(Ease.Linear)
            .OnComplete(ScaleTweenCompleted);
        _curRotateTweener = transform
            .DOLocalRotate(new Vector3(0, 0, -360f), duration, RotateMode.FastBeyond360).SetEase(Ease.OutQuart)
            .OnComplete(RotateTweenCompleted);

        // Needs a TweenAlpha on the same GameObject. The fade runs 0.1 s shorter than the move, so
        // the card is fully transparent before it arrives; with duration 0.5 the fade takes 0.4 s.
        TweenAlpha alpha = gameObject.GetComponent<TweenAlpha>();
        alpha.from = 1;
        alpha.to = 0;
        alpha.duration = duration - 0.1f;
        alpha.PlayForward();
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
    /// Kills any still-running move, scale or rotate tween and clears its field; the alpha fade is
    /// not stopped here.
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
