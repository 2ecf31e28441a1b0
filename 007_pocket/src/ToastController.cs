/*
 * Each toast is cloned from the ToastUI prefab, recorded in _toasts, and removed by a DOTween
 * sequence that only waits. Whether a toast is still in _toasts decides whether that delayed
 * removal has any work left. The reconnect tip is one GameObject, held in _reConnectTip and
 * counted down by a named GameTimer; CloseReConnectTip clears both together.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// Short messages over the UI ("ToastUI" pop-ups with a "Content" label) that go away by
/// themselves, and the reconnect tip that counts down while the connection is retried.
/// </summary>
public class ToastController
{
    public delegate void OnToastByTimeOut();

    private const float ShowSeconds = 2f;
    private const string ReConnectTimer = "ToastController.ReConnectTip";

    private readonly List<GameObject> _toasts = new List<GameObject>();
    private GameObject _reConnectTip;

    /// <summary>
    /// Returns the text unchanged when there are no arguments or the text is not a valid format
    /// string, for example one with a stray brace, instead of throwing.
    /// </summary>
    private static string Format(string text, object[] args)
    {
        if (args == null || args.Length == 0 || text == null)
            return text;
        try
        {
            return string.Format(text, args);
        }
        catch (System.FormatException)
        {
            return text;
        }
    }

    public void Show(string key, params object[] args)
    {
        // Shows for 2 seconds at the pop-up origin.
        ShowLast(key, ShowSeconds, Vector2.zero, args);
    }

    /// <summary>
    /// Shows the text at pos for last seconds.
    /// </summary>
    public void ShowLast(string key, float last, Vector2 pos, params object[] args)
    {
        Asset asset = AssetManager.GetInstance().LoadAsset("ToastUI", eAssetType.UIPrefab);
        if (asset == null || asset.Value == null)
            return;
        asset.IsStay = true;
        GameObject toast = AssetManager.GetInstance().CloneAsset(asset) as GameObject;
        if (toast == null)
            return;

        toast.transform.Find("Content").GetComponent<UILabel>().text = Format(key, args);
        PopUpManager.GetInstance().AddPopUp(toast, true);
        toast.transform.localScale = Vector3.one;
        toast.transform.localPosition = new Vector3(pos.x, pos.y, 0f);
        _toasts.Add(toast);

        Sequence sequence = DOTween.Sequence();
        sequence.AppendInterval(last);
        // The sequence holds no tweens, so it only waits last seconds and then fires OnComplete.
        sequence.OnComplete(() => RemoveToast(asset, toast));
    }

    private void RemoveToast(Asset asset, GameObject toast)
    {
        // A toast already cleared by RemoveAllToast is no longer listed, so its pending completion
        // returns here without disposing it a second time.
        if (!_toasts.Remove(toast))
            return;
        PopUpManager.GetInstance().RemovePopUp(toast);
        AssetManager.GetInstance().DisposeAssetInstance(asset, toast, false);
    }

    public void RemoveAllToast()
    {
        for (int i = 0; i < _toasts.Count; i++)
        {
            if (_toasts[i] != null)
            {
                PopUpManager.GetInstance().RemovePopUp(_toasts[i]);
                Object.Destroy(_toasts[i]);
            }
        }
        // Clearing the list turns the pending sequence completions into no-ops.
        _toasts.Clear();
    }

    /// <summary>
    /// Shows message with a countdown of timer seconds ("message (9)"), on the left when isLeft;
    /// when it reaches 0 callback runs. A tip already showing is replaced.
    /// </summary>
    public void ReConnectTip(OnToastByTimeOut callback, int timer, string message, bool isLeft, params object[] args)
    {
        // Closing first also unregisters the previous countdown, so at most one tip and one timer
        // exist at a time.
        CloseReConnectTip();
        string text = Format(message, args);

        _reConnectTip = new GameObject("ReConnectTip");
        GameObject content = new GameObject("Content");
        content.transform.parent = _reConnectTip.transform;
        UILabel label = content.AddComponent<UILabel>();
        label.text = string.Format("{0} ({1})", text, timer);
        PopUpManager.GetInstance().AddPopUp(_reConnectTip, true);
        _reConnectTip.transform.localScale = Vector3.one;
        _reConnectTip.transform.localPosition = new Vector3(isLeft ? -200f : 200f, 0f, 0f);
        SceneManager.GetInstance().DelayDestroy(_reConnectTip);

        // Fires every 1000 ms, timer times. The label shows timer minus count, so with timer 10 a
        // count of 3 shows (7). The callback runs when count reaches timer, which shows (0).
        GameTimer.GetInstance().Register(ReConnectTimer, 1000f, timer, (count, ms) =>
        {
            label.text = string.Format("{0} ({1})", text, timer - count);
            if (count >= timer && callback != null)
                callback();
        });
    }

    public void CloseReConnectTip()
    {
        // The timer is unregistered first so that no later tick updates the label or runs the
        // callback.
        GameTimer.GetInstance().UnRegister(ReConnectTimer);
        if (_reConnectTip != null)
        {
            PopUpManager.GetInstance().RemovePopUp(_reConnectTip);
            Object.Destroy(_reConnectTip);
            _reConnectTip = null;
        }
    }
}
