/*
 * Queues reward item lists and shows them one popup window at a time. Show splits a list of more
 * than ten items into windows of at most ten, adds them to the tail of AwardMsgQueue, and starts
 * display only when the queue was empty before. ExecuteShowNextMsg builds the window for the
 * message at the head without removing it. Closing that window runs OnDestory, which after the
 * shrink animation disposes the window and calls OnClosePanel to dequeue the head and build the
 * next window. The queue head therefore stays the message on screen until its window closes.
 */
using UnityEngine;
using System.Collections.Generic;
using pocket.orange.com;
using com.orange.ixvelin.bgame;
using System.Linq;

/// <summary>
/// 道具显示的信息类
/// </summary>
public class AwardMessage
{
    /// <summary>
    /// 标题
    /// </summary>
    public string Title;

    /// <summary>
    /// 提示
    /// </summary>
    public string Tips;

    /// <summary>
    /// 按钮的回调
    /// </summary>
    public EventDelegate.Callback CallBack1;

    public float AutoCloseTime;

    /// <summary>
    /// 道具数组
    /// </summary>
    public List<Pocket.CPrizeItem> AwardList = new List<Pocket.CPrizeItem>();
}

public class AwardMsgController
{
    private const int HALF_ITEM_WIDTH = 60;
    private const int GAP_H = 20;

    /// <summary>
    /// Pending windows in display order. The head is the window being shown, so an empty queue
    /// means nothing is open and the next Show call must start display itself.
    /// </summary>
    private Queue<AwardMessage> AwardMsgQueue = new Queue<AwardMessage>();

    /// <summary>
    /// Taken from the built window's AwardUI only when it has an Animation. OnDestory uses it to
    /// pick between the animated and the immediate teardown.
    /// </summary>
    private Animation UIAnimation;
    private AwardUI awardUI;
    //一次展示最多显示的道具数
    private const int PANEL_SHOW_ITEM_MAX_NUM = 10;


    public AwardMsgController() { }

    public void Show(AwardMessage awardMessage, params object[] args)
    {
        Log.D(ELogTag.Item, "AwardMsgController::Show awardMessage");

        // A null or empty list is dropped before anything is queued or any callback is copied.
        if (awardMessage.AwardList == null || awardMessage.AwardList.Count == 0) return;
        // Captured before enqueuing. If a window is already up, the new windows wait until
        // OnClosePanel reaches them.
        bool isNeedExecuteShowNextMsg = AwardMsgQueue.Count == 0;

        //将getItemMesages中的消息添加到奖励队列中
        //如果奖励数大于 PANEL_SHOW_ITEM_MAX_NUM 则分成多个窗口显示
        if (awardMessage.AwardList.Count > 0)
        {
            if (awardMessage.AwardList.Count <= PANEL_SHOW_ITEM_MAX_NUM)
            {
                AwardMsgQueue.Enqueue(awardMessage);
            }
            else
            {
                // Ceiling division. For example, 23 items give 23 / 10 = 2 with remainder 3, so
                // there are 3 windows.
                int maxWindowNum = awardMessage.AwardList.Count / PANEL_SHOW_ITEM_MAX_NUM;
                if (awardMessage.AwardList.Count % PANEL_SHOW_ITEM_MAX_NUM != 0)
                {
                    maxWindowNum += 1;
                }

                for (int i = 0; i < maxWindowNum; i++)
                {
                    // Each window copies Title and Tips. CallBack1 is attached below, and only to
                    // the last window.
                    AwardMessage windowAwardMessage = new AwardMessage();
                    windowAwardMessage.Title = awardMessage.Title;
                    windowAwardMessage.Tips = awardMessage.Tips;

                    if (i == maxWindowNum - 1)
                    {
                        // The last window takes the remainder. For 23 items that is GetRange(20,
                        // 23 - 20), which covers items 20 to 22.
                        windowAwardMessage.AwardList = awardMessage.AwardList.GetRange(PANEL_SHOW_ITEM_MAX_NUM * i, awardMessage.AwardList.Count - PANEL_SHOW_ITEM_MAX_NUM * i);
                    }
                    else
                    {
                        windowAwardMessage.AwardList = awardMessage.AwardList.GetRange(PANEL_SHOW_ITEM_MAX_NUM * i, PANEL_SHOW_ITEM_MAX_NUM);
                    }

                    AwardMsgQueue.Enqueue(windowAwardMessage);
                }
            }
        }

        //一开始抽转盘获得第种道具提示UI如果播放完了，倒计时自动关闭，再抽会转盘其中就不显示UI了
        AwardMessage awardMessage2 = AwardMsgQueue.Last();
        // Last() is the message just enqueued, because the early return guarantees at least one
        // enqueue. For a split list, the callback fires only when the final chunk's window closes.
        awardMessage2.CallBack1 = awardMessage.CallBack1;

        if (isNeedExecuteShowNextMsg)
            ExecuteShowNextMsg();
    }

