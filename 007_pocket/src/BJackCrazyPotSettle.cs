/*
 * Plays a two-stage pot payout pop-up. Open sorts the winners, sums their winnings and fills the
 * total and the head slots. It shows Root1 for 2 s, then Open2 swaps to Root2 with the top winners
 * and schedules Close after another 2 s. Close tweens both roots out and deactivates the object
 * 0.3 s later. A mask click can close the pop-up at any stage.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using DG.Tweening;
using Newtonsoft.Json;
using pocket.orange.com;
using UnityEngine;

public class BJackCrazyPotSettle : MonoBehaviour
{

    public Transform Root1;
    public Transform Root2;
    public GameObject MaskObj;
    public UILabel NumberLabel;
    public UILabel Title;
    public UILabel Title2;
    public UILabel NumberLabel2;
    public UILabel SelfAddLabel;
    public UILabel Title3;
    public UIGrid HeadGrid;

    public UITexture[] headTexs;

    public UILabel[] headCoins;

    // Use this for initialization
    void Awake()
    {
        // Both pot stages share the same title text.
        Title2.text =  Title.text = LauguageMgr.GetInstance().ShowText("00635_AwardPot");
        Title3.text = LauguageMgr.GetInstance().ShowText("00642_AwardPotTop");
        UIEventListener.Get(MaskObj).onClick = OnCloseClick;
        // Starts hidden with both roots at zero scale.
        DelayClose();
    }

    void OnCloseClick(GameObject go)
    {
        Close();
    }

    public void Open(List<BJackCrazyPlayerPotWinInfo> pot_win_array)
    {
        GameSound.Instance.Play("21Point");

        gameObject.SetActive(true);
        // Both roots are reset so a reopened pop-up always starts from the first stage.
        Root1.localScale = Vector3.zero;
        Root2.localScale = Vector3.zero;
        Root1.DOScale(Vector3.one, 0.3f);

        UpdatePotInfo(pot_win_array);

        Invoke("Open2", 2f);
    }

    void Open2()
    {
        GameSound.Instance.Play("OpenPanel1");
        Root1.DOScale(Vector3.zero, 0.3f);
        Root2.DOScale(Vector3.one, 0.3f);

        Invoke("Close", 2f);
    }

    public void Close()
    {
        GameSound.Instance.Play("ClosePanel1");
        Root1.DOScale(Vector3.zero, 0.3f);
        Root2.DOScale(Vector3.zero, 0.3f);
        // Cancelling Open2 means a manual close during the first stage does not bring up the
        // second stage.
        CancelInvoke("Open2");
        Invoke("DelayClose", 0.3f);
    }

    private void DelayClose()
    {
        gameObject.SetActive(false);
        Root1.localScale = Vector3.zero;
        Root2.localScale = Vector3.zero;
    }

    /// <summary>
    /// Sorts the caller's list in place and uses it both for the total and for the head slots. The
    /// player's own share is shown, or "0" if the player is not in the list.
    /// </summary>
    private void UpdatePotInfo(List<BJackCrazyPlayerPotWinInfo> pot_win_array)
    {
        SelfAddLabel.text = "0";
        long total = 0;
        if (pot_win_array != null)
        {
            //金额从大到小排序
            pot_win_array.Sort(delegate (BJackCrazyPlayerPotWinInfo a, BJackCrazyPlayerPotWinInfo b) {

                // Sorts by amount, largest first. On a tie, an entry that has player info comes
                // before one without.
                if (a.win_pot_money > b.win_pot_money || (a.win_pot_money == b.win_pot_money && b.strinfo == null && a.strinfo != null))
                    return -1;
                if (a.win_pot_money < b.win_pot_money || (a.win_pot_money == b.win_pot_money && a.strinfo == null && b.strinfo != null))
                    return 1;
                return 0;
            });

            for (int i = 0; i < pot_win_array.Count; i++)
            {
                // The total includes every winner, not only those shown in head slots.
                total += pot_win_array[i].win_pot_money;

                if (pot_win_array[i].uid == GameInfo.Instance().Uin)
                {
                    SelfAddLabel.text = pot_win_array[i].win_pot_money.ToString();
                }
            }

            // Fills one slot per winner in sorted order and hides the remaining slots.
            for (int i = 0; i < headTexs.Length; i++)
            {
                if (i < pot_win_array.Count)
                {
                    headCoins[i].text = pot_win_array[i].win_pot_money.ToString();
                    headTexs[i].gameObject.SetActive(true);
                    // A winner with no player info (one who has left the table) shows the default head.
                    if (pot_win_array[i].strinfo == null)
                    {
                        headTexs[i].mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(0);
                        continue;
                    }
                    string jsonStr = System.Text.Encoding.UTF8.GetString(pot_win_array[i].strinfo);
                    PlayerInfo playInfo = JsonConvert.DeserializeObject<PlayerInfo>(jsonStr);

                    // 玩家头像
                    string headUrl = PlayerDataUtil.GetHeadUrl(playInfo.micon);
                    // The texture is captured in a local so the load callback updates the correct
                    // slot.
                    UITexture headTex = headTexs[i];
                    headTex.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(playInfo.msex);
                    CacheImageLoader.LoadCacheImage(PlayerDataUtil.GetKeyFromHeadUrl(headUrl), headUrl, headTex, (bool succ) =>
                    {
                        if (!succ)
                        {
                            headTex.mainTexture = DefaultResourcesHelper.Instance.GetDefaultHeadImage(playInfo.msex);
                        }
                    });
                }
                else
                {
                    headTexs[i].gameObject.SetActive(false);
                }
            }
        }

        SetTargetValue(total);
        StartCoroutine(DelayReposition());
    }

    /// <summary>
    /// Waits one frame before repositioning, so the grid lays out after this frame's slot
    /// activations and deactivations.
    /// </summary>
    IEnumerator DelayReposition()
    {
        yield return 0;
        HeadGrid.Reposition();
    }

    /// <summary>
    /// Uses the same seven-slot layout as the detail view, but without the 999,999 cap. For
    /// example, 2,345,678,901,234 / 1,000,000 = 2,345,678, of which only the six lowest digits fit,
    /// giving "345678M".
    /// </summary>
    public void SetTargetValue(long v)
    {
        string[] valArr = new string[7];
        long temV = v;

        if (temV > 999999999)
        {
            temV = temV / 1000000;
            for (int i = 1; i < valArr.Length; i++)
            {
                valArr[i] = string.Format("{0}", (int)(temV % 10));
                temV = temV / 10;
            }

            valArr[0] = "M";
        }
        else if (temV > 9999999)
        {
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

        // The second stage shows the same total text.
        NumberLabel2.text = NumberLabel.text;
    }
}
