/*
 * Runs the betting and action bar for the player's turn in two stages. Init, called once with the
 * game config, localizes the captions and writes bet amounts (multiplier times basic score) onto
 * the two quick-bet buttons and the four slider stops. It also hooks every button to a handler
 * that plays a click sound and dispatches a signal, and the code listening to those signals
 * decides what happens next. ShowStep1 shows the stake choice, and ShowStep2 shows the in-hand
 * actions, greying double and insurance when the player's money cannot cover them. The Set...State
 * methods let outside code toggle those buttons as the hand goes on.
 */
using UnityEngine;
using strange.extensions.signal.impl;
using System;
using pocket.orange.com;

/// <summary>
/// 21点经典场，玩家下注界面
/// </summary>
public class BJackClassicalXiaZhuView : MonoBehaviour
{
    public GameObject XiaZhuStep1;
    //加注按钮
    public GameObject AddButton;
    public GameObject AddBtnHighLight;
    //减注按钮
    public GameObject MinusButton;
    public GameObject MinusBtnHighLight;
    //金额按钮1
    public GameObject BetButton1;
    //金额按钮2
    public GameObject BetButton2;
    //显示可下注选项
    public GameObject BetSelectButton;
    public UILabel BetSelectLabel;

    public GameObject XiaZhuStep2;
    //下注按钮
    public UIButton BetButton;
    //保险按钮
    public UIButton InsuranceButton;
    public UISprite InsuranceIdentifySp;
    public GameObject InsuranceHighLight;
    //保险金额
    public UILabel InsuranceCount;
    //需要牌按钮
    public UIButton NeedCardBtn;
    //不需要牌按钮
    public UIButton DontCardBtn;
    //拆牌按钮
    public UIButton SplitCardBtn;

    public UILabel _betLabel;
    public UILabel _betCountLabel;
    public UILabel _insuranceLabel;
    public UILabel _needCardLabel;
    public UILabel _dontCardLabel;
    public UILabel _splitCardLabel;

    public GameObject BetPanel;
    public UISlider Slider;

    public UILabel TitleLabel;
    public UILabel Label1;
    public UILabel Label2;
    public UILabel Label3;
    public UILabel Label4;

    public UIToggle HihgLight1;
    public UIToggle HihgLight2;
    public UIToggle HihgLight3;
    public UIToggle HihgLight4;

    /// <summary>
    /// Filled by GetSelectMoney from the chosen stop's label text, and dispatched right after.
    /// </summary>
    private int SelectMoney;

    public Signal AddBtnClick_Signal = new Signal();
    public Signal MinusBtnClick_Signal = new Signal();
    public Signal<int> BetBtn1Click_Signal = new Signal<int>();
    public Signal BetBtn2Click_Signal = new Signal();
    public Signal InsuranceBtnClick_Signal = new Signal();
    public Signal NeedCardBtnClick_Signal = new Signal();
    public Signal DontCardBtnClick_Signal = new Signal();
    public Signal SplitCardBtnClick_Signal = new Signal();
    /// <summary>
    /// Set when insurance is pressed and cleared by ShowStep1. While it is true,
    /// SetInsuranceBtnState shows the highlight instead of changing the grey state.
    /// </summary>
    public bool isInsuranceBtnClicked;

    /// <summary>
    /// Kept from Init so that ShowStep2 can work out the insurance cost from buy_multi_list.
    /// </summary>
    private BJackClassicalGameConfig GameCfg;

