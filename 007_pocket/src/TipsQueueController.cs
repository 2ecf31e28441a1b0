/*
 * Shows queued text tips one after another as ToastUI pop-ups that slide in, stay for a while and
 * are removed. The head of tipsQueue is the tip on screen. Show starts a tip only when the queue
 * was empty before it. When a tip's tween completes, it disposes the pop-up, dequeues the head and
 * starts the next tip. Each tip is sized from its text and parented to a new UIAnchor object under
 * UI Root, whose side depends on pos; that object is destroyed together with the tip.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

internal struct tipsItem
{
    public tipsItem( string _key, int _pos )
    {
        key = _key;
        pos = _pos;
    }
    public string key;
    public int pos;
}


public class TipsQueueController
{
    /// <summary>
    /// Height of the screen in UI units; it stays 0 if no UIRoot exists when the controller is
    /// built.
    /// </summary>
    private int _screenHeight;
    private Queue<tipsItem> tipsQueue;

    public TipsQueueController()
    {
        UIRoot uiRoot = UnityEngine.Object.FindObjectOfType<UIRoot>();
        if( uiRoot != null )
        {
            float ratio = ( float ) uiRoot.activeHeight / Screen.height;
            // Screen.height × (activeHeight / Screen.height) comes out at about activeHeight,
            // rounded up: 720 / 1080 = 0.667, and 1080 × 0.667 gives 720.
            _screenHeight = Mathf.CeilToInt( Screen.height * ratio );
        }
        tipsQueue = new Queue<tipsItem>();
    }

    public void Show( string key, int pos = 0 )
    {
        tipsItem item = new tipsItem(key, pos );
        tipsQueue.Enqueue( item);

        // A count of 1 means the queue was empty before this tip, so nothing is showing. Otherwise
        // the running tip's completion will reach this one. Every tip is shown for 3 seconds.
        if( tipsQueue.Count == 1 )
        {
            ShowLast( item.key, 3f, item.pos );
        }
    }

    public void ShowLast( string key, float interval, int pos )
    {
        Asset asset = AssetManager.GetInstance().LoadAsset( "ToastUI", eAssetType.UIPrefab );
        if( asset == null || asset.Value == null )
        {
            return;
        }
        asset.IsStay = true;

        GameObject toastUI = AssetManager.GetInstance().CloneAsset( asset ) as GameObject;
        if( null == toastUI )
        {
            return;
        }

        Transform uiTransform = toastUI.transform;

        UISprite bgSprite = uiTransform.Find( "Background" ).GetComponent<UISprite>();
        UILabel contenLbl = uiTransform.Find( "Content" ).GetComponent<UILabel>();

        PopUpManager.GetInstance().AddPopUp( toastUI, true );
        uiTransform.localScale = Vector3.one;

        // Stays 0 and is only written to the log.
        Int32 showAttitude = 0;     // 0-中间 1-服务器说明 2-滚动 3-中间大 4-右上角

        {
            GameObject anchor;
            contenLbl.overflowMethod = UILabel.Overflow.ResizeFreely;
            contenLbl.text = key;

            // The width is measured after ResizeFreely has laid the text out on one line. Text
            // wider than 300 wraps at 300 and is left aligned, with a background 360 wide and
            // label height + 76 tall. Shorter text is centred, with a background 100 tall and
            // label width + 80 wide, but at least 280 (label 250 gives 330, label 150 gives 280).
            if (contenLbl.width > 300)
            {
                contenLbl.overflowMethod = UILabel.Overflow.ResizeHeight;
                contenLbl.width = 300;
                contenLbl.alignment = NGUIText.Alignment.Left;
                bgSprite.height = contenLbl.GetComponent<UIWidget>().height + 76;
                bgSprite.width = 360;
            }
            else
            {
                contenLbl.alignment = NGUIText.Alignment.Center;
                bgSprite.height = 100;
                bgSprite.width = contenLbl.width > 200 ? contenLbl.width + 80 : 280;
            }
            // Just below the bottom edge: with _screenHeight 720 and a background 100 tall, -360 -
            // 50 = -410. Only pos 1 uses this position.
            var finalPosY = -_screenHeight / 2f - bgSprite.height / 2f;
            var finalPosX = 0f;
            var sequence = DOTween.Sequence();
            // pos 0 anchors left, starts at half the background width in x and slides up to y 0 in
            // 0.2 s. pos 1 anchors centre and rises from below the screen to the middle. Any other
            // value anchors top-left, starts above the top edge and slides down by its own height
            // so it sits just inside.
            if (pos == 0)
            {
                uiTransform.localPosition = new Vector3(bgSprite.width / 2, (bgSprite.height - Screen.height) / 2, uiTransform.localPosition.z);
                anchor = new GameObject();
                anchor.transform.parent = GameObject.Find("UI Root").transform;
                anchor.transform.localScale = Vector3.one;
                anchor.transform.position = Vector3.zero;
                toastUI.transform.parent = anchor.transform;
                anchor.AddComponent<UIAnchor>();
                anchor.GetComponent<UIAnchor>().side = UIAnchor.Side.Left;

                sequence.Append(uiTransform.DOLocalMoveY(0, 0.2f));
            }
            else if (pos == 1)
            {
                uiTransform.localPosition = new Vector3(finalPosX, finalPosY, uiTransform.localPosition.z);
                anchor = new GameObject();
                anchor.transform.parent = GameObject.Find("UI Root").transform;
                anchor.transform.localScale = Vector3.one;
                anchor.transform.position = Vector3.zero;
                toastUI.transform.parent = anchor.transform;
                anchor.AddComponent<UIAnchor>();
                anchor.GetComponent<UIAnchor>().side = UIAnchor.Side.Center;

                sequence.Append(uiTransform.DOLocalMoveY(0, 0.2f));
            }
            else
            {
                uiTransform.localPosition = new Vector3(bgSprite.width / 2, bgSprite.height / 2, uiTransform.localPosition.z);
                anchor = new GameObject();
                anchor.transform.parent = GameObject.Find("UI Root").transform;
                anchor.transform.localScale = Vector3.one;
                anchor.transform.position = Vector3.zero;
                toastUI.transform.parent = anchor.transform;
                anchor.AddComponent<UIAnchor>();
                anchor.GetComponent<UIAnchor>().side = UIAnchor.Side.TopLeft;

                sequence.Append(uiTransform.DOLocalMoveY(-bgSprite.height / 2, 0.2f));
            }
            // After the slide, the tip stays for interval seconds before OnComplete removes it.
            sequence.AppendInterval(interval);
            sequence.OnComplete(() => {
                OnDestory(asset, toastUI);
                // The tip is dequeued only here, so the queue head stays the visible tip until it
                // is gone. The next tip is read with Peek and stays queued until its own
                // completion.
                tipsQueue.Dequeue();
                if (anchor != null)
                {
                    UnityEngine.Object.Destroy(anchor);
                }
                if (tipsQueue.Count != 0)
                {
                    ShowLast(tipsQueue.Peek().key, 3, tipsQueue.Peek().pos);
                }
            });
        }

        Log.W( ELogTag.Report, "ShowLast key:" + key + " attitude:" + showAttitude );
    }



    private void OnDestory(Asset asset, GameObject toastUI)
    {
        PopUpManager.GetInstance().RemovePopUp(toastUI);
        AssetManager.GetInstance().DisposeAssetInstance(asset, toastUI, false);
    }
    /// <summary>
    /// 移除容器里所有绑定的toast
    /// </summary>
    public void RemoveAllToast()
    {
        // Destroys the pop-ups named ToastUI(Clone) that PopUpManager returns; tipsQueue itself is
        // not changed here.
        List<GameObject> toastGameObjects =  PopUpManager.GetInstance().RemovePopupByName("ToastUI(Clone)");
        for(int i=0, count=toastGameObjects.Count; i< count ;i++)
        {
            GameObject gameObject = toastGameObjects[i];
            if (gameObject != null)
            {
                GameObject.Destroy(gameObject);
            }
        }
    }

    public static int MaxStringLen = 15;

}
