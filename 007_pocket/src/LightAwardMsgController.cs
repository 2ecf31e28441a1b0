/*
 * Shows short award pop-ups one at a time, cloned from the NoConfirmTitleAwardUI prefab. Show
 * queues each message, and ExecuteShowNextMsg builds a panel for the message at the head of the
 * queue. Closing the panel, by hand or by the optional auto-close timer, runs the message callback
 * and then OnDestory. OnDestory disposes the panel, and OnClosePanel dequeues that message and
 * schedules the next one. The named timers and the awardUI field are shared by every message this
 * instance shows.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using pocket.orange.com;

public class LightAwardMsgController
{
    public LightAwardMsgController()
    {

    }

    /// <summary>
    /// The head of the queue is the message on screen. It is dequeued only in OnClosePanel, after
    /// its panel is gone, so an empty queue means no panel is showing.
    /// </summary>
    private Queue<AwardMessage> AwardMsgQueue = new Queue<AwardMessage>();

    public void Show(AwardMessage awardMessage, params object[] args)
    {
        // This is decided before enqueueing: only a message that enters an empty queue starts a
        // panel, and later ones wait for OnClosePanel to reach them.
        bool show = (AwardMsgQueue.Count == 0); // Is Dialog [Not Show] ?
        AwardMsgQueue.Enqueue(awardMessage);
        if (show)
        {
            ExecuteShowNextMsg();
        }
    }

    private void ExecuteShowNextMsg()
    {
        if (AwardMsgQueue.Count == 0) return;

        AwardMessage msg = AwardMsgQueue.Peek();

        Asset asset = null;
        GameObject ui = null;
        string strInstanceUIPath = "NoConfirmTitleAwardUI";
        asset = AssetManager.GetInstance().LoadAsset(strInstanceUIPath, eAssetType.UIPrefab);
        if (asset != null && asset.Value != null)
        {
            ui = AssetManager.GetInstance().CloneAsset(asset) as GameObject;
        }
        if (null == ui)
        {
            return;
        }
        Transform uiTransform = ui.transform;
        // It is kept in a field because the close and auto-close delegates read awardUI when they
        // run rather than capturing a local.
        awardUI = ui.GetComponent<LightAwardUI>();
        if (null == awardUI)
        {
            return;
        }
        awardUI.TitleText.text = msg.Title;
        PopUpManager.GetInstance().AddPopUp(ui, true);
        uiTransform.localScale = Vector3.one;
        awardUI.messageCallback = msg.CallBack1;
        awardUI.CloseCallback = delegate ()
        {
            GameTimer.GetInstance().UnRegister("LightAwardMsgController");
            if (null != awardUI.messageCallback)
            {
                awardUI.messageCallback();
            }
            OnDestory(asset, ui);
        };
        // AutoCloseTime is in seconds: 2.5 registers a one-shot 2500 ms timer whose Close goes
        // through the same CloseCallback as a manual close. Any earlier timer under the same name
        // is unregistered first.
        if (msg.AutoCloseTime > 0)
        {
            GameTimer.GetInstance().UnRegister("LightAwardMsgController");
            GameTimer.GetInstance().Register("LightAwardMsgController", msg.AutoCloseTime * 1000, 1, delegate (int count, float millisecond)
            {
                awardUI.Close();
            });
        }
        GameSound.Instance.Play("DialogSwitch", 1f, false, SoundType.Type_Sound, false, false);
    }

    private void ClearQueue()
    {
        AwardMsgQueue.Clear();
    }

    private void OnClosePanel()
    {
        if (AwardMsgQueue.Count > 0)
        {
            AwardMsgQueue.Dequeue(); // remove old msg
        }

        if (AwardMsgQueue.Count > 0)
        {
            GameTimer.GetInstance().UnRegister("LightAwardMsgNext");
            // The next queued message appears 200 ms after the previous panel is torn down.
            GameTimer.GetInstance().Register("LightAwardMsgNext", 200f, 1, delegate (int count, float millisecond)
            {
                ExecuteShowNextMsg();
            });
        }
    }

    private void OnDestory(Asset asset, GameObject ui)
    {
        GameSound.Instance.Play("CommonConfirm", 1f, false, SoundType.Type_Sound, false, false);
        // With an animation set, removal and disposal wait for the length of the shrink clip.
        // Otherwise they happen at once, and the cached AwardItem prefab is released as well.
        if (null != UIAnimation)
        {
            UIAnimation.PlayQueued("tongyongsuoxiao");
            GameTimer.GetInstance().Register(Guid.NewGuid().ToString(), UIAnimation.GetClip("tongyongsuoxiao").length * 1000f, 1, delegate (int count, float second)
            {
                PopUpManager.GetInstance().RemovePopUp(ui);
                AssetManager.GetInstance().DisposeAssetInstance(asset, ui, true);
                OnClosePanel();
            });
        }
        else
        {
            PopUpManager.GetInstance().RemovePopUp(ui);
            AssetManager.GetInstance().DisposeAsset("AwardItem", eAssetType.UIPrefab); // 释放缓存的prefab对象
            AssetManager.GetInstance().DisposeAssetInstance(asset, ui, true);
            OnClosePanel();
        }

    }

    private const int HALF_ITEM_WIDTH = 60;
    private const int GAP_H = 20;

    private Animation UIAnimation;

    private const int PANEL_SHOW_ITEM_MAX_NUM = 6;

    LightAwardUI awardUI;
}
