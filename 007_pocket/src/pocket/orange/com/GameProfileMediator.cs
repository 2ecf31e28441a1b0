/*
 * Connects GameProfileUI to the shared GameFriendOperSignal. OnRegister adds listeners to three
 * view signals and the app signal, and OnRemove removes exactly those four, so no handler fires
 * after the view is gone. Completed friend operations arrive with uin, type and mode and are
 * passed straight to the view.
 */
using UnityEngine;
using strange.extensions.mediation.impl;
using Pocket;

namespace pocket.orange.com  {
    public class GameProfileMediator  : Mediator
    {
        [Inject] public GameProfileUI View { get;set; }
        [Inject] public GameFriendOperSignal GameFriendOperSignal { get; set; }

        public override void OnRegister()
        {
            View.OpsSignal.AddListener(OnViewSignal);
            View.ViPbuySignal.AddListener(OnbuyVip);
            View.UIGameFriendOperSignal.AddListener(GameFriendOperRequest);

            GameFriendOperSignal.AddListener(GameFriendOperCompleted);
        }

        public override void OnRemove()
        {
            View.OpsSignal.RemoveListener(OnViewSignal);
            View.ViPbuySignal.RemoveListener(OnbuyVip);
            View.UIGameFriendOperSignal.RemoveListener(GameFriendOperRequest);

            GameFriendOperSignal.RemoveListener(GameFriendOperCompleted);
        }


        void OnViewSignal(string type, int itemID , int count)
        {
        }

        void OnbuyVip(int type)
        {
        }

        void GameFriendOperRequest(uint uin, GameFriendOperType type)
        {
        }

        void GameFriendOperCompleted(uint uin, GameFriendOperType type, GameFriendOperMode mode)
        {
            // The view receives the result unchanged; nothing here filters by uin.
            View.GameFriendOperCompleted(uin, type, mode);
        }
    }
}
