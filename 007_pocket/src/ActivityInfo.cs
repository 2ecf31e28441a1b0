using System.Collections.Generic;

/// <summary>
/// Filled from one getAllActivity entry. actTime, process and other stay null when the reply omits
/// them.
/// </summary>
public class ActivityInfo
{
    public int id;
    public string icon;//图标url
    public string icon_text;//图标左上增加文案，如"HOT"
    public int style;//活动展示样式
    public string actTitle;//标题，如果含有之前标题的活动时间，后边用空格，styl==2时，此项不显示
    public string actTime;
    public string content;//活动描述
    public string b_pic;//大图
    public string m_pic;//小图
    public string mainBtnText;//按钮文案
    public int rewardStatus;//任务完成状态
    public int action;//前往动作，如：1、充值；2、赠送10000筹码；3、问卷调查；4、邀请好友

    public int sort;//排序，越大越靠前
    public Dictionary<string, object> other;//其它数据抽奖剩余次数

    public string process;		//进度  形式为:3/3   括号表示该活动所需
}
