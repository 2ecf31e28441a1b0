/*
 * Connects the lucky-wheel view to the server: opening the wheel initializes the view and requests
 * the prize table, pressing start requests a draw, and each server callback hands the synced
 * BigWheelModel data to the view. Money totals raised by the view are forwarded to
 * UpdateMainPlayerMoney_Signal.
 */
using System;
using strange.extensions.mediation.impl;
using MiniJSON;


namespace pocket.orange.com
{
    public class BigWheelMediator : Mediator
    {
        [Inject]
        public BigWheelInviteUI View { get; set;}

        [Inject]
        public OpenWheelSignal openWheelSignal { get; set; }

        [Inject]
        public UpdateMainPlayerMoney_Signal updateMainPlayerMoneySignal { get; set; }


        public override void OnRegister()
        {
            openWheelSignal.AddListener(OpenWheelUI);
            View.PlayerPlayWheelSignal.AddListener(PlayLuckyWheel);
            View.UpdatePlayerMoney.AddListener(RefreshPlayerMoney);
        }

        private void RefreshPlayerMoney(System.Int64 money)
        {
            updateMainPlayerMoneySignal.Dispatch(money);
        }

        /// <summary>
        /// Removes the same three listeners OnRegister added, so the view's signals stop calling
        /// this mediator.
        /// </summary>
        public override void OnRemove()
        {
            base.OnRemove();
            openWheelSignal.RemoveListener(OpenWheelUI);
            View.PlayerPlayWheelSignal.RemoveListener(PlayLuckyWheel);
            View.UpdatePlayerMoney.RemoveListener(RefreshPlayerMoney);
        }

        private void OpenWheelUI()
        {
            // Runs before the request so the panel exists by the time the callback calls
            // OpenBigWheelPanel.
            View.Initialize();
            GameSvrLogic.Instance().PlayerLckyWheel(101, () =>
            {               
                View.OpenBigWheelPanel(BigWheelModel.Instance().BigWheelDic);
            });            
        }

        private void PlayLuckyWheel()
        {
            Log.D(ELogTag.UnityLog, "开始请求抽奖");
            GameSvrLogic.Instance().PlayerLuckyWheelGet(101, () =>
            {
                // PlayerGet is read inside the callback, not before the request, so the view sees
                // the value held at callback time.
                View.ShowPlayGet(BigWheelModel.Instance().PlayerGet);
            });
        }
    }
}
