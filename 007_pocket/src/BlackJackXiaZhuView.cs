/*
 * Runs the betting-phase panel for a non-banker player in a blackjack round: a countdown label
 * plus up to four bet-multiplier buttons. Initialize is called first and wires the buttons from
 * the game config. StartCountDown then shows the panel and works out the seconds left from the
 * server start time. For non-bankers it greys out multipliers the player cannot cover. Update
 * ticks the countdown each frame, and ReqXiaZhu sends the chosen multiplier to the server and
 * hides the buttons. _hasXZ and _isBanker, set by these calls, pick which localized countdown text
 * Update shows.
 */
using pocket.orange.com;
using System;
using System.Text;
using UnityEngine;
using PbBJRoomMsgPara;

public class BlackJackXiaZhuView : MonoBehaviour
{
    public GameObject TipsObj;
    public UILabel tipsLab;

    /// <summary>
    /// 背景
    /// </summary>
    public UISprite tipsBg;

    /// <summary>
    /// 多倍按钮组
    /// </summary>
    public GameObject multiObjRoot;
    /// <summary>
    /// 四个倍数原始
    /// </summary>
    public GameObject[] multipleObj;
    /// <summary>
    /// 四个倍数按钮
    /// </summary>
    public UIButton[] multipleBtn;
    /// <summary>
    /// 四个倍数Label
    /// </summary>
    public UILabel[] multipleLab;

    /// <summary>
    /// True once this client has clicked a multiplier in the current countdown; StartCountDown
    /// resets it.
    /// </summary>
    private bool _hasXZ = false;

    /// <summary>
    /// Seconds remaining in the countdown; Update only does work while this is above zero, and Hide
    /// sets it to zero.
    /// </summary>
    private float _timeLeft = 0;
    private bool _isBanker = false;

    /// <summary>
    /// Reused each frame to format the countdown text without allocating a new builder.
    /// </summary>
    private readonly StringBuilder _builder = new StringBuilder();

    public void Initialize()
    {
        // 下注:
        tipsLab.text = LauguageMgr.GetInstance().ShowText("00207_XiaZhu");
        // In the guided tutorial game the tip panel stays hidden; StartCountDown only re-shows it
        // outside the guide.
        if (TutorialSystem.GetInstance().IsGuideGame)
        {
            TipsObj.SetActive(false);
        }
        // 初始化设置倍数按钮
        BJackModel model = DataReader.GetInstance().GetBJackModel();
        if (model == null)
        {
            return;
        }
        CBJGameConfig gameConfig = model.GetGameConfigData();
        if (gameConfig == null)
        {
            return;
        }
        //Button小按钮显示
        for (int i = 0; i < 4; ++i)
        {
            if (i < gameConfig.bet_multi_list.Count)
            {
                multipleObj[i].SetActive(true);
                UIEventListener.Get(multipleBtn[i].gameObject).onClick = ReqXiaZhu;
                // 多少倍下注
                string multi = gameConfig.bet_multi_list[i].ToString();
                // The label is the multiplier number followed by a localized suffix.
                multi += LauguageMgr.GetInstance().ShowText("00076_XZLab"); ;
                multipleLab[i].text = multi;

            }
            else
                multipleObj[i].SetActive(false);

        }
    }

    /// <summary>
    /// 开始倒计时,庄家或在超时情况下调用
    /// </summary>
    /// <param name="durTime">秒</param>
    /// <param name="isBanker"></param>
    public void StartCountDown(bool isBanker, uint startTime, float durTime)
    {
        if (!TutorialSystem.GetInstance().IsGuideGame)
        {
            TipsObj.SetActive(true);
        }
        _hasXZ = false;
        _isBanker = isBanker;

        gameObject.SetActive(true);

        // Seconds already gone are the server's current time minus the round's start time. For
        // example, durTime 15 with 3.2 s gone gives _timeLeft 11.8, which Update shows as 11.
        DateTime startDate = TimeHelper.ConvertUtcToDateTime(startTime);
        DateTime endDate = TimeHelper.ServerTime();
        TimeSpan span = endDate - startDate;
        _timeLeft = durTime - (float)span.TotalSeconds;

        // The banker never bets, so the multiplier buttons are hidden for the banker.
        if (isBanker)
        {
            multiObjRoot.SetActive(false);
        }
        else
        {
            multiObjRoot.SetActive(true);
            CheckButtonEnable();
        }

        // Called once directly so the label shows the right value at once, before the next frame's
        // Update.
        Update();
    }

