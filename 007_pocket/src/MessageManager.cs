/*
 * Single entry point that forwards loading, toast, queued-tip, dialog and award requests to one
 * controller of each kind, all built in the private constructor of the lazily created singleton.
 * Most methods assemble a message object from their arguments and hand it on. The dialog methods
 * also pick which callback the close button runs when none is given. NewLoading returns a separate
 * LoadingController that the caller releases with DeleteLoading. ShowRule builds a TextRulePanel
 * directly instead of using a controller.
 */
using UnityEngine;
using System.Collections.Generic;
using Pocket;

public class MessageManager
{
    private static MessageManager _instance = null;
    private static readonly object _lockHelper = new object();

    private MessageManager()
    {
        _loadingController = new LoadingController();
        _toastController = new ToastController();
        _dialogController = new DialogController();
        _awardMsgController = new AwardMsgController();
        _lightAwardMsgController = new LightAwardMsgController();
        _tipsQueueController = new TipsQueueController();
    }

    public static MessageManager GetInstance()
    {
        // Double-checked locking: the outer test skips the lock once the instance exists. The
        // inner test stops two threads that both saw null from each building an instance.
        if (_instance == null)
        {
            lock (_lockHelper)
            {
                if (_instance == null)
                    _instance = new MessageManager();
            }
        }

        return _instance;
    }

    #region Loading
    public void Loading(float delayShowUITime = 0)
    {
        // Goes to the shared controller, so repeated Loading calls share one pop-up and a single
        // UnLoading hides it.
        _loadingController.Show(delayShowUITime);
    }

    public void UnLoading()
    {
        _loadingController.Hide();
    }

    public bool LoadingIsShow()
    {
        return _loadingController.IsShow;
    }

    //app切到后台后礼包面板可能被回收，需要新建一个
    public LoadingController NewLoading(float delay = 0)
    {
        // This controller is independent of the shared one, so Loading and UnLoading neither show
        // nor hide it.
        LoadingController loading = new LoadingController();
        loading.Show(delay);
        return loading;
    }

    //释放自己的loading
    public void DeleteLoading(LoadingController loading)
    {
        // Only hides the pop-up; the caller's own reference is left as it is.
        loading.Hide();
        loading = null;
    }




    #endregion

    #region Toast

    //短消息
    public void Toast(string key, params object[] args)
    {
        _toastController.Show(key, args);
    }

    //持续时间长一点的消息，且传入动态位置
    public void ToastLast(string key, float last, Vector2 pos, params object[] args)
    {
        _toastController.ShowLast(key, last, pos, args);
    }

    public void TipsQueue(string key, int pos = 0)
    {
        // Unlike Toast, these tips go through a queue and are shown one after another.
        _tipsQueueController.Show(key, pos);
    }

    //直接将目前的消息移除
    public void RemoveAllToast()
    {
        _toastController.RemoveAllToast();
    }

    //增加重连过程中连不上的提示(将会转动一个圆形图标，倒计时，直到成功）
    //callback:倒计时结束后回调函数
    //timer:倒计时秒数
    //message:要显示的内容,上层控制具体文本，此处只是分隔
    //isLeft:回调过程中,reconnectbtn是否显示在左边.
    public void ReConnectTip(ToastController.OnToastByTimeOut callback, int timer, string message, bool isLeft, params object[] args)
    {
        _toastController.ReConnectTip(callback, timer, message, isLeft, args);
    }

    // 成功后强制将该提示关闭。
    public void CloseReConnectTip()
    {
        _toastController.CloseReConnectTip();
    }

    #endregion

    #region Dialog

    public void Dialog(string message, EventDelegate.Callback actionConfirm = null, EventDelegate.Callback actionCancel = null, DialogMessage.CloseBtnCB closeBtnCb = DialogMessage.CloseBtnCB.None, bool needInstanceUI = true, params object[] args)
    {
        // Default close-button behaviour: with only a confirm action the close button runs
        // CallBack1, with any cancel action it runs Callback2, and with neither it stays None.
        if (closeBtnCb == DialogMessage.CloseBtnCB.None)
        {
            if (actionConfirm != null && actionCancel == null)
            {
                closeBtnCb = DialogMessage.CloseBtnCB.CallBack1;
            }
            else if (actionCancel != null)
            {
                closeBtnCb = DialogMessage.CloseBtnCB.Callback2;
            }
        }
        DialogMessage dialogMessage = new DialogMessage();
        dialogMessage.Content = message;
        dialogMessage.Alignment = NGUIText.Alignment.Center;
        dialogMessage.CallBack1 = actionConfirm;
        dialogMessage.CallBack2 = actionCancel;
        dialogMessage.MCloseBtnCB = closeBtnCb;
        dialogMessage.Args = args;

        _dialogController.Show(dialogMessage, needInstanceUI);
    }