    private void ExecuteShowNextMsg()
    {
        Log.D(ELogTag.Item, "AwardMsgController::ExecuteShowNextMsg AwardMsgQueue.Count:{0}", AwardMsgQueue.Count);

        if (AwardMsgQueue.Count == 0)
        {
            return;
        }

        // Peek rather than Dequeue: the message stays at the head while it is shown, and
        // OnClosePanel removes it.
        AwardMessage awardMessage = AwardMsgQueue.Peek();
        Asset asset = null;
        GameObject ui = null;

        string prefabName = "AwardUI";
        asset = AssetManager.GetInstance().LoadAsset(prefabName, eAssetType.UIPrefab);
        if (asset != null && asset.Value != null)
        {
            ui = AssetManager.GetInstance().CloneAsset(asset) as GameObject;
        }

        if (ui == null) { return; }

        awardUI = ui.GetComponent<AwardUI>();

        //playanim
        Animator animator = ui.GetComponent<Animator>();
        animator.enabled = true;
        if (awardUI == null)
        {
            return;
        }
        if (awardUI.Animation)
        {
            UIAnimation = awardUI.Animation;
        }

        Asset asset2 = AssetManager.GetInstance().LoadAsset("AwardItem", eAssetType.UIPrefab);

        // If the item prefab cannot load, every pending message is dropped, not only this one, and
        // the half-built window is destroyed.
        if (asset2 == null || asset2.Value == null)
        {
            Log.E(ELogTag.Res, "AwardMsgController->ExecuteShowNextMsg() load asset AwardItem fail!");
            ClearQueue();
            GameObject.Destroy(ui);
            return;
        }

        //一个界面窗口插入若干道具
        if (awardUI != null)
        {
            // One item object is created per award, parented here in list order and named by its
            // index.
            Transform parentTransform = ui.transform.Find("root/ItemList/Container");

            for (int i = 0; i < awardMessage.AwardList.Count; i++)
            {
                GameObject itemObject = asset2.Instantiate() as GameObject;
                itemObject.transform.parent = parentTransform;
                // The scale is reset to one after reparenting.
                itemObject.transform.localScale = new Vector3(1f, 1f, 1f);

                itemObject.name = "AwardItem " + i;

                SetAwardItem(itemObject, awardMessage.AwardList[i]);
            }
        }

        //新增奖励列表
        if (awardUI != null)
        {
            awardUI.RepositionButton();
            if (awardUI != null && awardUI.CloseButton)
            {
                // Set replaces any click handlers already on the button, so the close handler runs
                // first and CallBack1 runs after it. When the window has an animation, OnDestory
                // only starts the timer, so the callback runs before the next window is built.
                EventDelegate.Set(awardUI.CloseButton.onClick, delegate()
                {
                    // The lambda captures this window's asset and object, so a later window cannot
                    // change what gets disposed.
                    OnDestory(asset, ui);
                });
            }
            if (awardMessage.CallBack1 != null && awardUI != null && awardUI.CloseButton)
            {
                EventDelegate.Add(awardUI.CloseButton.onClick, awardMessage.CallBack1);
            }

            // Plays the sound once the popup is registered.
            PopUpManager.GetInstance().AddPopUp(ui, true);
            ui.transform.localScale = Vector3.one;

            GameSound.Instance.Play("Sound_zfb_gongxihuode");
        }
    }