	public void Init(BJackClassicalGameConfig _gameCfg)
	{
        GameCfg = _gameCfg;
        HideView();
        BetSelectLabel.text = LauguageMgr.GetInstance().ShowText("00520_AddBetButton");
        _betLabel.text = LauguageMgr.GetInstance().ShowText("00330_NeedCard");
        _insuranceLabel.text = LauguageMgr.GetInstance().ShowText("00522_InsuranceButton");
        _splitCardLabel.text = LauguageMgr.GetInstance().ShowText("00523_SplitCardButton");
        _needCardLabel.text = LauguageMgr.GetInstance().ShowText("00330_NeedCard");
        _dontCardLabel.text = LauguageMgr.GetInstance().ShowText("00332_DontNeedCard");

        // The title shows the top slider stop, multiplier entry 5 times basic score. It is read
        // before the check below, so the config must be non-null with at least six multipliers;
        // for example, a multiplier of 10 and a basic score of 100 show 1000.
        TitleLabel.text = LauguageMgr.GetInstance().ShowText("00524_BetSelectPanelTitle") + _gameCfg.bet_multi_list[5] * _gameCfg.basic_score;
        if(_gameCfg != null && _gameCfg.bet_multi_list.Count > 1)
        {
            // Entries 0 and 1 go to the quick buttons and entries 2 to 5 go to Label4 down to
            // Label1, so Label1 holds the highest stop, the one reached at slider value 1.
            BetButton1.GetComponentInChildren<UILabel>().text = string.Format("{0}", _gameCfg.bet_multi_list[0] * _gameCfg.basic_score);
            BetButton2.GetComponentInChildren<UILabel>().text = string.Format("{0}", _gameCfg.bet_multi_list[1] * _gameCfg.basic_score);
            Label4.text = string.Format("{0}", _gameCfg.bet_multi_list[2] * _gameCfg.basic_score);
            Label3.text = string.Format("{0}", _gameCfg.bet_multi_list[3] * _gameCfg.basic_score);
            Label2.text = string.Format("{0}", _gameCfg.bet_multi_list[4] * _gameCfg.basic_score);
            Label1.text = string.Format("{0}", _gameCfg.bet_multi_list[5] * _gameCfg.basic_score);
        }
        
        
        

        UIEventListener.Get(AddButton).onClick = AddBtnClick;
        UIEventListener.Get(MinusButton).onClick = MinusBtnClick;
        UIEventListener.Get(BetButton1).onClick = BetBtnClick1;
        // Both quick buttons share one handler, which reads the amount from the label of the
        // button that was clicked.
        UIEventListener.Get(BetButton2).onClick = BetBtnClick1;
        UIEventListener.Get(BetSelectButton).onClick = BetSelectBtnClick;

        // EventDelegate.Set replaces any handler already on the button instead of adding another
        // one.
        EventDelegate.Set(BetButton.onClick, BetBtnClick2);
        EventDelegate.Set(InsuranceButton.onClick, InsuranceBtnClick);
        EventDelegate.Set(NeedCardBtn.onClick, NeedCardBtnClick);
        EventDelegate.Set(DontCardBtn.onClick, DontCardBtnClick);
        EventDelegate.Set(SplitCardBtn.onClick, SplitCardBtnClick);

        EventDelegate.Add(Slider.onChange, OnSliderChange);
	}

