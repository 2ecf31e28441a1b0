/*
 * Shows a share popup after chosen game events and posts the share to Facebook when the player
 * confirms. RecordGameEnd tracks a win streak and asks for the five-win or blackjack popup, but
 * only if CheckIfCanShare finds no record for that type from today. ShowSharePanel runs a delayed
 * coroutine that creates the panel once, stores the time under a per-type PlayerPrefs key and
 * opens the panel. The panel's share signal leads to OnClickShare, which logs in to Facebook,
 * picks the image and link for the current type and shares. ShareResult reports success and claims
 * the server reward for the daily type only.
 */
using System;
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using pocket.orange.com;

public class ShareManager
{
    /// <summary>
    /// Values double as indexes into _shareEventIDArr and into SharePanel's arrays, so their order
    /// must stay 0, 1, 2.
    /// </summary>
    public enum ShareType
    {
        DAILY_SHARE = 0,
        FIRST_BLACK_JACK = 1,
        WIN_FIVE_TIME = 2
    }

    private static ShareManager _instance;
    private SharePanel _sharePanel;
    /// <summary>
    /// Type of the last popup opened. OnClickShare and ShareResult read it, so a popup opened for
    /// another type in between changes which event and reward apply.
    /// </summary>
    private ShareType _curType;

    const string PLAYER_PREFS_FIRST_SHARE = "share_first";
    const string PARAM_SHARE_CLICK = "share_click"; //点击分享
    const string PARAM_SHARE_SUCCESS = "share_success"; //分享成功

    /// <summary>
    /// Event ids reported on click and on success, indexed by ShareType: DAILY_SHARE reports 1201
    /// and WIN_FIVE_TIME reports 1203.
    /// </summary>
    int[] _shareEventIDArr = new int[]{1201, 1202, 1203};
    /// <summary>
    /// Count of consecutive wins. It is reset only by a loss in RecordGameEnd or through
    /// ClearWinRecord.
    /// </summary>
    int _winTime = 0;

    private ShareManager() { }

