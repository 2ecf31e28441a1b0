/*
 * Connects MailUI to the app. OnRegister builds the view's prefab first, then subscribes to the
 * show request, to MailUI's static detail and go-to signals, and to the delete reply. Opening the
 * mail view clears the new-message flag and unread count. Clicking a mail with an unclaimed reward
 * asks the server for it, then redraws the list from MailModel. OnRemove drops the same four
 * listeners.
 */
using System;
using strange.extensions.mediation.impl;
namespace pocket.orange.com
{
    public class MailMediator : Mediator
    {//邮件中介
        [Inject]
        public MailUI View { get; set; }
        [Inject]
        public QuesSkiptSignal QuestSkipSignal { get; set; }
        [Inject]
        public ShowUISignal ShowUiSignal { get; set; }
        [Inject]
        public IMailModel MailModel { get; set; }
        [Inject]
        public UpdateMainPlayerMoney_Signal updateMainPlayerMoney_Signal { get; set; }

        [Inject]
        public RspMailUnReadNumSignal RspMailUnReadNumSignal { get; set; }
        [Inject]
        public RspMailDeleteSignal RspMailDeleteSignal { get; set; }

        /// <summary>
        /// Initialize must run before SetVisible, which uses the objects it finds.
        /// </summary>
        public override void OnRegister()
        {
            View.Initialize();
            ShowUiSignal.AddListener(ShowMailView);
            // Mail signals are static on MailUI, so they are reached through the class, not
            // through the injected view.
            MailUI.ReqDetailSig.AddListener(RequestMailDetail);
            MailUI.ReqGotoSig.AddListener(GotoOtherModule);
            RspMailDeleteSignal.AddListener(RespondMailDelete);
        }

        public override void OnRemove()
        {
            ShowUiSignal.RemoveListener(ShowMailView);
            MailUI.ReqDetailSig.RemoveListener(RequestMailDetail);
            MailUI.ReqGotoSig.RemoveListener(GotoOtherModule);
            RspMailDeleteSignal.RemoveListener(RespondMailDelete);
        }

        /// <summary>
        /// ShowUISignal is shared, so only requests for this view's type are handled.
        /// </summary>
        void ShowMailView(Type type)
        {
            if (type != View.GetType())
                return;
            // Opening the mail screen resets the new-message flag and dispatches an unread count
            // of 0.
            GameInfo.Instance().HaveNewMessage = 0;
            RspMailUnReadNumSignal.Dispatch(0);
            View.SetVisible(true);
        }

        /// <summary>
        /// 点击邮件
        /// </summary>
        /// <param name="info"></param>
        void RequestMailDetail(MailDetailInfo info)
        {
            if (info != null)
            {
                if (info.Status == "1")
                    //有奖品且未领取成功
                {
                    // On success the reward is shown, and the balance is dispatched only when it
                    // is 0 or more. The list is redrawn from MailModel whether or not the claim
                    // worked.
                    GameSvrLogic.Instance().RewardUserMessage(info.Id, (ok, add, money) =>
                    {
                        if (ok)
                        {
                            MessageManager.GetInstance().AwardGetMoney(add);
                            if (money >= 0)
                            {
                                updateMainPlayerMoney_Signal.Dispatch(money);
                            }
                        }
                        View.RefreshMail(MailModel.GetMailList());
                    });
                }
                // Runs right after the reward request is made, for any status, and sets the mail's
                // Status to "3" in the model.
                MailModel.SetMailRead(info.Id);//已读
            }
        }




        /// <summary>
        /// The result value is not checked; the mail index is requested again for the current user.
        /// </summary>
        void RespondMailDelete(Int32 result)
        {
            GameSvrLogic.Instance().RequestMailIndex(GameInfo.Instance().Uin);//刷新邮件包
        }


        /// <summary>
        /// Passes the target module on to the quest skip signal.
        /// </summary>
        private void GotoOtherModule(ActivityEntryGotoType type)
        {
            QuestSkipSignal.Dispatch(type);
        }

    }
}
