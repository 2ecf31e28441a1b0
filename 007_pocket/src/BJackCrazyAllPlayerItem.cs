/*
 * Shows one player in the all-players list: the name, the formatted money and the head image.
 * Refresh decodes the record's strinfo bytes as UTF-8 JSON into PlayerInfo, fills the name, and
 * then loads the head. The head is reloaded only when its URL differs from the last one. The
 * sex-based default head is shown while loading and again if the load fails.
 */
using UnityEngine;
using pocket.orange.com;
using Newtonsoft.Json;

/// <summary>
/// 所有玩家item
/// </summary>
public class BJackCrazyAllPlayerItem : MonoBehaviour {
	public GameObject Root;
	public UITexture  HeadPic;
	public UILabel    NameLab;
	public UILabel    MoneyLab;
	/// <summary>
	/// Last head URL handled. A refresh with the same URL returns early, which keeps the loaded
	/// texture and avoids resetting it to the default head.
	/// </summary>
	private string oldUrl = "-";
	void Awake()
	{
		Register();
	}
	private void Register()
	{
		UIEventListener.Get(HeadPic.gameObject).onClick = OnHeadClick;
	}
	private void OnHeadClick(GameObject go)
	{
	}
	public void Refresh(BJackCrazyPlayerInfo info)
	{
        string jsonData = System.Text.Encoding.UTF8.GetString(info.strinfo);
		PlayerInfo playerInfo = JsonConvert.DeserializeObject<PlayerInfo> (jsonData);
		OnRefreshPlayerInfo (playerInfo);
		MoneyLab.text = PlayerDataUtil.MoneyFormats(info.money);
	}
	
	void OnRefreshPlayerInfo(PlayerInfo getPlayer){
		
		if (getPlayer != null) {
			string nickName = PlayerDataUtil.GetPlayerName(getPlayer.NickName,true,false);
			// A name that is empty or already "-" is shown as "-".
			if(string.IsNullOrEmpty(nickName) || nickName == "-"){
				NameLab.text = "-";
			}else{
				NameLab.text = nickName;
			}
			string headUrl = PlayerDataUtil.GetHeadUrl (getPlayer.micon);
			if(oldUrl == headUrl){
				return;
			}
			oldUrl = headUrl;
			HeadPic.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(getPlayer.msex);
			CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl),headUrl,HeadPic,delegate(bool succ)
			                                {
				if(!succ)
				{
					HeadPic.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(getPlayer.msex);
				}
			});
		}
	}
}
