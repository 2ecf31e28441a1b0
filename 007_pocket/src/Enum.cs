using UnityEngine;


/// <summary>
/// Normal is 0, so an unset field reads as Normal.
/// </summary>
public enum UIFormsShowMode
{
 	Normal,             // 普通方式显示
    ReverseChange,      // 反向切换显示
    HideOther       // 隐藏其他界面
};

public enum UIFormsType
{
    Normal,             // 普通窗体
    Fixed,              // 固定窗体
    PopUp,           //泡泡窗体
};
   
// 窗体透明度属性
public enum UIFormsLucencyType
{
    /// <summary>
    /// Only Penetrate lets input through. The other three all block it.
    /// </summary>
    Lucency,                // 完全透明，不能穿透  							  不能穿透(Blocker)
    Translucence,           // 半透明，不能穿透		 
    Impenetrable,           // 低透明度，不能穿透
    Penetrate,              // 可以穿透
};