    private void CheckButtonEnable()
    {
        BJackModel model = DataReader.GetInstance().GetBJackModel();
        if(model == null)
        {
            return;
        }

        CBJPlayerInfo player = model.GetPlayerByUin(GameInfo.Instance().Uin);
        if(player == null)
        {
            return;
        }

        CBJTableData tableData = model.GetTableData();
        CBJGameConfig gameConfig = model.GetGameConfigData();

        if(tableData == null || gameConfig == null)
        {
            return;
        }

        // Cost of each button is basic_score × banker_multi × that button's multiplier. With basic
        // 100, banker_multi 2 and multiplier 3 the cost is 600, so the button is enabled only when
        // player.money ≥ 600.
        int bankerBetTotal = gameConfig.basic_score * tableData.banker_multi;

        //Button小按钮显示
        for (int i = 0; i < multipleBtn.Length; ++i)
        {
            // Buttons beyond the config list were hidden in Initialize, so they are left as they
            // are.
            if(i >= gameConfig.bet_multi_list.Count)
            {
                continue;
            }

            int crrMulti = bankerBetTotal * gameConfig.bet_multi_list[i];
            bool bEnable = player.money >= crrMulti;
            // During the tutorial every listed multiplier is clickable, whatever the player's
            // money.
            if (GameInfo.Instance().isOnTutorial)
            {
                EnableBtn(multipleBtn[i], true);
            }
            else
            {
                EnableBtn(multipleBtn[i], bEnable);
            }
        }
    }

    /// <summary>
    /// Sets the alpha of the default, pressed and disabled colors to 1 (usable) or 0.4 (greyed). It
    /// then toggles isEnabled, so the button looks greyed in any state.
    /// </summary>
    private void EnableBtn(UIButton btn, bool enable)
    {
        if (enable)
        {
            Color color = btn.defaultColor;
            color.a = 1f;
            btn.defaultColor = color;

            color = btn.pressed;
            color.a = 1f;
            btn.pressed = color;

            color = btn.disabledColor;
            color.a = 1f;
            btn.disabledColor = color;

            btn.isEnabled = true;
        }
        else
        {
            Color color = btn.defaultColor;
            color.a = 0.4f;
            btn.defaultColor = color;

            color = btn.pressed;
            color.a = 0.4f;
            btn.pressed = color;

            color = btn.disabledColor;
            color.a = 0.4f;
            btn.disabledColor = color;

            btn.isEnabled = false;
        }
    }

    /// <summary>
    /// Unity calls this every frame while the panel is active. The shown value is the remaining
    /// time cut to whole seconds and clamped to zero.
    /// </summary>
    private void Update()
    {
        if (_timeLeft > 0)
        {
            _timeLeft -= Time.deltaTime;
            int leftTime = Mathf.Max(0, (int)_timeLeft);

            if (_isBanker)
            {
                _builder.Length = 0;
                _builder.AppendFormat(LauguageMgr.GetInstance().ShowText("00179_Builder"), leftTime);
            }
            else
            {
                _builder.Length = 0;

                // After a bet the player sees a "waiting" style text; before it, the buttons are
                // kept visible and a different prompt is shown.
                if (_hasXZ)
                {
                    _builder.AppendFormat(LauguageMgr.GetInstance().ShowText("00181_Builder"), leftTime);
                }
                else
                {
                    multiObjRoot.SetActive(true);
                    _builder.AppendFormat(LauguageMgr.GetInstance().ShowText("00182_Builder"), leftTime);
                }

                // Only the non-banker branch closes the panel when time runs out, and not in the
                // guide game.
                if (_timeLeft <= 0)
                {
                    _timeLeft = 0;
                    if (!TutorialSystem.GetInstance().IsGuideGame)
                    {
                        Hide();
                    }                    
                }
            }

            tipsLab.text = _builder.ToString();
        }
    }

    public void Hide()
    {
        gameObject.SetActive(false);

        _timeLeft = 0;
    }

    /// <summary>
    /// The clicked GameObject is matched against the button list by index, and that index's
    /// multiplier is sent to the server. The buttons are then hidden and _hasXZ set, even if the
    /// model, config or a match is missing.
    /// </summary>
    private void ReqXiaZhu(GameObject go)
    {
        if (GameInfo.Instance().isOnTutorial)
        {
            // In the tutorial, all other sounds are paused before the confirm sound plays.
            GameSound.Instance.PauseAll();
        }
        GameSound.Instance.Play("CommonConfirm", 1);

        BJackModel model = DataReader.GetInstance().GetBJackModel();
        if (model != null)
        {
            CBJGameConfig gameConfig = model.GetGameConfigData();
            if (gameConfig != null)
            {
                for (int i = 0; i < gameConfig.bet_multi_list.Count; i++)
                {

                    if (go == multipleBtn[i].gameObject)
                    {
                        Log.D(ELogTag.BlackJack, "通知其他人闲家下注倍数:" + gameConfig.bet_multi_list[i]);
                        GameSvrLogic.Instance().ReqTOUserXiazhu(gameConfig.bet_multi_list[i]);
                        break;
                    }
                }
            }
        }
        multiObjRoot.SetActive(false);
        _hasXZ = true;
    }
}