    public static ShareManager Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ShareManager();
            }
            return _instance;
        }
    }

    /// <summary>
    /// 显示分享弹出窗
    /// </summary>
    public void ShowSharePanel(ShareType type, float delay)
    {
        // ShareManager is not a MonoBehaviour, so CoroutineManager runs the delayed coroutine.
        CoroutineManager.Instance.StartCoroutine(ShowPanel(type, delay));
    }

    IEnumerator ShowPanel(ShareType type, float delay)
    {
        yield return new WaitForSeconds(delay);
        // The gameObject check also catches a panel whose Unity object was destroyed while the C#
        // reference remains. The listener is added only to a newly created panel, so OnClickShare
        // is attached once per instance.
        if (null == _sharePanel || null == _sharePanel.gameObject)
        {
            Asset asset = AssetManager.GetInstance().LoadAsset("SharePanel", eAssetType.UIPrefab);
            if (asset != null && asset.Value != null)
            {
                GameObject shareObj = asset.Instantiate() as GameObject;
                if (shareObj != null)
                {
                    shareObj.transform.parent = GameObject.Find("GlobalObject/UI Root(2D)").transform;
                    shareObj.transform.localScale = Vector3.one;
                    _sharePanel = shareObj.GetComponent<SharePanel>();
                    _sharePanel.ShareSignal.AddListener(OnClickShare);
                }
            }
        }

        _curType = type;
        if (null != _sharePanel)
        {
            // The record is written when the popup opens, not when sharing succeeds, so just
            // showing the popup blocks that type for the rest of the calendar day. For
            // WIN_FIVE_TIME the key is "share_first2".
            PlayerPrefs.SetString(PLAYER_PREFS_FIRST_SHARE + ((int)_curType).ToString(), DateTime.Now.ToString());
            _sharePanel.SetShareType((int)_curType);
            _sharePanel.Open();
        }
    }

    void OnClickShare()
    {
        GameSvrLogic.Instance().ReportEvent(_shareEventIDArr[(int)_curType], PARAM_SHARE_CLICK);

        FacebookManager.Init(() =>
        {
            FacebookManager.Login((string error, bool cancelled) =>
            {
                // A cancelled login does nothing and leaves the panel open. Only errors are
                // logged.
                if (error != null || cancelled)
                {
                    if (error != null)
                        Log.E(ELogTag.FaceBook, error);
                }
                else
                {
                    string shareLink = string.Empty;
                    string shareImg = string.Empty;
                    string shareTitle = Application.productName;
                    if (_curType == ShareType.FIRST_BLACK_JACK)
                    {
                        shareImg = GameConfig.ShareSettingObj.BlackJackShareImg;
                        shareLink = GameConfig.ShareSettingObj.BlackJackShareLink;
                    }
                    else if (_curType == ShareType.WIN_FIVE_TIME)
                    {
                        shareImg = GameConfig.ShareSettingObj.FiveWinShareImg;
                        shareLink = GameConfig.ShareSettingObj.FiveWinShareLink;
                    }
                    else
                    {
                        shareImg = GameConfig.ShareSettingObj.DailyShareImg;
                        shareLink = GameConfig.ShareSettingObj.DailyShareLink;
                    }
                    _sharePanel.Close();
                    FacebookManager.Share(shareLink, shareTitle, string.Empty, shareImg, ShareResult);
                }
            });
        });
    }

    /// <summary>
    /// 分享结果回调
    /// </summary>
    /// <param name="success"></param>
    void ShareResult(bool success)
    {
        if (success)
        {
            GameSvrLogic.Instance().ReportEvent(_shareEventIDArr[(int)_curType], PARAM_SHARE_SUCCESS);

            // Only the daily share earns a server reward. The other types just report the success
            // event.
            if ((int)_curType == (int)ShareType.DAILY_SHARE)
            {
                GameSvrLogic.Instance().ShareReward((ok, add, curMoney) => {
                    if (ok)
                    {
                        if (add > 0)
                        {
                            MessageManager.GetInstance().AwardGetMoney(add);
                        }

                        // A positive balance from the server is broadcast so other views can
                        // refresh the money they display.
                        if (curMoney > 0)
                        {
                            DataReader.GetInstance().GetSignal<UpdateMainPlayerMoney_Signal>().Dispatch(curMoney);
                        }
                    }
                });
            }
        }
    }

    public bool CheckIfCanShare(ShareType type)
    {
        if (GameConfig.ShareSettingObj == null) return false;
        if (PlayerPrefs.HasKey(PLAYER_PREFS_FIRST_SHARE + ((int)type).ToString()))
        {
            // Parsed with the current culture, the same one used to write the value. If the locale
            // changes and parsing fails, the stored time is ignored.
            DateTime dtFromFile;
            if (!DateTime.TryParse(PlayerPrefs.GetString(PLAYER_PREFS_FIRST_SHARE + ((int)type).ToString()), out dtFromFile))
                return true;
            // Only calendar dates are compared. A popup shown at 23:50 yesterday and checked at
            // 00:10 today gives ts.Days = 1, so sharing is allowed again.
            TimeSpan ts = DateTime.Now.Date.Subtract(dtFromFile.Date);
            if (ts.Days < 1)
            {
                //今日已分享
                return false;
            }
        }
        return true;
    }

    /// <summary>
    /// 记录游戏结束的消息
    /// </summary>
    /// <param name="isWin">是否胜利</param>
    /// <param name="isBlackJack">是否是BlackJack</param>
    public void RecordGameEnd(float delay, bool isWin, bool isBlackJack = false)
    {
        if (isWin)
        {
            _winTime++;
            // From the fifth straight win on, every win qualifies, because the streak is not reset
            // here; the daily check limits this to one popup a day. The return skips the blackjack
            // popup for that game.
            if (5 <= _winTime && CheckIfCanShare(ShareType.WIN_FIVE_TIME))
            {
                ShowSharePanel(ShareType.WIN_FIVE_TIME, delay);
                return;
            }
        }

        if (isBlackJack && CheckIfCanShare(ShareType.FIRST_BLACK_JACK))
        {
            ShowSharePanel(ShareType.FIRST_BLACK_JACK, delay);
        }

        // A loss clears the streak only after the blackjack check, so a losing blackjack hand can
        // still show its popup.
        if (!isWin)
        {
            ClearWinRecord();
        }
    }

    public void ClearWinRecord()
    {
        _winTime = 0;
    }
}
