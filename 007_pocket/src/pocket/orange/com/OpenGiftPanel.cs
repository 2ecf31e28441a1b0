/*
 * Controls a gift-opening popup found under a given root: Show fills it from an item config and
 * clamps a chosen quantity, the plus and minus buttons adjust that quantity, and the confirm and
 * close buttons run a fade and a closing animation before a timer hides it. The count passed to
 * Show bounds the plus button.
 */
using com.orange.ixvelin.bgame;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace pocket.orange.com
{
    public class OpenGiftPanel
    {
        private Transform _mainPanel;
        private Animation _uiAnimation;
        private UISprite _iconSprite;
        private UILabel _name;
        private UILabel _desc;
        private UILabel _number;
        private UILabel _own;
        private int _count;
        private TItemInfoCfg _config;

        public OpenGiftPanel(Transform root)
        {
            // If the OpenGiftPanel child is missing, every field stays null and no buttons are
            // wired.
            _mainPanel = root.Find("OpenGiftPanel");

            if (_mainPanel != null)
            {
                _iconSprite = _mainPanel.transform.Find("Root/Icon").GetComponent<UISprite>();
                _name = _mainPanel.transform.Find("Root/Name").GetComponent<UILabel>();
                _desc = _mainPanel.transform.Find("Root/Desc").GetComponent<UILabel>();
                _number = _mainPanel.transform.Find("Root/Count/Number").GetComponent<UILabel>();
                _own = _mainPanel.transform.Find("Root/Own").GetComponent<UILabel>();

                UIEventListener.Get(_mainPanel.transform.Find("Root/Confirm Button").gameObject).onClick = OnClick;
                UIEventListener.Get(_mainPanel.transform.Find("Root/Close Button").gameObject).onClick = OnClick;
                UIEventListener.Get(_mainPanel.transform.Find("Root/Minus Button").gameObject).onClick = OnClick;
                UIEventListener.Get(_mainPanel.transform.Find("Root/Plus Button").gameObject).onClick = OnClick;

                _uiAnimation = _mainPanel.transform.Find("Root").gameObject.GetComponent<Animation>();
            }
        }

        /// <summary>
        /// Buttons are told apart by GameObject name; any name not listed, Confirm Button included,
        /// reaches the default branch and closes the panel without the click sound.
        /// </summary>
        private void OnClick(GameObject button)
        {
            switch (button.name)
            {
                case "Minus Button":
                    GameSound.Instance.Play("CommonSelect");
                    var number = int.Parse(_number.text);
                    // Never goes below 1, e.g. 1 stays 1 and 3 becomes 2.
                    _number.text = (number - 1 <= 0 ? 1 : number - 1).ToString();
                    break;
                case "Plus Button":
                    GameSound.Instance.Play("CommonSelect");
                    number = int.Parse(_number.text);
                    // Capped at 10 and at the count from Show: with count 4, 3 becomes 4 and 4
                    // stays 4; with count 20, 9 becomes 10 and 10 stays 10.
                    _number.text = (number + 1 >= 10 ? 10 : (number >= _count ? number : number + 1)).ToString();
                    break;
                case "Close Button":
                    GameSound.Instance.Play("CommonSelect");
                    AnimationEnd();
                    break;
                default:
                    AnimationEnd();
                    break;
            }
        }

        private void AnimationEnd()
        {
            // A new TweenAlpha is added on every call; Hide destroys the one GetComponent finds.
            TweenAlpha _alpha = _mainPanel.transform.Find("Container").gameObject.AddComponent<TweenAlpha>();
            _alpha.from = 1;
            _alpha.to = 0;
            _alpha.duration = 1;
            _alpha.enabled = true;

            _uiAnimation.PlayQueued("tongyongsuoxiao");
            // Hide is delayed by the clip length in milliseconds so the panel stays active until
            // the closing animation has played.
            GameTimer.GetInstance().Register("OpenGiftPanel", _uiAnimation.GetClip("tongyongsuoxiao").length*1000,1,(int timeCount, float millisecond) => 
            {
                Hide();
            });
        }

        public void Show(int id, int count)
        {
            _count = count;

            GameObject _content = _mainPanel.transform.Find("Root").gameObject;
            UIWidget _uiWidget = _content.GetComponent<UIWidget>();
            _uiWidget.alpha = 0;

            _config = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(id);
            // An id with no config or whose IDUtil item type is not 11 is logged and the panel is
            // not activated, though _count and the root alpha have already been changed.
            if (_config == null || IDUtil.GetItemTypeByID(id) != 11)
            {
                Log.D(ELogTag.Gift, "Wrong Id");
                return;
            }

            IconUtil.SetItemIcon(_iconSprite, _config.ID);
            _name.text = _config.Name;
            _desc.text = _config.Desc;
            // The starting quantity is the count clamped to 10, matching the plus button's cap.
            _number.text = (_count > 10 ? 10 : _count).ToString();

            _mainPanel.gameObject.SetActive(true);
        }

        public void Hide()
        {
            var alpha = _mainPanel.transform.Find("Container").gameObject.GetComponent<TweenAlpha>();
            if (alpha != null)
            {
                GameObject.Destroy(alpha);
            }

            _mainPanel.gameObject.SetActive(false);
        }
    }
}
