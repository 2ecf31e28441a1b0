/*
 * Mediator that, while registered, receives item-use responses and backpack-open requests, each
 * carrying an int: an item id and a tab id respectively.
 */
using UnityEngine;
using MiniJSON;
using strange.extensions.mediation.impl;
using pocket.orange.com;

namespace pocket.orange.com
{
    class BackpackMediator : Mediator
    {
        [Inject]
        public UseItemRspSignal UseItemRspSignal { get; set;}

        [Inject]
        public ShowUserProfileSignal ShowUserProfileSignal { get; set;}

        [Inject]
        public ShowBackpackSignal ShowBackpackSignal { get; set;}

        [Inject]
        public QuesSkiptSignal QuestSkipSignal { get; set;}

        [Inject]
        public BuyItemSignal BuyItemSignal { get; set; }

        [Inject]
        public SharePhotoUISignal SharePhotoUISignal { get; set; }

        [Inject]
        public UICloseSignal uiCloseSignal { get; set; }

        public BackpackMediator()
        {
        }

        /// <summary>
        /// Each AddListener here is paired with a RemoveListener in OnRemove using the same method,
        /// so a removed mediator stops receiving these signals.
        /// </summary>
        public override void OnRegister()
        {
            UseItemRspSignal.AddListener(OnUseResponse); 
            ShowBackpackSignal.AddListener(OnShowPanel);    
        }

        public override void OnRemove()
        {
            UseItemRspSignal.RemoveListener(OnUseResponse);
            ShowBackpackSignal.RemoveListener(OnShowPanel);
        }

        /// <summary>
        /// Receives the tab id dispatched with ShowBackpackSignal.
        /// </summary>
        private void OnShowPanel(int tabID)
        {
            
        }

        #region 使用道具
        private void OnUseResponse(int id)
        {
            
        }
        #endregion
    }
}
