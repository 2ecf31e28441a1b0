using System.Collections.Generic;
using strange.extensions.mediation.impl;
using UnityEngine;

namespace pocket.orange.com
{
    /// <summary>
    /// The Facebook friends invite panel; rooms hide it when they open.
    /// </summary>
    public class FacebookInviteUI : View
    {
        public void SetVisible(bool isVisible)
        {
            gameObject.SetActive(isVisible);
        }
    }

    public class FacebookInviteUIMediator : Mediator
    {
        [Inject]
        public FacebookInviteUI View { get; set; }
        [Inject]
        public IFacebookModel FacebookModel { get; set; }
    }
}

/// <summary>
/// The player's Facebook friends for the invite panel, with their pictures, selection and name filter.
/// </summary>
public class FacebookModel : IFacebookModel
{
    private List<FacebookFriendInfo> _friendList = new List<FacebookFriendInfo>();

    public Dictionary<string, Texture2D> PicDic { get; set; }

    public FacebookModel()
    {
        PicDic = new Dictionary<string, Texture2D>();
    }

    public List<FacebookFriendInfo> GetFriendList()
    {
        return _friendList;
    }

    public void ClearFriendList()
    {
        _friendList.Clear();
    }

    public void SetFriendList(List<FacebookFriendInfo> list)
    {
        _friendList = new List<FacebookFriendInfo>(list);
    }

    public void AddFriendList(List<FacebookFriendInfo> list)
    {
        _friendList.AddRange(list);
    }

    public List<FacebookFriendInfo> GetSelectedIDs()
    {
        return _friendList.FindAll(f => f.Selected && !f.Filter);
    }

    /// <summary>Friends whose name does not contain str are filtered out; an empty str shows all.</summary>
    public void SetFilter(string str)
    {
        foreach (FacebookFriendInfo f in _friendList)
        {
            f.Filter = !string.IsNullOrEmpty(str) && (f.UserName == null || f.UserName.IndexOf(str, System.StringComparison.OrdinalIgnoreCase) < 0);
        }
    }

    public void SelectAll(bool select)
    {
        foreach (FacebookFriendInfo f in _friendList)
        {
            if (!f.Filter)
            {
                f.Selected = select;
            }
        }
    }
}
