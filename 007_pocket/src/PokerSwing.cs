/*
 * Flips a card between its two faces by rotating them about the Y axis; a face at 90° is edge-on
 * and unseen, and at 0° it faces the viewer. With swing, the visible face turns to 90° in half the
 * duration, and after that delay the other face turns from 90° to 0°. Without swing, the final
 * angles are set at once. IsOpen, set by Open or Close, decides the target angles in SwingPositive
 * and SwingReverse. The optional mask follows the same rotation.
 */
using DG.Tweening;
using UnityEngine;

public class PokerSwing:MonoBehaviour
{
	public GameObject positive;
	public GameObject reverse;
	public GameObject mask;
	public float duration = 0.3f;
    /// <summary>
    /// True means the positive face ends at 0°; false means the reverse face does.
    /// </summary>
    bool IsOpen = true;//打开还是关闭
	public void Close(bool swing = true)
	{
        IsOpen = false;
        positive.SetActive(true);
        reverse.SetActive(true);
        // Kills any running tween on the positive face before its angles are reset.
        DG.Tweening.ShortcutExtensions.DOKill(positive.transform,false);
        if(mask != null)
        {
            DG.Tweening.ShortcutExtensions.DOKill(mask.transform,false);
        }
      
            
		if (swing) 
		{
			positive.transform.rotation = Quaternion.Euler(new Vector3 (0, 0, 0));
			reverse.transform.rotation = Quaternion.Euler(new Vector3 (0, 90, 0));
			if(mask)
			{
				mask.transform.rotation = Quaternion.Euler(new Vector3 (0, 90, 0));
				}
			// The positive face turns away first; the reverse face starts turning in halfway
			// through, via Invoke.
			SwingPositive();
			Invoke("SwingReverse", duration / 2.0f);
		}
        else
        {
            positive.transform.rotation = Quaternion.Euler(new Vector3(0, 90, 0));
            reverse.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            if (mask)
            {
                mask.transform.rotation = Quaternion.Euler(new Vector3(0, 0, 0));
            }
        }
	}
	public void Open(bool swing)
	{
        IsOpen = true;
        positive.SetActive(true);
        reverse.SetActive(true);
        // Kills any running tween on the reverse face before its angles are reset.
        DG.Tweening.ShortcutExtensions.DOKill(reverse.transform,false);
        if (mask != null)
        {
            DG.Tweening.ShortcutExtensions.DOKill(mask.transform,false);
        }
 
		if (swing) 
		{
			positive.transform.rotation = Quaternion.Euler(new Vector3 (0, 90, 0));
			reverse.transform.rotation = Quaternion.Euler(new Vector3 (0, 0, 0));
			if(mask)
			{
				mask.transform.rotation = Quaternion.Euler(new Vector3 (0, 90, 0));
			}
			// The opposite order to Close: reverse turns away first, then positive turns in after
			// duration/2.
			SwingReverse();
			Invoke("SwingPositive", duration / 2.0f);
		}
        else
        {
		    positive.transform.rotation = Quaternion.Euler(new Vector3 (0, 0, 0));
			reverse.transform.rotation = Quaternion.Euler(new Vector3 (0, 90, 0));
			if(mask)
			{
				mask.transform.rotation = Quaternion.Euler(new Vector3 (0, 0, 0));
			}
		}
	}

    private void SwingPositive()
	{
        // When open, the positive face turns toward 0°; when closed, it turns to 90°.
        float angle = IsOpen ? 0 : 90;
        Vector3 newRotation = new Vector3(0, angle, 0);
        var tweener = positive.transform.DORotate(newRotation, duration / 2.0f);
        tweener.SetEase(DG.Tweening.Ease.OutQuart);
		if(mask)
		{
			var mskTweener = mask.transform.DORotate(newRotation, duration / 2.0f);
            mskTweener.SetEase(DG.Tweening.Ease.OutQuart);
        }
	}

	private void SwingReverse()
	{
        // Mirror of SwingPositive: when open, the reverse face turns to 90° so it hides; when
        // closed, it turns to 0°.
        float angle = IsOpen ? 90 : 0;
        Vector3 newRotation = new Vector3(0, angle, 0);
        var tweener =  reverse.transform.DORotate(newRotation, duration / 2.0f);
        tweener.SetEase(DG.Tweening.Ease.OutQuart);
		if(mask)
		{
			var mskTweener = mask.transform.DORotate(newRotation, duration / 2.0f);
                       mskTweener.SetEase(DG.Tweening.Ease.OutQuart);
        }
		}

	public void SetDuration(float time)
	{
		duration = time;
	}

    /// <summary>
    /// 直接停止动画,应对快速的切后台
    /// </summary>
    public void StopSwingAnimDirectSet()
    {
        if(IsOpen)
        {
            Open(false);
        }
        else
        {
            Close(false);
        }
    }
}
