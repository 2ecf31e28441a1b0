/*
 * Turns clicks on a rank-type selector list into a broadcast. Awake gives each child of grid that
 * has a "bg" child a click handler. ClickType picks a friend or world rank type from the clicked
 * parent's name and the current _rankTab, then broadcasts it as an int on "Event_4500".
 */
using UnityEngine;
using pocket.orange.com;

public class RankTypeSelect : MonoBehaviour
{
    public GameObject grid;
    public RankTab _rankTab = RankTab.friend;
    void Awake()
    {
        for (int i = 0; i < grid.transform.childCount; i++)
        {
            Transform bg = grid.transform.GetChild(i).Find("bg");
            if (bg != null)
            {
                UIEventListener.Get(bg.gameObject).onClick = ClickType;
            }
        }
    }

    void ClickType(GameObject go)
    {
        RankType type = RankType.WRankWealth;
        // Parent names other than "totalWealth" or "weeklyRank" fall to default and broadcast
        // nothing; e.g. "weeklyRank" under the world tab sends (int)RankType.WRankWeekEarn.
        switch (go.transform.parent.name)
        {
            case "totalWealth":
                //friend
                if (_rankTab == RankTab.friend)
                {
                    type = RankType.FRankWealth;
                }
                else
                {
                    type = RankType.WRankWealth;
                }
                Messenger<int>.Broadcast("Event_4500", (int)type);
                break;
            case "weeklyRank":
                if (_rankTab == RankTab.friend)
                {
                    type = RankType.FRankWeekEarn;
                }
                else
                {
                    type = RankType.WRankWeekEarn;
                }
                Messenger<int>.Broadcast("Event_4500", (int)type);
                break;
            default:
                break;
        }
    }
    public void SetRankTab(RankTab tab)
    {
        _rankTab = tab;
    }
}