    //隐藏所有部件
    public void HideView()
    {
        // The caption is restored here because OnSliderChange overwrites this label with the
        // selected amount.
        BetSelectLabel.text = LauguageMgr.GetInstance().ShowText("00520_AddBetButton");
        InsuranceHighLight.SetActive(false);
        BetPanel.SetActive(false);
        XiaZhuStep1.SetActive(false);
        XiaZhuStep2.SetActive(false);
    }
    //显示下注窗口1
    public void ShowStep1()
    {
        // Re-enables the colliders that AddBtnClick and MinusBtnClick switched off, so each step-1
        // round allows one add or minus press.
        AddButton.GetComponent<BoxCollider>().enabled = true;
        AddBtnHighLight.SetActive(false);
        MinusButton.GetComponent<BoxCollider>().enabled = true;
        MinusBtnHighLight.SetActive(false);
        XiaZhuStep1.SetActive(true);
        XiaZhuStep2.SetActive(false);

        isInsuranceBtnClicked = false;
    }
    //显示下注窗口2
    public void ShowStep2(BJackClassicalPlayerInfo info)
    {
        BetButton.gameObject.SetActive(true);
        InsuranceButton.gameObject.SetActive(true);
        InsuranceHighLight.gameObject.SetActive(false);
        NeedCardBtn.gameObject.SetActive(true);
        DontCardBtn.gameObject.SetActive(true);
        SplitCardBtn.gameObject.SetActive(true);

        // 刷新feed内容 加倍金额/保险金额
        long currentBetMoney = info.bet_money;
        if(info.is_splited) {
            // For a split hand, the bet of the hand now being played is used: cur_opr_split 1
            // picks bet_money_s1, and any other value picks bet_money_s2.
            currentBetMoney = info.cur_opr_split == 1 ? info.bet_money_s1 : info.bet_money_s2;
        }
        _betCountLabel.text = LauguageMgr.GetInstance().ShowText("00521_BetButton")+ currentBetMoney;
        // Insurance cost is buy_multi_list[1] times the current bet; for example, a multiplier of
        // 1 and a bet of 200 show 200.
        SetInsuranceCount(string.Format("{0}",GameCfg.buy_multi_list[1] * currentBetMoney ));

        //根据玩家余额显示按钮的灰态
        if (info.money < currentBetMoney)
        {
            SetBetBtnGray(true);
            BetButton.enabled = false;
        }
        else
        {
            SetBetBtnGray(false);
            BetButton.enabled = true;
        }
        // The same test is applied to the insurance cost instead of the bet.
        if (info.money < GameCfg.buy_multi_list[1] * currentBetMoney)
        {
            SetInsuranceBtnGray(true);
            InsuranceButton.enabled = false;
        }
        else
        {
            SetInsuranceBtnGray(false);
            InsuranceButton.enabled = true;
        }
        XiaZhuStep1.SetActive(false);
        XiaZhuStep2.SetActive(true);
    }
    public void SetSplitCardBtnVisable(bool visable)
    {
        SplitCardBtn.gameObject.SetActive(visable);
    }
    //加倍按钮灰态
    private void SetBetBtnGray(bool gray)
    {
        BetButton.GetComponent<UISprite>().ShowInGray = gray;
    }
    //保险按钮灰态
    private void SetInsuranceBtnGray(bool gray)
    {
        InsuranceIdentifySp.ShowInGray = gray;
        InsuranceButton.GetComponent<UISprite>().ShowInGray = gray;
    }
    //激活/重置保险按钮状态，用于需要牌时，稍后会议保险按钮状态
    public void SetInsuranceBtnState( bool enable )
    {
        // isEnabled is written only when the requested state differs from the current one.
        if( enable != InsuranceButton.isEnabled ){
            InsuranceButton.isEnabled = enable;
        }

        // Before insurance is pressed, the grey state follows enable. After it is pressed, the
        // highlight is shown and the grey state is left as it was.
        if( isInsuranceBtnClicked == false ){
            //根据保险按钮状态判断是否为灰
            InsuranceIdentifySp.ShowInGray = !enable;
            InsuranceButton.GetComponent<UISprite>().ShowInGray = !enable;
        }else{
            InsuranceHighLight.SetActive(true);
        }
    }
    //保险按钮文字
    public void SetInsuranceCount(string str)
    {
        InsuranceCount.text = str;
    }
    //使带处理的按钮变灰或恢复原色
    public void SetNeedCardBtnState( bool enable )
    {
        if(enable != NeedCardBtn.isEnabled ){
            NeedCardBtn.isEnabled = enable;
        }
    }
    //使带处理的按钮变灰或恢复原色
    public void SetDontCardBtnState( bool enable )
    {
        if(enable != DontCardBtn.isEnabled ){
            DontCardBtn.isEnabled = enable;
        }
    }
    //使带处理的按钮变灰或恢复原色
    public void SetAddBetBtnState( bool enable )
    {
        if(enable != BetButton.isEnabled ){
            BetButton.isEnabled = enable;
        }
    }


    private void GetSelectMoney()
    {
        // Maps the slider value to a stop using bands: exactly 1 gives Label1, a value between 0.6
        // and 0.7 gives Label2, and a value between 0.3 and 0.4 gives Label3. Any other value,
        // such as 0, gives Label4; for example, 0.667 gives Label2 and 0.333 gives Label3.
        // Convert.ToInt32 throws if the label text is not a whole number.
        if(Slider.value == 1)
            SelectMoney = Convert.ToInt32(Label1.text);
        else if(Slider.value > 0.6 && Slider.value < 0.7)
            SelectMoney = Convert.ToInt32(Label2.text);
        else if(Slider.value > 0.3 && Slider.value < 0.4)
            SelectMoney = Convert.ToInt32(Label3.text);
        else
            SelectMoney = Convert.ToInt32(Label4.text);
    }

