/*
 * NGUI view for an item reward popup. Start picks which tip label shows from the loaded scene and
 * localizes the late-award tip. It also turns each ItemContainer child off and on. The other
 * methods re-lay the grid and switch the close button's collider; outside code calls them, as
 * AwardUIMediator does for HiddenShareButton.
 */
namespace pocket.orange.com
{
    using UnityEngine;
    using global::com.orange.ixvelin.bgame;
    using strange.extensions.mediation.impl;

    public class AwardUI : View
    {
        public Animation Animation;
        public UIButton CloseButton;
        public UIGrid GridView;
        public GameObject ItemContainer;
        public UILabel LateAwardTip;
        public UILabel lb_titleTip;

        #region 普通物品奖励界面
        protected override void Start()
        {
            base.Start();

            // 迟到奖励弹框
            LateAwardTip.gameObject.SetActive((Application.loadedLevelName == "BlackJackScene"));
            // The late-award tip shows only in BlackJackScene, through both its GameObject and the
            // label's enabled flag; lb_titleTip gets the opposite case.
            LateAwardTip.text = LauguageMgr.GetInstance().ShowText("00063_LateAwardTip");
            LateAwardTip.enabled = (Application.loadedLevelName == "BlackJackScene");

            // 成就领取弹框
            lb_titleTip.gameObject.SetActive((Application.loadedLevelName != "BlackJackScene"));

            // 子Obj的preActive Event在Awake中设置，在Update之前会走一帧GameObject.activesSelf == False
            // 内容导致GridView中lable更新失败，为了刷新PreActive值，此处手动加载子Obj的preActive
            for (int i = 0; i < ItemContainer.transform.childCount; ++i)
            {
                ItemContainer.transform.GetChild(i).gameObject.SetActive(false);
                ItemContainer.transform.GetChild(i).gameObject.SetActive(true);
            }
        }

        /// <summary>
        /// Only re-lays GridView through RepositionButton; no button is touched directly.
        /// </summary>
        public void HiddenShareButton()
        {
            RepositionButton();
        }

        public void RepositionButton()
        {
            if (GridView != null)
            {
                GridView.Reposition();
            }
        }

        /// <summary>
        /// Does nothing if the close button has no Collider component.
        /// </summary>
        public void SetButtonColliderState(bool isEnable)
        {
            var tempBC = CloseButton.GetComponent<Collider>();
            if (tempBC != null)
            {
                tempBC.enabled = isEnable;
            }
        }
        #endregion
    }
}
