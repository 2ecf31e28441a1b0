/*
 * Connects the daily sign-in panel to the injected free-gift model and the game server.
 * Registering builds the view and subscribes to the show signal and the view's close and reward
 * signals; removal unsubscribes all three and destroys the view. Showing refreshes the model from
 * GameInfo before the view draws. Claiming either closes the panel when today is already signed or
 * asks the server. On success it marks today signed locally, writes the state back to GameInfo,
 * plays the reward effect and broadcasts the new money total.
 */
using UnityEngine;

namespace pocket.orange.com
{
    public class DayLoginMediator : strange.extensions.mediation.impl.Mediator
    {
        [Inject]
        public ShowSignInUISignal showSignInUI { get; set; }

        [Inject]
        public UICloseSignal uICloseSignal { get; set; }

        [Inject]
        public DayLoginPanel View { get; set; }

        [Inject]
        public IFreeGiftModel FreeGiftModel { get; set; }

        [Inject]
        public UpdateMainPlayerMoney_Signal updateMainPlayerMoney_Signal { get; set; }

        public override void OnRegister()
        {
            // The view is built before any listener is added, so a show signal can never reach an
            // uninitialised view.
            View.InitView();
            showSignInUI.AddListener(OnShowDayLogin);
            View.CloseSignal.AddListener(OnUIClose);
            View.RewardSignal.AddListener(OnUIGetReward);
        }

        public override void OnRemove()
        {
            View.CloseSignal.RemoveListener(OnUIClose);
            View.RewardSignal.RemoveListener(OnUIGetReward);
            showSignInUI.RemoveListener(OnShowDayLogin);
            View.DestoryView();
        }

        private void OnUIClose()
        {
            // Reports the closed panel by its numeric PanelType value.
            uICloseSignal.Dispatch((int)StaticConfig.PanelType.DayLogin);
        }

        /// <summary>
        /// 领取奖励
        /// </summary>
        private void OnUIGetReward()
        {
            // An already signed day never reaches the server; the claim button just closes the
            // panel.
            if (FreeGiftModel.IsSign)
            {
                View.CloseView();
                return;
            }

            // The callback passes success, days, add and money; days is not used, and a failed
            // call changes nothing and leaves the panel open.
            GameSvrLogic.Instance().DayLoginReward(FreeGiftModel.IsRegist,(success, days, add, money) =>
            {
                Log.D(ELogTag.Login, "DayLoginMediator   OnuiGetReward");
                if (success)
                {
                    //本地添加签到信息
                    FreeGiftModel.SetTodayIsSign(true);

                    //更新本地缓存数据
                    FreeGiftModel.UpdateGameInfo();

                    // 飞财富值
                    MessageManager.GetInstance().AwardGetMoney(add, () => { View.CloseView(); });
                    // The coin effect starts at once, while the view closes only when the money
                    // fly-in finishes its callback.
                    View.ShowAwardEffect();
                    updateMainPlayerMoney_Signal.Dispatch(money);
                }
            });
        }

        /// <summary>
        /// 显示签到界面
        /// </summary>
        void OnShowDayLogin()
        {
            // Refreshed first because ShowView reads IsRegist, IsSign, Days and AwardList from the
            // model.
            FreeGiftModel.UpdateFreeGiftModel();
            View.ShowView();
        }
    }
}