    #region 按钮响应
    private void AddBtnClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm", 1f, false, SoundType.Type_Sound, false, false);
        AddBtnClick_Signal.Dispatch();
        // Both colliders are switched off, so only one of add or minus can be chosen until
        // ShowStep1 runs again.
        AddButton.GetComponent<BoxCollider>().enabled = false;
        MinusButton.GetComponent<BoxCollider>().enabled = false;
        AddBtnHighLight.SetActive(true);
    }

    private void MinusBtnClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm", 1f, false, SoundType.Type_Sound, false, false);
        MinusBtnClick_Signal.Dispatch();
        MinusButton.GetComponent<BoxCollider>().enabled = false;
        AddButton.GetComponent<BoxCollider>().enabled = false;
        MinusBtnHighLight.SetActive(true);
    }

    private void BetBtnClick1(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm", 1f, false, SoundType.Type_Sound, false, false);
        // The signal carries the full displayed amount, multiplier times basic score, not the
        // multiplier index.
        BetBtn1Click_Signal.Dispatch(Convert.ToInt32(go.GetComponentInChildren<UILabel>().text));
    
        // Only step 1 is hidden; BetPanel keeps whatever state it had.
        XiaZhuStep1.SetActive(false);
    }
    private void BetSelectBtnClick(GameObject go)
    {
        GameSound.Instance.Play("CommonConfirm", 1f, false, SoundType.Type_Sound, false, false);
        // The first press opens the slider panel and shows the current stop, and a press while the
        // panel is open commits that stop.
        if (BetPanel.activeSelf)
        {
            GetSelectMoney();
            XiaZhuStep1.SetActive(false);
            BetBtn1Click_Signal.Dispatch(SelectMoney);
        }
        else
        {
            BetPanel.SetActive(true);
            OnSliderChange();
        }
    }

    private void BetBtnClick2()
    {
        GameSound.Instance.Play("CommonConfirm", 1f, false, SoundType.Type_Sound, false, false);
        BetBtn2Click_Signal.Dispatch();
        
    }

    private void InsuranceBtnClick()
    {
        GameSound.Instance.Play("CommonConfirm", 1f, false, SoundType.Type_Sound, false, false);
        // The flag is set before dispatch, so a listener that calls SetInsuranceBtnState during
        // the dispatch already sees the button as pressed.
        isInsuranceBtnClicked = true;
        InsuranceBtnClick_Signal.Dispatch();
    }

    private void NeedCardBtnClick()
    {
        GameSound.Instance.Play("CommonConfirm", 1f, false, SoundType.Type_Sound, false, false);
        NeedCardBtnClick_Signal.Dispatch();
        // Switching off the UIButton component stops further clicks from this button until
        // something enables it again.
        NeedCardBtn.enabled = false;
    }

    private void DontCardBtnClick()
    {
        GameSound.Instance.Play("CommonConfirm", 1f, false, SoundType.Type_Sound, false, false);
        DontCardBtnClick_Signal.Dispatch();
    }

    private void SplitCardBtnClick()
    {
        GameSound.Instance.Play("CommonConfirm", 1f, false, SoundType.Type_Sound, false, false);
        // The split button is hidden before the dispatch, and ShowStep2 makes it visible again.
        SetSplitCardBtnVisable(false);
        SplitCardBtnClick_Signal.Dispatch();
    }

    private void OnSliderChange()
    {
        // The switch sound also plays when BetSelectBtnClick calls this method to open the panel.
        GameSound.Instance.Play("Swicth", 1f, false, SoundType.Type_Sound, false, false);
        // Uses the same value bands as GetSelectMoney, so the highlighted stop and the label
        // always match the amount a commit would send.
        if(Slider.value == 1)
        {
            HihgLight1.value = true;
            BetSelectLabel.text = Label1.text;
        }            
        else if(Slider.value > 0.6 && Slider.value < 0.7)
        {
            HihgLight2.value = true;
            BetSelectLabel.text = Label2.text;
        }
        else if(Slider.value > 0.3 && Slider.value < 0.4)
        {
            HihgLight3.value = true;
            BetSelectLabel.text = Label3.text;
        }
        else
        {
            HihgLight4.value = true;
            BetSelectLabel.text = Label4.text;
        }

    }
    #endregion
}
