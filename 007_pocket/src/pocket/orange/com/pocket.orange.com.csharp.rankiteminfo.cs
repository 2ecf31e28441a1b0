/*
 * Drives one ranking row. Refresh fills the row from a TRankNode: the rank badge, level, name,
 * money and head picture. It also picks the button to show: ask-for-help on the friend tab, and a
 * daily like button on other tabs. Both buttons send an HttpHelper request built from a method
 * name, the session key and a game_param dictionary. Their responses toast a localized message and
 * dispatch HomeSceneUI.reqGetRank_Signal so the board is fetched again. Init has to be called to
 * wire the two buttons, and their handlers read RankNode, so Refresh must have stored a non-null
 * node first.
 */
namespace pocket.orange.com
{
    using System.Collections.Generic;
    using UnityEngine;
    using Pocket;
    using Random = UnityEngine.Random;
    using Vector3 = UnityEngine.Vector3;
    using Color32 = UnityEngine.Color32;
    using System;

    public class RankItemInfo : MonoBehaviour
    {
        public UIFont font_mySelfNo;
        public UIFont font_otherNo;

        public UITexture HeadTexture;
		private Texture texture;

        public UISprite HeadSpt;

        public UILabel NoLabel;

        public UISprite NoSprite;

        public UISprite NoSprite2;

        public UILabel NameLabel;

        public UILabel LvLabel;

        public UILabel MoneyLabel;

        public UILabel ColorLabel;
        /// <summary>
        /// 背景
        /// </summary>
        public UISprite BgSprite;

        public UISprite coreKuang;

        public UISprite CoinSprite;

        public UISprite sp_title;

        public UIButton askBtn;

        public UILabel askLabel;

        public UIButton sayOK;
        public UILabel OK_NUM;

        private int uerID;

        public UISprite _qqvipSprite;
        public UISprite _weixinStartSprite;
        public UISprite _startPlatformSprite;

        
        public UILabel Uilable;

        /// <summary>
        /// 保存节点信息
        /// </summary>
        /// <value>The rank node.</value>
        [HideInInspector]
        public TRankNode RankNode { get; private set; }

        /// <summary>
        /// Wires only the whole-row click; the ask and like buttons are wired separately by Init.
        /// </summary>
        void Awake()
        {
            if (null != askBtn)
                askBtn.GetComponentInChildren<UILabel>().text = LauguageMgr.GetInstance().ShowText("00023_AskLabel");
            UIEventListener.Get(gameObject).onClick = goodsItem =>
            {
				GameSound.Instance.Play ("CommonConfirm");

                // A row refreshed with a null node still dispatches, sending uin 0.
                uint uin = (uint)(RankNode != null ? RankNode.fid : 0);
                RankUI.HeadClickedSignal.Dispatch(uin);
            };
			texture = HeadTexture.mainTexture;

			if (Uilable != null) {

				Uilable.text = LauguageMgr.GetInstance().ShowText( "00278_MyName" );
			}
        }

        /// <summary>
        /// Without this call the ask and like buttons have no click handlers.
        /// </summary>
        public void Init()
        {
            UIEventListener.Get(askBtn.gameObject).onClick = Om_askBtn;
            UIEventListener.Get(sayOK.gameObject).onClick = Om_sayOK;
        }

        void Om_sayOK(GameObject obj)
        {
            // Stores today's day of the month (1–31) under the ranked user's uid; Refresh compares
            // that value with the current day to decide whether liking that user is allowed again.
            PlayerPrefs.SetInt(this.RankNode.uid.ToString(),DateTime.Now.Day);
            PlayerPrefs.SetInt("sayOK", 1);
            // Disabled at once, before the server answers, so a second tap cannot send a second
            // request.
            sayOK.isEnabled = false;
            Dictionary<string, object> game_param = new Dictionary<string, object>();
            game_param.Add("inroom", "1");
            game_param.Add("ruid", this.RankNode.uid.ToString());

            Dictionary<string, object> requestParam = new Dictionary<string, object>();
            requestParam.Add("game_param", game_param);
            requestParam.Add("method", "Rank.likeUserRank");
            requestParam.Add("sesskey", GameInfo.Instance().SessKey);
            string itf = GameInfo.Instance().ReqInterfaceUrl;
            HttpHelper.RequestSend(itf, requestParam, Res_sayOK, false);
        }