    private void ClearQueue()
    {
        AwardMsgQueue.Clear();
    }

    /// <summary>
    /// Removes the window just closed from the head, then shows the next one if any remains. The
    /// count check keeps a queue emptied by ClearQueue from throwing on Dequeue.
    /// </summary>
    private void OnClosePanel()
    {
        if (AwardMsgQueue.Count > 0)
        {
            AwardMsgQueue.Dequeue();
        }

        if (AwardMsgQueue.Count > 0)
        {
            ExecuteShowNextMsg();
        }
    }

    private void SetAwardItem(GameObject item, Pocket.CPrizeItem award)
    {
        // Display data is looked up by item id. With no config entry, the item object keeps the
        // prefab's default look.
        TItemInfoCfg cfg = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(award.iID);
        if (cfg != null)
        {
            UILabel itemName = item.transform.Find("Name").GetComponent<UILabel>();
            itemName.text = cfg.Name;

            UISprite itemBg = item.transform.Find("BG").GetComponent<UISprite>();
            UISprite icon = item.transform.Find("Icon").GetComponent<UISprite>();
            IconUtil.SetItemIcon(icon, award.iID, eIconSize.NORMAL, true, itemBg, itemName, cfg.QualityLv);

            UISprite bg = item.transform.Find("Sprite").GetComponent<UISprite>();
            UILabel count = item.transform.Find("Count").GetComponent<UILabel>();

            // Limit 1 shows a duration text built from iDuration. Other items show a count, so
            // iPara 5 gives "x5". The two cases use different background sprites.
            if (cfg.Limit == 1)  //限时道具
            {
                count.pivot = UIWidget.Pivot.Center;
                count.text = TimeHelper.ConvertPrizeDuration(award.iDuration);
                count.alignment = NGUIText.Alignment.Center;
                bg.spriteName = "Numerical_bg";
            }
            else
            {
                count.pivot = UIWidget.Pivot.Center;
                count.text = string.Format("x{0}", award.iPara);
                count.alignment = NGUIText.Alignment.Center;
                bg.spriteName = "Numerical_bg2";
            }
        }
    }

    private void OnDestory(Asset asset, GameObject ui)
    {
        if (awardUI != null)
        {
            // Turning off the buttons' colliders stops a second click from closing the same window
            // again during the animation.
            awardUI.SetButtonColliderState(false);
        }
        GameSound.Instance.Play("CommonConfirm");
        if (UIAnimation != null)
        {
            UIAnimation.PlayQueued("tongyongsuoxiao");
            // Clip length is in seconds, so multiplying by 1000 converts it to milliseconds; a 0.3
            // s clip waits 300. The single-fire timer, keyed by a fresh GUID, then removes the
            // popup, disposes the item prefab and the window, and advances the queue.
            GameTimer.GetInstance().Register(System.Guid.NewGuid().ToString(), UIAnimation.GetClip("tongyongsuoxiao").length * 1000, 1, delegate
             {
                 PopUpManager.GetInstance().RemovePopUp(ui);

                 AssetManager.GetInstance().DisposeAsset("AwardItem", eAssetType.UIPrefab);

                 AssetManager.GetInstance().DisposeAssetInstance(asset, ui, true);

                 OnClosePanel();
             });
        }
        else
        {
            // Without an animation, the same teardown and queue advance run at once.
            PopUpManager.GetInstance().RemovePopUp(ui);

            AssetManager.GetInstance().DisposeAsset("AwardItem", eAssetType.UIPrefab);

            AssetManager.GetInstance().DisposeAssetInstance(asset, ui, true);

            OnClosePanel();
        }
    }
}
