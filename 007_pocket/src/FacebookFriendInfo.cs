/*
 * Plain data holder for one Facebook friend, with selection, invitation and filter flags.
 */
using UnityEngine;

public class FacebookFriendInfo {

    public string UserID;
    public string UserName;
    public string PicUrl;
    public bool Selected;
    public bool Invited;         //是否已经被邀请了
    public bool Filter;          //是否被过滤了
    public bool isOldFriend;
    public string UserMid;       //玩家mid
}
