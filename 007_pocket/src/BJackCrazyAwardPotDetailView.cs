/*
 * Shows a pop-up with the award pot total and the details of one pot winner. Open activates the
 * panel, tweens it in, and fills it from a BJackCrazyPlayerPotWinInfo and the total. The winner's
 * player info arrives as UTF-8 JSON bytes in strinfo and is decoded into a PlayerInfo for the name
 * and avatar. SetTargetValue writes the total into a seven-character label, switching to thousands
 * or millions when the value is too large to fit.
 */
using Newtonsoft.Json;
using DG.Tweening;
using pocket.orange.com;
using UnityEngine;


public class BJackCrazyAwardPotDetailView : MonoBehaviour
{
    public Transform Root;
    public UIButton CloseBtn;
    public GameObject MaskObj;
    public UILabel NumberLabel;
    public UILabel Tips1;
    public UILabel Tips2;
    public UILabel Tips3;
    public UILabel Tips4;
    public UILabel Tips5;
    public UILabel Tips6;
    public UILabel Name;
    public UILabel Coin;
    public UILabel EgLabel1;
    public UILabel EgLabel2;
    public UITexture HeadPic;

    /// <summary>
    /// Remembers the last avatar URL loaded, so reopening the panel for the same winner does not
    /// restart the image download.
    /// </summary>
    string oldUrl = "-";

    void Awake()
    {
        Tips1.text = LauguageMgr.GetInstance().ShowText("00636_AwardPotDetail1");
        Tips2.text = LauguageMgr.GetInstance().ShowText("00637_AwardPotDetail2");
        Tips3.text = LauguageMgr.GetInstance().ShowText("00638_AwardPotDetail3");
        Tips4.text = LauguageMgr.GetInstance().ShowText("00639_AwardPotDetail4");
        Tips5.text = LauguageMgr.GetInstance().ShowText("00640_AwardPotDetail5");
        Tips6.text = LauguageMgr.GetInstance().ShowText("00641_AwardPotDetail6");
        EgLabel1.text = LauguageMgr.GetInstance().ShowText("00721_PotDetail");
        EgLabel2.text = LauguageMgr.GetInstance().ShowText("00722_PotDetail");


        EventDelegate.Add(CloseBtn.onClick, Close);
        UIEventListener.Get(MaskObj).onClick = OnCloseClick;
        // Hides the panel at start-up with the root at zero scale, ready for Open's tween.
        DelayClose();
    }

    void OnCloseClick(GameObject go)
    {
        Close();
    }

    public void Open(BJackCrazyPlayerPotWinInfo potInfo, long total)
    {
        gameObject.SetActive(true);
        Root.DOScale(Vector3.one, 0.3f);
        UpdatePotInfo(potInfo, total);
    }

    public void Close()
    {
        GameSound.Instance.Play("ClosePanel1");


        Root.DOScale(Vector3.zero, 0.3f);
        // The object is deactivated only after the 0.3 s scale-out tween has had time to finish.
        Invoke("DelayClose", 0.3f);
    }

    private void DelayClose()
    {
        gameObject.SetActive(false);
        Root.localScale = Vector3.zero;
    }

    private void UpdatePotInfo(BJackCrazyPlayerPotWinInfo potInfo, long total)
    {
        SetTargetValue(total);

        // Without a winner or without player info, the panel shows a default head, a "-" name and
        // a zero amount.
        if (potInfo == null || potInfo.strinfo == null)
        {
            HeadPic.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(0);
            Name.text = "-";
            Coin.text = "0";
        }
        else
        {
            // strinfo holds the player's info as UTF-8 JSON bytes.
            string jsonStr = System.Text.Encoding.UTF8.GetString(potInfo.strinfo);
            PlayerInfo playInfo = JsonConvert.DeserializeObject<PlayerInfo>(jsonStr);
            string playerName = PlayerDataUtil.GetPlayerName(playInfo.NickName, true);
            // A name that comes back empty or as "-" is shown as "-".
            if (string.IsNullOrEmpty(playerName) || playerName == "-")
            {
                Name.text = "-";
            }
            else
            {
                Name.text = playerName;
            }

            Coin.text = PlayerDataUtil.MoneyFormats(potInfo.win_pot_money);

            // 玩家头像
            string headUrl = PlayerDataUtil.GetHeadUrl(playInfo.micon);
            // The default head for the player's sex is shown right away and stays if the cached
            // image load reports failure.
            if (oldUrl != headUrl)
            {
                oldUrl = headUrl;
                HeadPic.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(playInfo.msex);
                CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, HeadPic, (bool succ) =>
                {
                    if (!succ)
                    {
                        HeadPic.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(playInfo.msex);
                    }
                });
            }
        }
        
    }

    /// <summary>
    /// Fills seven character slots, with slot 0 holding the least significant digit, then writes
    /// them to the label in reverse. Up to 9,999,999 all seven slots are digits, so 1,234,567 shows
    /// as "1234567".
    /// </summary>
    public void SetTargetValue(long v)
    {
        string[] valArr = new string[7];
        long temV = v;

        // Above nine digits the value is shown in millions with a trailing "M"; e.g. 12,345,678,901
        // becomes "012345M".
        if (temV > 999999999)
        {
            // The value is capped at 999,999 millions so it fits in the six digit slots.
            temV = System.Math.Min(temV / 1000000, 999999);
            for (int i = 1; i < valArr.Length; i++)
            {
                valArr[i] = string.Format("{0}", (int)(temV % 10));
                temV = temV / 10;
            }

            valArr[0] = "M";
        }
        else if (temV > 9999999)
        {
            // Thousands mode example: 12,345,678 / 1000 = 12345, which fills slots 1 to 6 as
            // 5,4,3,2,1,0 and is shown as "012345K".
            temV = temV / 1000;
            for (int i = 1; i < valArr.Length; i++)
            {
                valArr[i] = string.Format("{0}", (int)(temV % 10));
                temV = temV / 10;
            }

            valArr[0] = "K";
        }
        else
        {
            for (int i = 0; i < valArr.Length; i++)
            {
                valArr[i] = string.Format("{0}", (int)(temV % 10));
                temV = temV / 10;
            }
        }
        
        NumberLabel.text = string.Empty;
        for (int i = valArr.Length - 1; i >= 0; i--)
        {
            NumberLabel.text += valArr[i];
        }
    }
}
