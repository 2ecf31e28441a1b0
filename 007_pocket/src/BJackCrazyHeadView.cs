/*
 * Displays one player's seat: avatar, name, money and a floating win or loss amount. Init must run
 * first to hook the avatar click and hide the seat. SyncPlayerInfo decodes the player's profile
 * from info.strinfo, fills in the name, avatar and money, and keeps info so a later avatar click
 * can broadcast its uid on Event_4030.
 */
using UnityEngine;
using System.Collections;
using Newtonsoft.Json;
using pocket.orange.com;
using System.Text;

public class BJackCrazyHeadView : MonoBehaviour
{
    public GameObject Root;

    public UITexture HeadPic;

    public UILabel NameLab;

    public UILabel MoneyLab;

    public BJackCrazyPlayerInfo _info=null;

    public GameObject WinMoneyGo;
	public GameObject WinMoneyLab;
	public UIFont AddCoinFont;
    public UIFont SubCoinFont;

    public Transform EmotionPosition;
    public UIWidget EmotionBaseWidget;

    public Transform ChatBubblePosition;

    public GameObject winMoneyEffect;

    public void Register()
    {
        UIEventListener.Get(HeadPic.gameObject).onClick = OnHeadClick;
    }

    void OnHeadClick(GameObject go)
    {
        GameSound.Instance.Play("21_Game_PlayerInfo_Open");
        // Relies on SyncPlayerInfo having set _info before the first click.
        Messenger<uint>.Broadcast("Event_4030", (uint)_info.uid);
    }

    public void Init()
    {
        Register();
        ShowHead(false);
    }

    public void SyncPlayerInfo(BJackCrazyPlayerInfo info)
    {
        _info = info;
        // strinfo holds the UTF-8 bytes of a JSON PlayerInfo.
        string jsonStr = Encoding.UTF8.GetString(info.strinfo);
        PlayerInfo player = JsonConvert.DeserializeObject<PlayerInfo>(jsonStr);
        OnRefreshPlayerInfo(player);
        UpdateHeadMoney(info.money);
    }

    private void OnRefreshPlayerInfo(PlayerInfo getPlayer)
    {
        if (getPlayer != null)
        {
            string DefaultName = PlayerDataUtil.GetPlayerName(getPlayer.NickName, true, false);
            string url = PlayerDataUtil.GetHeadUrl(getPlayer.micon);
            // An empty name and a name of "-" both display as "-".
            if (string.IsNullOrEmpty(DefaultName)|| DefaultName=="-")
            {
               NameLab.text = "-";
            }
            else
            {
                NameLab.text = DefaultName;
            }
            // The default avatar for the player's sex shows at once; the downloaded image replaces
            // it when loading succeeds, and the default is set again when it fails.
            HeadPic.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(getPlayer.msex);
            CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(url), url, HeadPic, (bool succ) =>
            {
                if (!succ)
                {
                    HeadPic.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(getPlayer.msex);
                }
            });
        }
    }

    public void ShowHead(bool isShow)
    {
        Root.SetActive(isShow);
    }

    public void UpdateHeadMoney(long money)
    {
        Log.D(ELogTag.BlackJackCrazy, "UpdateHeadMoney:" + money);
        MoneyLab.text = PlayerDataUtil.MoneyFormats(money);
	}

    private long tempNum;
	public void ShowCoinChange(long num, float time=0,bool effectEnable=false)
	{
        // Kept in a field and read only after the delay, so a second call before the delay ends
        // changes what the first coroutine shows.
        this.tempNum = num;
		StartCoroutine(StartShowCoinChange(time,effectEnable));
    }

	private IEnumerator StartShowCoinChange(float delay,bool effectEnable)
	{
		yield return new WaitForSeconds(delay);
		WinMoneyGo.SetActive(true);
        winMoneyEffect.SetActive(false);
		
        UILabel label = WinMoneyLab.GetComponent<UILabel> ();
		string str = string.Empty;

		// Positive amounts get "+", the add font, the animation and the effect; negative ones get
		// "-", the subtract font and the animation; zero hides the display and stops.
		if (this.tempNum > 0)
		{
			str = "+";
			label.bitmapFont = AddCoinFont;

			WinMoneyLab.GetComponent<Animator> ().Play ("WinMoneyLab");
            winMoneyEffect.SetActive(true);
		}
        else if (this.tempNum < 0)
		{
			str = "-";
			label.bitmapFont = SubCoinFont;

			WinMoneyLab.GetComponent<Animator> ().Play ("WinMoneyLab");
		}
		else
		{
			WinMoneyGo.SetActive (false);
			yield break;
		}

        if(this.tempNum < 0)
        {
            // The sign is already in str, so only the magnitude is formatted, e.g. -500 becomes
            // "-" followed by the text for 500.
            str += PlayerDataUtil.PlayerMoneyToString(-this.tempNum);

        }
        else
        {
            str += PlayerDataUtil.PlayerMoneyToString(this.tempNum);
        }
        label.text = str;

        float time = 2f;
        // The amount is hidden two seconds after it appears.
        Invoke("HideCoinChange",time);
    }

    public void HideCoinChange()
    {
        WinMoneyGo.SetActive(false);
    }
}