    public void DialogExitGame(string message, EventDelegate.Callback actionConfirm = null, EventDelegate.Callback actionCancel = null, DialogMessage.CloseBtnCB closeBtnCb = DialogMessage.CloseBtnCB.None, params object[] args)
    {
        // Uses the same close-button default as Dialog, but the message goes to ShowExitGame
        // instead of Show.
        if (closeBtnCb == DialogMessage.CloseBtnCB.None)
        {
            if (actionConfirm != null && actionCancel == null)
            {
                closeBtnCb = DialogMessage.CloseBtnCB.CallBack1;
            }
            else if (actionCancel != null)
            {
                closeBtnCb = DialogMessage.CloseBtnCB.Callback2;
            }
        }
        DialogMessage dialogMessage = new DialogMessage();
        dialogMessage.Content = message;
        dialogMessage.Alignment = NGUIText.Alignment.Center;
        dialogMessage.CallBack1 = actionConfirm;
        dialogMessage.CallBack2 = actionCancel;
        dialogMessage.MCloseBtnCB = closeBtnCb;
        dialogMessage.Args = args;

        _dialogController.ShowExitGame(dialogMessage);
    }

    public void Dialog(DialogMessage dialogMessage, params object[] args)
    {
        // Overwrites any Args already set on the message. The dialog is always shown with
        // needInstanceUI true.
        dialogMessage.Args = args;
        _dialogController.Show(dialogMessage, true);
    }

    //关闭当前所有Dialog
    public void CloseDialog()
    {
        _dialogController.CloseAll();
    }

    #endregion

    #region AwardMsg

    public void AwardMsg(List<CPrizeItem> awardList, string tips = null, string title = null, EventDelegate.Callback callback = null, bool showvip = false, params object[] args)
    {
        Log.D(ELogTag.Item, "MessageManager::AwardMsg");
        AwardMessage awardMessage = new AwardMessage();
        awardMessage.Title = title;
        awardMessage.Tips = tips;
        awardMessage.AwardList = awardList;
        awardMessage.CallBack1 = callback;
        _awardMsgController.Show(awardMessage, args);
    }

    public void AwardGetMoney(long addMoney, EventDelegate.Callback callback = null)
    {
        // The localized text is a format string whose {0} receives the amount. An auto-close time
        // of 0 leaves the panel open until it is closed by hand.
        string title = string.Format(LauguageMgr.GetInstance().ShowText("00015_TalkLabel"), addMoney);
        LightAwardMsg(title, callback, 0);
    }

    public void LightAwardMsg(string title = null, EventDelegate.Callback callback = null, float autoCloseTime = 0)
    {
        AwardMessage awardMessage = new AwardMessage();
        awardMessage.Title = title;
        awardMessage.CallBack1 = callback;
        awardMessage.AutoCloseTime = autoCloseTime;
        // Passes null for args, which LightAwardMsgController.Show does not read.
        _lightAwardMsgController.Show(awardMessage, null);
    }
    #endregion

    #region Rule
    public void ShowRule(string msg)
    {
        string UI_NAME = "TextRulePanel";
        Asset asset = AssetManager.GetInstance().LoadAsset(UI_NAME, eAssetType.UIPrefab);
        GameObject obj = asset.Instantiate() as GameObject;
        obj.name = UI_NAME;
        TextRulePanel ruleCompt = obj.GetComponent<TextRulePanel>();
        // The rule text is set before Show(false) displays the panel.
        ruleCompt.setRuleLabelText(msg);
        ruleCompt.Show(false);
    }
    #endregion

    private LoadingController _loadingController;
    private ToastController _toastController;
    private DialogController _dialogController;
    private AwardMsgController _awardMsgController;
    private LightAwardMsgController _lightAwardMsgController;
    private TipsQueueController _tipsQueueController;
}
