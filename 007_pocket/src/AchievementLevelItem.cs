/*
 * Drives one row of the achievement-level reward list. Init fills up to two prize slots from a
 * TAchievePrizeCfg, sets the level badge and background, then calls RefreshBtn so that exactly one
 * of the locked, claimed or claimable objects is active. RefreshBtn can be called again with a new
 * claimed-bit mask and player level to update the row without rebuilding it. Pressing a prize slot
 * shows a tooltip, and the claim button sends the row's level to the game server.
 */
using UnityEngine;
using com.orange.ixvelin.bgame;

public class AchievementLevelItem : MonoBehaviour {
	public GameObject[] awardList;
	public GameObject getAward;
	public GameObject canNotGet;
	public GameObject Got;
	public UILabel levelDesc;
	public TAchievePrizeCfg cfg;
	public GameObject Tips;
	public UISprite _AchievementLevelSprite;
	public UISprite _AchievementBGSpriSprite;
	private int level;
	public void Init(TAchievePrizeCfg info,long flag,int curentLevel)
	{
		cfg = info;
		level = curentLevel;
		// Only the first PrizeCount slots are filled, so awardList must hold at least that many
		// entries. Counts of 10000 or more are shown in units of ten thousand followed by the
		// localized 00028_NumberLbl text, e.g. 50000 becomes "x5" plus that text.
		for(int i = 0; i < info.PrizeCount; i++)
		{
			UIEventListener.Get(awardList[i]).onPress = OnPressAward;
			UISprite iconSpr = awardList[i].transform.Find("Icon").gameObject.GetComponent<UISprite>();
			IconUtil.SetItemIcon(iconSpr, info.PrizeList[i].ID, eIconSize.NORMAL);
			if(info.PrizeList[i].Count>=10000)
			{
				awardList[i].transform.Find("Count").gameObject.GetComponent<UILabel>().text = "x" + (info.PrizeList[i].Count/10000)+LauguageMgr.GetInstance().ShowText("00028_NumberLbl");
			}
			else
			{
				awardList[i].transform.Find("Count").gameObject.GetComponent<UILabel>().text = "x" + info.PrizeList[i].Count;
			}
			awardList[i].SetActive(true);
		}
		_AchievementLevelSprite.spriteName = "LV_" + cfg.Level;
		// Levels above 16 get the first background, levels 9 to 16 the second, and level 8 or
		// lower the third.
		if(cfg.Level> 16){
			_AchievementBGSpriSprite.spriteName = "LV_bg_1";
		}else if(cfg.Level > 8)
		{
			_AchievementBGSpriSprite.spriteName = "LV_bg_2";
		}else
		{
			_AchievementBGSpriSprite.spriteName = "LV_bg_3";
		}
		//只有一个物品
		if(info.PrizeCount == 1)
		{
			awardList[1].SetActive(false);
		}
		levelDesc.text = cfg.Level+LauguageMgr.GetInstance().ShowText("00062_LevelDesc");
		long flagTmp = 1L<<(cfg.Level-1);
		RefreshBtn(flag,curentLevel);
		UIEventListener.Get(getAward).onClick = OnClickGetAward;
	}

	/// <summary>
	/// Bit (Level - 1) of flag marks the level as claimed, e.g. level 3 tests 1L&lt;&lt;2 = 4. The
	/// row is locked while curentLevel is below cfg.Level; otherwise that bit picks claimed or
	/// claimable. The GameObject is renamed with prefix B-, C- or A- for those three states.
	/// </summary>
	public void RefreshBtn(long flag,int curentLevel)
	{
		long flagTmp = 1L<<(cfg.Level-1);
		if(curentLevel < cfg.Level)
		{
			canNotGet.SetActive(true);
			getAward.SetActive(false);
			Got.SetActive(false);
			gameObject.name = GetName(cfg.Level, "B-");
		}
		else
		{
			if((flag & flagTmp) != 0)
			{
				Got.SetActive(true);
				canNotGet.SetActive(false);
				getAward.SetActive(false);
				gameObject.name = GetName(cfg.Level, "C-");
			}
			else
			{
				canNotGet.SetActive(false);
				getAward.SetActive(true);
				Got.SetActive(false);	
				gameObject.name = GetName(cfg.Level, "A-");
			}
		}
	}

	void OnPressAward(GameObject go,bool isPressed)
	{
		if(!isPressed)
		{
			Tips.SetActive(false);
			return;
		}
		// Any slot other than the first reads the second prize entry. The tip is placed at the
		// pressed slot's TipsPos child, and nothing is shown when the item config is missing.
		if(go == awardList[0])
		{
			TItemInfoCfg item = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(cfg.PrizeList[0].ID);
			if(null == item)
			{
				return ;
			}
			if(cfg.PrizeList[0].Count>=10000)
			{
				Tips.transform.Find("Label").GetComponent<UILabel>().text = item.Name + "x" + (cfg.PrizeList[0].Count/10000)+LauguageMgr.GetInstance().ShowText("00028_NumberLbl");
			}
			else
			{
				Tips.transform.Find("Label").GetComponent<UILabel>().text = item.Name + "x" + cfg.PrizeList[0].Count;
			}
			Tips.transform.position = go.transform.Find("TipsPos").position;
		}
		else
		{
			TItemInfoCfg item = ConfigManager.GetInstance().GetConfig<TItemInfoCfg>(cfg.PrizeList[1].ID);
			if(null == item)
			{
				return ;
			}
			if(cfg.PrizeList[1].Count>=10000)
			{
				Tips.transform.Find("Label").GetComponent<UILabel>().text = item.Name + "x" + (cfg.PrizeList[1].Count/10000)+LauguageMgr.GetInstance().ShowText("00028_NumberLbl");
			}
			else
			{
				Tips.transform.Find("Label").GetComponent<UILabel>().text = item.Name + "x" + cfg.PrizeList[1].Count;
			}
			Tips.transform.position = go.transform.Find("TipsPos").position;
		}
		Tips.SetActive(true);
	}
	void OnClickGetAward(GameObject go)
	{
		GameSvrLogic.Instance().GetAchievePrizeRequest(cfg.Level);
	}

	/// <summary>
	/// Joins the prefix, Level/10, a dash and Level%10, e.g. level 12 with "A-" gives "A-1-2".
	/// </summary>
	string GetName(int Level,string flag)
	{
		string PetName = flag;
		int butt = Level/10;
		int button  = Level%10;
		PetName+=butt+"-";
		PetName+=button;
		return PetName;
	}
}
