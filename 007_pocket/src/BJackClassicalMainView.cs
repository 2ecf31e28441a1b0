/*
 * Drives the table's main HUD: it fills the room labels, the market discount badge, the countdown
 * and the treasure red dot, and turns button clicks into parameterless signals. Start wires the
 * change-room button straight to SignalMenuChangeTable and the back button to a popup menu whose
 * four entries dispatch the exit, change-table, stand-up and rule signals. The code that
 * subscribes to those signals decides what each choice does. ResetView returns the banker view,
 * the countdown and the change-room button to their idle state between rounds.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using System;
using System.Collections.Generic;
using pocket.orange.com;
public class BJackClassicalMainView : MonoBehaviour
{
    public GameObject centerRoot;
    //换房按钮
    public GameObject changeRoomBtn;
    // 返回大厅界面
    public GameObject backToHomeBtn;
    //邀请好友按钮
    public GameObject inviteFriendBtn;
    //商城按钮
    public GameObject openMarketBtn;
    public UILabel DiscountLabel;
    //翻牌器界面
    public GameObject openTreasureBtn;
    //表情界面
    public GameObject openExpressionBtn;
    //聊天界面
    public GameObject openChatBoxBtn;

    public BJackClassicalBankerView BankerView;
    public UILabel BaseScoreLabel;
    public UILabel PlayTypeLabel;
    public UILabel MatchLabel;

    public Signal SignalMenuExit = new Signal();
    public Signal SignalMenuChangeTable = new Signal();
    public Signal SignalStandUp = new Signal();
    public Signal SignalRuleOpen = new Signal();
    //用于自己的头像的位置，头像上显示自己的扑克分
    public Transform[] playerPosition;
    [Inject] public ShowInviteFriendSignal ShowInviteFriendSignal{ get; set;}

    public GameObject CutDownObj;
    public UILabel CutDownLabel;

    public GameObject TreasureRedIcon;

    void Start()
    {
        // The change-room button and the menu's change-table entry dispatch the same signal, so
        // both paths reach the same listener.
        UIEventListener.Get(changeRoomBtn).onClick = delegate(GameObject obj)
        {
            SignalMenuChangeTable.Dispatch();
        };
        UIEventListener.Get(backToHomeBtn).onClick = ShowMenuClick;
        // The badge is set only once here, so a later change to the discount percent shows only if
        // ShowMarketDiscount is called again.
        ShowMarketDiscount();
    }

    public void ResetView()
    {
        BankerView.ResetBankerView();
        HideCountDown();
        changeRoomBtn.SetActive(false);
    }

    public void ShowMarketDiscount()
    {
        // A zero or negative percent returns early and leaves the badge in whatever active state
        // it already had; for example, 15 shows "+15%".
        if(GameInfo.Instance().MarketDiscountPercent <= 0)
            return;
        DiscountLabel.text = string.Format("+{0}%", GameInfo.Instance().MarketDiscountPercent.ToString());
        // The parent is activated, not just the label, so that the whole badge appears.
        DiscountLabel.parent.gameObject.SetActive(true);
    }

    public void SetRoomInfo(int baseScore, int gameId, int roomId)
    {
        BaseScoreLabel.text = LauguageMgr.GetInstance().ShowText("00077_BaseScoreLab") + baseScore;
        // Only gameId 1006 picks the first mode text, and every other id gets the second one.
        PlayTypeLabel.text = gameId == 1006 ? LauguageMgr.GetInstance().ShowText("00342_GameModeTip") : LauguageMgr.GetInstance().ShowText("00343_GameModeTip");
        MatchLabel.text = LauguageMgr.GetInstance().ShowText("00529_RoomId") + roomId;
    }
    //弹出主菜单
    private void ShowMenuClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm", 1f, false, SoundType.Type_Sound, false, false);
        MenuController menuCotroller = MenuController.GetInstance();
        // The keys are the localized captions, so the four captions must differ, because
        // Dictionary.Add throws on a duplicate key.
        Dictionary<string, Action> items = new Dictionary<string, Action>();
        items.Add(LauguageMgr.GetInstance().ShowText("00083_Exit"), () =>
            {
                SignalMenuExit.Dispatch();
            }
        );
        items.Add(LauguageMgr.GetInstance().ShowText("00085_ChangeTable"), () =>
            {
                SignalMenuChangeTable.Dispatch();
            });
        items.Add(LauguageMgr.GetInstance().ShowText("00530_Exit"), () =>
            {
                SignalStandUp.Dispatch();
            });
        items.Add(LauguageMgr.GetInstance().ShowText("00124_Patterns"),
            () =>
            {
                SignalRuleOpen.Dispatch();
            });
        // The menu is rebuilt from scratch on every click of the back button.
        menuCotroller.InitImageMenuItem(items);
        menuCotroller.ShowMenu();
    }
    public void ShowCountDown(string strFormat,int startCountTime)
    {
        // strFormat must contain a {0} placeholder for the number; for example, "{0}s" with 5
        // shows "5s".
        CutDownLabel.text = string.Format(strFormat, startCountTime);
        CutDownObj.SetActive(true);
    }
    public void HideCountDown()
    {
        CutDownObj.SetActive(false);
    }
    public void ShowTreasureRedIcon(bool active) 
    {
        TreasureRedIcon.SetActive(active);
    }


}
