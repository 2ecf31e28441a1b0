/*
 * Mediates between RankUI and the application's signals. OnRegister subscribes to the head-click,
 * list-update, show-UI, rank-request and backpack signals and to the view's own signals. OnRemove
 * removes that same set. Showing the view dispatches reqGetRank_Signal, which ReqGetRank turns
 * into a server request for RankType. List updates then refresh the view for four supported rank
 * types, and tab switches reuse nodes already held by RankModel.
 */
namespace pocket.orange.com
{
    using strange.extensions.mediation.impl;
    using Pocket;
    using System.Collections.Generic;
    using System;

    class RankMediator : Mediator
    {
        [Inject]
        public RankUI View { get; set; }

        [Inject]
        public ShowUserProfileSignal ShowUserProfileSignal { get; set; }

        [Inject]
        public IRankModel RankModel { get; set; }

        [Inject]
        public UpdateListUISignal UpdateListUiSignal { get; set; }

        [Inject]
        public ShowUISignal ShowUiSignal { get; set; }

        [Inject]
        public ShowBackpackSignal ShowBackpackSignal { get; set; }

        /// <summary>
        /// Static, so every mediator instance shares it; ReqGetRank always requests this type.
        /// </summary>
        public static RankType RankType = RankType.WRankWealth;



        public override void OnRegister()
        {
            RankUI.HeadClickedSignal.AddListener(HeadClicked);
            UpdateListUiSignal.AddListener(RefreshRank);
            ShowUiSignal.AddListener(ShowRankView);
            HomeSceneUI.reqGetRank_Signal.AddListener(ReqGetRank);
            this.ShowBackpackSignal.AddListener(OnShowBackpack);

            View.TabChangedSignal.AddListener(TabChanged);
            View.showAccountSwitchUI.AddListener(showAccountSwitchUI);
            // Called after all listeners are attached, so signals raised during initialization
            // already reach this mediator.
            View.Initialize();
        }

        public override void OnRemove()
        {
            RankUI.HeadClickedSignal.RemoveListener(HeadClicked);
            UpdateListUiSignal.RemoveListener(RefreshRank);
            ShowUiSignal.RemoveListener(ShowRankView);
            HomeSceneUI.reqGetRank_Signal.RemoveListener(ReqGetRank);
            this.ShowBackpackSignal.RemoveListener(OnShowBackpack);

            View.TabChangedSignal.RemoveListener(TabChanged);
            View.showAccountSwitchUI.RemoveListener(showAccountSwitchUI);
        }

        private void ShowRankView(Type type)
        {
            // ShowUISignal carries a view type; requests for any other view are ignored.
            if (type != View.GetType())
            {
                return;
            }
            // The board is requested before the view becomes visible, and the list fills in when
            // the update signal arrives.
            HomeSceneUI.reqGetRank_Signal.Dispatch();
            View.SetVisible(true);
        }

        /// <summary>
        /// Loads the friend and world boards into the rank model; the list shows them on arrival.
        /// </summary>
        void ReqGetRank()
        {
            GameSvrLogic.Instance().GetRankList(RankType);
        }

        private void OnShowBackpack(int obj)
        {
            View.CloseUI();
        }

        void showAccountSwitchUI()
        {
        }

        void RefreshRank(ListType type, int rankTypeID)
        {
            if (type != ListType.RankList)
            {
                return;
            }
            RankType rank = (RankType)rankTypeID;
            // Only the two friend and two world rank types are drawn; any other ID is ignored even
            // when the list type is RankList.
            if (rank == RankType.FRankWealth || rank == RankType.FRankWeekEarn || rank == RankType.WRankWealth || rank == RankType.WRankWeekEarn)
            {
                View.Refresh(rank);
            }
        }

        void HeadClicked(uint uin)
        {          
            ShowUserProfileSignal.Dispatchs(uin);
        }


        /// <summary>
        /// TAB click切换， 验证、数据刷新 不用协议了，现在是从本地缓存中读取数据的
        /// </summary>
        /// <param name="rankType"></param>
        void TabChanged(RankType rankType)
        {
            Dictionary<int, TRankNode> nodes = RankModel.GetRankNodes((int)rankType);
            // With no cached nodes for the tab, nothing is refreshed and the view keeps its
            // previous content.
            if (nodes != null && nodes.Count > 0)
            {
                RefreshRank(ListType.RankList, (int)rankType);
            }
        }
    }
}
