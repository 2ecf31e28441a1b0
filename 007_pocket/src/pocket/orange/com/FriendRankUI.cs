/*
 * Renders one friend-rank row. refresh takes the name and head URL from InfoCache and falls back
 * to the rank node when the cache has none. It loads the head image, uses a gender-based default
 * if loading fails, and sets the VIP badge. UpdateRankInfo then writes the level, rank and value
 * text, and it can be called alone to update only those fields.
 */
using UnityEngine;
using Pocket;

namespace pocket.orange.com
{
    public class FriendRankUI : MonoBehaviour
    {

        /// <summary>
        /// Indexed directly by iRankIndex for ranks 0 to 3, so index 0 maps to the Not-on-the-list
        /// sprite.
        /// </summary>
        static string[] TOP_3_IMAGE_NAMES = new string[] {
            "Not-on-the-list",
            "Ranking_1st_mini",
            "Ranking_2nd_mini",
            "Ranking_3rd_mini" };
        public UISprite BgSprite;

        //等级
        public UILabel LvLabel;

        public UILabel NameLabel;

        //金币
        public UILabel ColorLabel;

        public UITexture HeadTex;

        public UISprite NumSprite;

        public UILabel NumLabel;

        public UISprite VipSprite;

        private Texture texture;

        private uint _uin;
        public uint Uin
        {
            get
            {
                return _uin;
            }
        }

        void Awake()
        {
            UIEventListener.Get(gameObject).onClick = delegate(GameObject go)
            {
                GameSound.Instance.Play("CommonConfirm");
            };
            // The prefab's head texture is kept before any image load replaces it.
            texture = HeadTex.mainTexture;
        }

        public void refresh(TRankNode rankNode)
        {
            uint uin = rankNode.dwUin;
            _uin = uin;
            bool isSelf = uin == GameInfo.Instance().Uin;

            InfoCache cache = InfoCache.Instance();
            // The name comes from the cache first and the rank node second. The chosen name goes
            // through GetPlayerName again before it is displayed.
            string nick = cache.GetCacheNickName(uin);
            if (string.IsNullOrEmpty(nick))
            {
                nick = PlayerDataUtil.GetPlayerName(rankNode.szNick); 
            }
            string tmpNick= PlayerDataUtil.GetPlayerName(nick);
            NameLabel.text = tmpNick;

            string headUrl = cache.GetCacheHeadUrl(uin);
            if (string.IsNullOrEmpty(headUrl))
            {
                headUrl = PlayerDataUtil.GetHeadUrl(rankNode.szAlbumURL);
            }
            CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, HeadTex, (bool succ) =>
            {
                if (!succ)
                {
                    // If the load fails, the default head picked by rankNode.msex replaces the
                    // texture.
                    HeadTex.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(rankNode.msex);
                }
            });
            
            // The badge is hidden first so a reused row never keeps a previous player's badge. It
            // reappears only in QQ login mode, and super VIP is checked before VIP.
            VipSprite.gameObject.SetActive(false);
            
            if (GameInfo.Instance().LoginMode == LoginMode.QQ)
            {
                if(InfoCache.Instance().GetVIPInfo(uin) == GameInfo.VIPType.QQ_SuperVIP)
                {
                    VipSprite.gameObject.SetActive(true);
                    VipSprite.spriteName =  "Information_icon_svip";
                    VipSprite.MakePixelPerfect();
                }
                else if (InfoCache.Instance().GetVIPInfo(uin) == GameInfo.VIPType.QQ_VIP)
                {
                    VipSprite.gameObject.SetActive(true);
                    VipSprite.spriteName =  "Information_icon_vip";
                    VipSprite.MakePixelPerfect();
                }
            }
            
            UpdateRankInfo(rankNode);
        }

        public void UpdateRankInfo(TRankNode rankNode)
        {
            // _uin is set again here so that calling this without refresh still updates the uin
            // reported on click.
            _uin = rankNode.dwUin;
            // The level is derived from the first rank parameter, which is treated as experience.
            LvLabel.text =  PlayerDataUtil.GetLvFromExp(rankNode.RankParamList[0]).ToString();
             
            int index = rankNode.iRankIndex;
            
            // Example: iRankIndex 2 shows Ranking_2nd_mini and hides the label, while 7 or -1
            // shows the number as text instead.
            if(index < 4 && index >= 0)
            {
                NumLabel.gameObject.SetActive(false);
                NumSprite.gameObject.SetActive(true);
                NumSprite.spriteName = TOP_3_IMAGE_NAMES[index];
                NumSprite.MakePixelPerfect();
            }
            else
            {
                NumLabel.gameObject.SetActive(true);
                NumSprite.gameObject.SetActive(false);
                NumLabel.text = index.ToString();
            }
             
            ColorLabel.text =  PlayerDataUtil.GetItemCountString(rankNode.llRankKeyVal);
        }
    }
}