        /// <summary>
        /// A null response or one without "code" is ignored, leaving the button disabled and the
        /// board unchanged; code 1 means success, and any other code is appended to the failure
        /// toast, for example "...-3".
        /// </summary>
        void Res_sayOK(string result, Dictionary<string, object> jsonObjects)
        {
            if(null != jsonObjects && jsonObjects.ContainsKey("code"))
            {
                int code = Convert.ToInt32(jsonObjects["code"]);
                if (code == 1)
                {
                    MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00271_ShowLightTip"));
                }
                else
                {
                    MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00272_ShowLightTip") + code);
                }

                HomeSceneUI.reqGetRank_Signal.Dispatch();
            }
        }
       
        /// <summary>
        /// Asks the friend in RankNode for help; the answer is handled by Res_askBtn.
        /// </summary>
        void Om_askBtn(GameObject obj)
        {

            Dictionary<string, object> game_param = new Dictionary<string, object>();
            game_param.Add("inroom", "1");
            game_param.Add("fid", this.RankNode.fid.ToString());

            Dictionary<string, object> requestParam = new Dictionary<string, object>();
            requestParam.Add("game_param", game_param);
            requestParam.Add("method", "Friends.askForHelp");
			requestParam.Add("sesskey", GameInfo.Instance().SessKey);
            string itf = GameInfo.Instance().ReqInterfaceUrl;
            HttpHelper.RequestSend(itf, requestParam, Res_askBtn, false);
        }

        void Res_askBtn(string result, Dictionary<string, object> jsonObjects)
        {
			if(null != jsonObjects && jsonObjects.ContainsKey("code"))
			{
                // The board is re-requested for every response that has a code, before the code is
                // checked, so the button state is then rebuilt from the server's sendHelp value.
                HomeSceneUI.reqGetRank_Signal.Dispatch();
                int code = Convert.ToInt32(jsonObjects["code"]);
                if (code == 1)
                {
                    MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00275_ShowLightTip"));
                    // On success a dialog is also shown; confirming it pushes a notification to
                    // the same friend's fid, and both the push result and the cancel choice are
                    // ignored.
                    MessageManager.GetInstance().Dialog(LauguageMgr.GetInstance().ShowText("00397_TongZhi"), () =>
                    {
                        GameSvrLogic.Instance().PushNotification(Convert.ToInt32(GameInfo.Instance().lid),RankNode.fid,2,pushCode=> { });
                    }, () => { });
                }
                else
                {
                    MessageManager.GetInstance().Toast(LauguageMgr.GetInstance().ShowText("00277_ShowLightTip"));
                }
            }
        }



