/*
 * Shows a popup list of friend gifts on top of PopupTableUI. Init sets the tip text, adds an
 * accept-all button, hides the tab bar, re-fits the scroll view's clip area and swaps a background
 * sprite. The table asks CellForIndex for rows, and each new row gets a FriendGiftItemUI whose
 * button passes its uin and send time back to AcceptButtonClick through Callback. When the hide
 * animation ends, the popup destroys its own GameObject.
 */
using UnityEngine;
using System;
using Pocket;

namespace pocket.orange.com
{
    public class FriendGiftListUI : PopupTableUI
    {
        /// <summary>
        /// Asset handle for the row prefab. It is loaded for the first new cell and loaded again if
        /// its Value has been released.
        /// </summary>
        private Asset prefab;

        private UISprite Bg1;

        private UIPanel scrollPanel;

        public override void Init()
        {
            base.Init();
            contentTipsLabel.text = LauguageMgr.GetInstance().ShowText("00051_ContentTipsLabel");

            UIButton btn = AddActionButton(LauguageMgr.GetInstance().ShowText("00052_Button"), UiUtil.LabelButtonBG.BUTTON_YELLOW);
            // AddActionButton can return null, so the click handler is attached only when a button
            // exists.
            if (btn != null)
            {
                EventDelegate.Add(btn.onClick, AcceptAllButtonClicked);
            }

            //隐藏tab
            GameObject gTabContainer = gameObject.transform.Find("root/TabContainer").gameObject;
            gTabContainer.SetActive(false);

            // 调整scroller

            scrollView = gameObject.transform.Find("root/Scroll View").GetComponent<UIScrollView>();
            // Clip offset and local position are zeroed before the clip region is set below, so
            // that region is measured from the scroll view's origin.
            scrollView.panel.clipOffset = Vector2.zero;
            scrollView.transform.localPosition = Vector3.zero;
            scrollPanel = gameObject.transform.Find("root/Scroll View").GetComponent<UIPanel>();
            // NGUI reads the region as center x, center y, width and height, which gives a center
            // of (0, 5) and a size of 864 by 430.
            scrollPanel.baseClipRegion = new Vector4(0f, -75f + 80f, 864f, 860 - 430f);


            Bg1 = transform.Find("root/BgSprite2/bg3").GetComponent<UISprite>();
            Bg1.spriteName = "bottom panel_under_bg01";
            Bg1.MakePixelPerfect();
            // MakePixelPerfect first resizes the sprite to its atlas size, and then the sprite is
            // placed at y = -260.
            Bg1.transform.localPosition = new Vector3(-3f, -260, 0);
        }

        void AcceptAllButtonClicked()
        {
        }

        void AcceptButtonClick(ulong uin, uint sendTime)
        {
        }

        protected override void BackButtonClick()
        {
            base.BackButtonClick();
        }

        protected override void hideAnimEnd()
        {
            base.hideAnimEnd();
            // The object is destroyed once the base hide animation finishes, so a closed popup is
            // not shown again.
            Destroy(gameObject);
        }

        protected override BgType GetBgType()
        {
            return BgType.TypeButton;
        }

        protected override string GetTitleSpriteName()
        {
            return "Friends_gift_Icon";
        }

        public override int GetCellCount()
        {
            return 0;
        }

        public override int GetCellSize()
        {
            return 103;
        }

        public override GameObject CellForIndex(UIWidget grid, int index, GameObject reusable)
        {
            FriendGiftItemUI ui = null;

            if (reusable == null)
            {
                if (prefab == null || prefab.Value == null)
                {
                    prefab = AssetManager.GetInstance().LoadAsset("FriendGiftItemUI", eAssetType.UIPrefab);
                }
                // Only a freshly created cell gets a FriendGiftItemUI and the Callback; a reused
                // cell keeps the component and callback it got when it was created. If Instantiate
                // gives null, null is returned to the table.
                reusable = prefab.Instantiate() as GameObject;
                if (reusable != null)
                {
                    ui = reusable.AddComponent<FriendGiftItemUI>();
                    ui.Callback = AcceptButtonClick;
                }
            }
            else
            {
                ui = reusable.GetComponent<FriendGiftItemUI>();
            }

            return reusable;
        }

        private void updateContentTipsLabel()
        {
            // The tips object is visible exactly when GetCellCount reports zero rows.
            contentTipsObj.SetActive(GetCellCount() == 0);
        }

        public class FriendGiftItemUI : MonoBehaviour
        {
            private UILabel _userNameLabel;

            private UITexture _headTexture;

            private Texture _defaultTexture;

            private UILabel _infoLabel;

            private UILabel _goldLabel;

            private ulong uin;

            private uint sendTime;

            public Action<ulong, uint> Callback { get; set; }

            public void Awake()
            {
                // The head texture and the name and info labels sit under the UserHead child,
                // while UserGold is looked up from the row root. The texture the prefab starts
                // with is kept in _defaultTexture.
                Transform trans = transform.Find("UserHead");
                _headTexture = trans.GetComponent<UITexture>();
                _defaultTexture = _headTexture.mainTexture;

                _userNameLabel = trans.Find("UserName").GetComponent<UILabel>();
                _infoLabel = trans.Find("InfoLabel").GetComponent<UILabel>();

                _goldLabel = trans.Find("UserGold").GetComponent<UILabel>();

                // The send button is created in code at a fixed local position on the row, and its
                // clicks go to ButtonCallback.
                UIButton btn = UiUtil.AddLabelButton(gameObject, LauguageMgr.GetInstance().ShowText("00047_SendCoinLabel"), UiUtil.LabelButtonBG.BUTTON_PURPLE_Mini, new Vector3(341.4f,-3f),24);
                if (btn != null)
                {
                    EventDelegate.Add(btn.onClick, ButtonCallback);
                }
            }

            private void ButtonCallback()
            {
                if (this.Callback != null)
                {
                    this.Callback(uin, sendTime);
                }

            }
        }
    }
}
