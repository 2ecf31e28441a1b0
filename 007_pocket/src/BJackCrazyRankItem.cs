/*
 * Fills one leaderboard row with the player's head image, name, level, bet amount and rank badge.
 * The head and name are reloaded only when the row shows a different player id than last time,
 * since rows are reused while scrolling. Level, money and rank are rewritten on every refresh.
 */
using UnityEngine;
using pocket.orange.com;

public class BJackCrazyRankItem : MonoBehaviour {

    public GameObject ButtonObj;
    public GameObject HighLightObj;
    public UITexture HeadPic;
    public UISprite RankIcon;
    public UILabel RankNumLab;
    public UILabel LevelLab;
    public UILabel NameLab;
    public UILabel GoldNumLab;

    public int index;
    private int uin;
    /// <summary>
    /// The URL last requested for this row, so the same head image is not requested again.
    /// </summary>
    private string oldUrl = "-";

    public void Refresh(BJackCrazyRankPlayerInfoList.BJackCrazyRankPlayerInfo info, int _index)
    {
        index = _index;
        if (uin != info.mid)
        {
            // The row is highlighted when its player id equals the local player's Uin.
            if (info.mid == (int)GameInfo.Instance().Uin)
            {
                HighLightObj.SetActive(true);
            }
            else
            {
                HighLightObj.SetActive(false);
            }

            string url = PlayerDataUtil.GetHeadUrl(info.micon);
            if (url == null)
            {
                HeadPic.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(0);
            }
            else if (url != oldUrl)
            {
                oldUrl = url;
                int sex = 0;
                if (info.msex!=null)
                {
                    sex = System.Convert.ToInt32 (info.msex);
                }
                // A default head chosen by sex shows at once, and the cached or downloaded image
                // replaces it. If loading fails, the callback puts the default back.
                HeadPic.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(sex);
                CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(url), url, HeadPic, (bool succ) =>
                {
                     if (!succ)
                     {
                         HeadPic.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(sex);
                     }
                });
            }

            if (info.name == null)
            {
                NameLab.text = string.Empty;
            }
            else
            {
                NameLab.text = info.name;
            }

            uin = info.mid;
        }

        LevelLab.text = string.Format("Lv:{0}",info.level.ToString());
        GoldNumLab.text = PlayerDataUtil.MoneyToString(info.bet_money, 4);

        // Ranks 0 to 2 use a sprite badge. Lower ranks show the 1-based number instead, for
        // example index 3 shows "4".
        if (index == 0)
        {
            RankIcon.spriteName = "P_jinpai";
            RankIcon.gameObject.SetActive(true);
            RankNumLab.gameObject.SetActive(false);
        }
        else if (index == 1)
        {
            RankIcon.spriteName = "P_yinpai";
            RankIcon.gameObject.SetActive(true);
            RankNumLab.gameObject.SetActive(false);
        }
        else if (index == 2)
        {
            RankIcon.spriteName = "P_tongpai";
            RankIcon.gameObject.SetActive(true);
            RankNumLab.gameObject.SetActive(false);
        }
        else
        {
            RankNumLab.text = (index+1).ToString();
            RankIcon.gameObject.SetActive(false);
            RankNumLab.gameObject.SetActive(true);
        }
    }
}
