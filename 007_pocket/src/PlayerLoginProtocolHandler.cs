/*
 * Processes the game-server login reply. For every non-null reply, the function-switch mask is
 * read into GameInfo and TutorialManager flags. iResult then decides the outcome: on success it
 * connects and clears the info cache, otherwise it marks a new player, shows a quit-only dialog
 * for a frozen account or server stop, or dispatches GameSvrLoginFailed.
 */
using UnityEngine;
using utils.se.orange.com;
using Facebook.Unity;
using pocket.orange.com;

class PlayerLoginProtocolHandler
{
    [Inject]
    public NetworkFinishSignal networkFinishSignal { get; set; }

    public void OnRecv(Pocket.CRspLoginPara respone)
    {
        // Cleared before anything else, so a null or failed reply also resets the forced-logout
        // flag.
        GameInfo.Instance().IsForceLogout = false;
        if (null == respone)
        {
            networkFinishSignal.Dispatch("GameSvrLoginFailed");
            return;
        }
        PlayerPerformanceReport.GetInstance().LoginEndTime = TimeHelper.CurrentTimeMeasured();
        PlayerPerformanceReport.GetInstance().UploadLoginTime();
        Log.I(ELogTag.TSDK, "<====PlayerLoginRespone,result: " + respone.iResult + " mask: " + respone.dwFunctionSwitchMask);
        // In each mask bit, a set bit hides the feature and a clear bit shows it; e.g. with the
        // MONTHCARD bit set, siUI is nonzero and IsShowMonthCard becomes false. The VIP bit is
        // stored inverted, as IsPrivillegeClosed.
        uint siUI = (respone.dwFunctionSwitchMask & (uint)ELoginMask.MONTHCARD);//1:不显示 0：显示
        GameInfo.Instance().IsShowMonthCard = (siUI == 0);
        bool shareUIEnable = ((respone.dwFunctionSwitchMask & (uint)ELoginMask.SHARE) == 0);
        GameInfo.Instance().ShareUIEnable = shareUIEnable;
        bool isShowiActivityEntry = ((respone.dwFunctionSwitchMask & (uint)ELoginMask.ACTIVITY) == 0);
        GameInfo.Instance().IsShowActivityEntry = isShowiActivityEntry;
        bool isShowiPrivilege = ((respone.dwFunctionSwitchMask & (uint)ELoginMask.VIP) == 0);
        GameInfo.Instance().IsPrivillegeClosed = !isShowiPrivilege;
        bool isShowiNewTutorial = ((respone.dwFunctionSwitchMask & (uint)ELoginMask.NEW_TUTORIAL) == 0);
        TutorialManager.GetInstance().IsOpenNewTutorial = isShowiNewTutorial;

        if (0 == respone.iResult)
        {
            NetworkManager.Instance().startConnect();
            Log.I(ELogTag.TSDK, "<====PlayerLoginRespone,lastlogin: " + respone.stPlayerInfo.llLastLoginTime.ToString());
            InfoCache.Instance().Clear();
        }
        else if (7 == respone.iResult)
        { //玩家不存在
            // Result 7 only sets the tutorial and new-player flags; no failure signal is
            // dispatched.
            GameInfo.Instance().HasTutorial = true;
            GameInfo.Instance().IsNewRegisterPlayer = true;
        }      
        else if (16 == respone.iResult)
        {  //被封号
            // An empty freeze reason falls back to localized text; the dialog button quits the
            // application.
            string text = CByteArray2String.Convent(respone.szFreezeReason);
            if (string.IsNullOrEmpty(text))
            {
                text = LauguageMgr.GetInstance().ShowText("00106_IsNullOrEmpty");
            }
            MessageManager.GetInstance().Dialog(text, () =>
            {
                Application.Quit();
            });
        }
        else if (17 == respone.iResult)
        {
            string text = LauguageMgr.GetInstance().ShowText("00107_StopsrvTip");
            MessageManager.GetInstance().Dialog(text, () =>
            {
                Application.Quit();
            });
        }
        else
        {
            networkFinishSignal.Dispatch("GameSvrLoginFailed");
        }
    }
}