        /// <summary>
        /// RankNode is set even when node is null, so a later row click sends uin 0 and the button
        /// handlers would read a null node.
        /// </summary>
        public void Refresh(int index, TRankNode node, RankType rankType, bool isRankBottomInfo = true)
        {
            RankNode = node;

            if (node == null)
            {
                return;
            }

          // Shown rank is one-based: index 0 displays "1".
          NoLabel.text =string.Format("{0}", index + 1);
            NoSprite.gameObject.SetActive(true);
            NoSprite2.gameObject.SetActive(false);
            // Places 0–2 get medal sprites on NoSprite; from index 3 (shown as "4") NoSprite is
            // hidden and the plain NoSprite2 is shown instead.
            if (index == 0)
            {
                NoSprite.spriteName = "P_jinpai";
            }
            else if (index == 1)
            {
                NoSprite.spriteName = "P_yinpai";

            }
            else if (index == 2)
            {
                NoSprite.spriteName = "P_tongpai";

            }
            else
            {

                NoSprite.gameObject.SetActive(false);
                NoSprite2.gameObject.SetActive(true);
            }

            LvLabel.text = "Lv." + RankNode.level;

            NameLabel.text = RankNode.name;

            MoneyLabel.text = PlayerDataUtil.MoneyFormats(RankNode.money);
            // Reset on every refresh because rows are reused; only the player's own row switches
            // to the self frame below.
            BgSprite.spriteName = "k_tiaoXing";
            coreKuang.spriteName = "D_jianBian";

            if (RankNode.rankTab == RankTab.friend)
            {
                askBtn.gameObject.SetActive(true);
                sayOK.gameObject.SetActive(false);
                // sendHelp 0 enables the button; 1 and any other value disable it with different
                // label texts.
                if(RankNode.sendHelp == 0)
                {
                    askLabel.text = LauguageMgr.GetInstance().ShowText("00023_AskLabel");
                    askBtn.isEnabled = true;
                }
                else if(RankNode.sendHelp == 1)
                {
                    askLabel.text = LauguageMgr.GetInstance().ShowText("00022_AskLabel");
                    askBtn.isEnabled = false;
                }
                else
                {
                    askLabel.text = LauguageMgr.GetInstance().ShowText("00021_AskLabel");
                    askBtn.isEnabled = false;
                }
                // The button sprite follows the enabled state decided just above: normal when
                // enabled, grey when disabled.
                if (askBtn.isEnabled)
                {
                    askBtn.GetComponent<UISprite>().spriteName = "A_button03";
                }
                else
                {
                    askBtn.GetComponent<UISprite>().spriteName = "A_button_hui";
                }
                // On the player's own row the ask button is hidden again and the self frame is
                // used; Uin is cast to uint for the comparison with fid.
                if(RankNode.fid == (uint)GameInfo.Instance().Uin)
                {
                    askBtn.gameObject.SetActive(false);
                    BgSprite.spriteName = "P_ziji_kuang";
                    coreKuang.spriteName = "P_ziji_jianbian";
                }
            }
            else
            {
                sayOK.gameObject.SetActive(true);
                askBtn.gameObject.SetActive(false);
                OK_NUM.text = RankNode.okCount.ToString() + LauguageMgr.GetInstance().ShowText("00020_OK_NUM");
                // PlayerPrefs.GetInt returns 0 for a missing key, which never equals a day of the
                // month, so a user not liked before gets an enabled button.
                int saveTime = PlayerPrefs.GetInt(this.RankNode.uid.ToString());
                if (saveTime != DateTime.Now.Day)
                {
                    sayOK.isEnabled = true;
                }
                else
                {
                    sayOK.isEnabled = false;
                }
                if (RankNode.fid == (uint)GameInfo.Instance().Uin)
                {
                    BgSprite.spriteName = "P_ziji_kuang";
                    coreKuang.spriteName = "P_ziji_jianbian";
                }
            }


            HeadSpt.spriteName = "Ranking_AvatarFrame";
            // The default head for node.msex is shown first, and the cached or remote image
            // replaces it when loaded; on failure the default is set again.
            string photoURL = PlayerDataUtil.GetHeadUrl(node.micon);
            HeadTexture.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(node.msex);
            CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(photoURL), photoURL, HeadTexture, delegate (bool succ)
            {
                if (!succ)
                {
                    HeadTexture.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(node.msex);
                }
            });
        }

        static Color32 MySelfNickColor = new Color32(99, 35, 0, 255);
        static Color32 OtherNickColor = new Color32(255, 255, 255, 255);

        static Color32 MySelfGoldColor = new Color32(99, 35, 0, 255);
        static Color32 OtherGoldYellowColor = new Color32(255, 226, 34, 255);
        static Color32 OtherGoldPinkColor = new Color32(229, 94, 255, 255);

        static string[] TOP_3_IMAGE_NAMES = new string[] { "Ranking_1st", "Ranking_2nd", "Ranking_3rd" };
        static Vector3 Position1 = new Vector3(155, 0, 0);
        static Vector3 Position2 = new Vector3(75, 0, 0);
    }
}
