/*
 * Shows one ranked player's head in a rank list. Awake caches the head texture, the frame sprite
 * and the frame button. UpdateDetails fills them from a TRankNode. Clicks on the frame report the
 * node's fid through the callback set by setHeadClickCallback. Head images load asynchronously
 * through CacheImageLoader, and the sex-based default image is shown until a load succeeds, or
 * stays if it fails.
 */
using UnityEngine;
using System;
using Pocket;
using strange.extensions.mediation.impl;
namespace pocket.orange.com
{
    public class RankPlayerDetailUI : View
    {
        public const int GIFT_SEND_MAX_COUNT = 4;
        private static string[] TOP_3_IMAGE_NAMES = new string[] { "Ranking_1st_mini", "Ranking_2nd_mini", "Ranking_3rd" };
        private UITexture _headTex;
        private Transform _headRoot;
        private UIButton _headFream;//头像框

        public bool _actionButtonClicked = false;
        private Action<uint> _headClickCallback;
        [Inject]
        public InviteFB_signal inviteFB_signal { get; set; }
        public IFriendModel FriendModel { get; set; }
        private string _oldTexture = "-";
        private Pocket.TRankNode currentNode;
        Action<UInt64> _actionCallback;
        UnityEngine.Texture texture;
        UISprite HeadRound = null;
        protected override void Awake()
        {
            Transform t = transform;
            _headRoot = t.Find("RankHead");
            _headTex = _headRoot.GetComponent<UITexture>();
            _headFream = _headRoot.Find("HeadRound/Btn").GetComponent<UIButton>();
            HeadRound = _headRoot.Find("HeadRound").GetComponent<UISprite>();
            texture = _headTex.mainTexture;
            // The frame button is the only click target wired here; OnClickHead does nothing until
            // UpdateDetails has stored a node and a head callback is set.
            EventDelegate.Add(_headFream.onClick, () =>
            {
                OnClickHead();
            });
        }
        //点击头像框
        void OnClickHead()
        {
            GameSound.Instance.Play("OpenPanel1");
            if (_headClickCallback != null && currentNode != null)
            {
                _headClickCallback((uint)currentNode.fid);
            }
        }
        /// <summary>
        /// Calls the action callback, if one is set, with 0, then dispatches inviteFB_signal, which
        /// must have been injected by then.
        /// </summary>
        void InviteButtonClicked()
        {
            GameSound.Instance.Play("CommonConfirm");
            if (_actionCallback != null)
            {
                _actionCallback(0);
            }
            inviteFB_signal.Dispatch();
        }

        void ActionButtonClicked()
        {
        }
        // 更新细节
        public void UpdateDetails(int index, Pocket.TRankNode rankNode, bool showDetails, RankType rankType = RankType.FRankWeekEarn)
        {

            _actionButtonClicked = false;
            // 如果什么也没有，那么隐藏自己
            if (rankNode == null)
            {
                _headRoot.gameObject.SetActive(false);
                return;
            }
            // 显示
            _headRoot.gameObject.SetActive(true);
            // 修改显示底框
            HeadRound.enabled = true;

            // Indexes 0, 1 and 2 each get their own frame sprite; any other index disables the
            // frame sprite.
            if (index == 0)
                HeadRound.spriteName = "P_jinkuang";
            else if (index == 1)
                HeadRound.spriteName = "P_yinkuang";
            else if (index == 2)
                HeadRound.spriteName = "P_tongkuang";
            else
                HeadRound.enabled = false;

            string url = PlayerDataUtil.GetHeadUrl(rankNode.micon);

            // 缓存的图标
            if (_oldTexture != url)
            {
                // _oldTexture holds the url only after a successful load. While loading, or after
                // a failure, it holds the sex value, so the next call with the same url starts
                // another load. A repeated url after a success skips the reload and keeps the
                // current texture.
                _headTex.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(rankNode.msex);
                _oldTexture = rankNode.msex + "";
                CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(url), url, _headTex, (succ) =>
                {
                    if (!succ)
                    {
                        // 加载图标失败，加载默认头像
                        _headTex.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(rankNode.msex);
                    }
                    else
                    {
                        _oldTexture = url;
                    }
                });
            }
            // currentNode feeds OnClickHead; a null rankNode returns early, so the previous node
            // stays in place while the head is hidden.
            currentNode = rankNode;


        }

        public void SetActionCallback(Action<UInt64> actionCallback)
        {
            _actionCallback = actionCallback;
        }

        public void setHeadClickCallback(Action<uint> headClickCallback)
        {
            _headClickCallback = headClickCallback;
        }
    }
}
