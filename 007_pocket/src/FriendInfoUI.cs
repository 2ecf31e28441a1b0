/*
 * Shows one friend row in the invite list: name, gender toggle, money and head image, plus an
 * invite button. RefreshPlayerInfo fills the row and stores the friend id. A click on the button
 * dispatches InvitePlayerSignal with that id, and FriendInfoUIMediator forwards it. IsInvite(true)
 * later greys the button out once the server accepts the invite.
 */
using UnityEngine;
using System;
using strange.extensions.mediation.impl;
using strange.extensions.signal.impl;
using pocket.orange.com;

public class FriendInfoUI : View
{
    /// <summary>
    /// Carries the friend id stored by RefreshPlayerInfo; FriendInfoUIMediator subscribes to it in
    /// OnRegister.
    /// </summary>
    public Signal<int> InvitePlayerSignal = new Signal<int>();

    public UITexture UserHead;
    public UILabel PlayerName;
    public GameObject InviteBtn;
    public UILabel MoneyNum;
    public GameObject GenderSprite;

    private int _ID;

    protected override void Start()
    {
        base.Start();
        // The InviteBtn object must have a UIButton; Set replaces any other click handlers with
        // InviteFriendToPlay.
        EventDelegate.Set(InviteBtn.GetComponent<UIButton>().onClick, InviteFriendToPlay);
    }

    private void InviteFriendToPlay()
    {
        InvitePlayerSignal.Dispatch(_ID);
    }

    public void RefreshPlayerInfo(FriendInfo friendInfo)
    {
        PlayerName.text = friendInfo.name;

        Boolean isMale = friendInfo.msex == 1;
        GenderSprite.GetComponent<UIToggle>().value = isMale;

        InviteBtn.GetComponentInChildren<UILabel>().text = LauguageMgr.GetInstance().ShowText("00038_InviteBtn");

        MoneyNum.text = friendInfo.money.ToString();
        // _ID stays 0 until this runs, so a click before the first refresh dispatches 0.
        _ID = friendInfo.fid;
		// 头像
		CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(friendInfo.micon), friendInfo.micon, UserHead, (ok) =>
		{
            // If the cached head image fails to load, a default head chosen by the friend's msex
            // value is used instead.
            if (ok == false)
            {
                UserHead.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(friendInfo.msex);
			}
		});
    }

    /// <summary>
    /// 邀请成功设邀请按钮状态
    /// </summary>
    /// <param name="isInvite">If set to <c>true</c> is invite.</param>
    public void IsInvite(bool isInvite)
    {
        // Only the true case changes the row; false leaves the button as it is.
        if (isInvite)
        {          
            InviteBtn.transform.GetComponentInChildren<UILabel>().text = LauguageMgr.GetInstance().ShowText("00037_InviteBtn");
            InviteBtn.transform.GetComponentInChildren<UILabel>().color = new Color(255, 255, 255);

            // Disabling the button stops the same friend from being invited twice from this row.
            InviteBtn.GetComponent<UIButton>().isEnabled = false;
            InviteBtn.GetComponent<UISprite>().ShowInGray = true;
        }
    } 

    public void DestroySelf()
    {
        // DestroyImmediate removes the row in the same frame, so InviteFriendsUI can rebuild its
        // grid right after clearing it.
        DestroyImmediate(gameObject);
    }
}
