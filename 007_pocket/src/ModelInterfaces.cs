/*
 * Declares model and UI contracts: activity sub-panels with signal handlers, big-wheel and
 * Facebook friend data, mail lists and a grid data source.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public interface IActSubUI
{
    bool IsRedsignShow();
    void AddSignalProcess(Action<string, int> Func);
    void RemoveSignalProcess(Action<string, int> Func);
}

public interface IBigWheelModel
{
    Dictionary<string, Dictionary<string, object>> BigWheelDic { get; }
    Dictionary<string, object> PlayerGet { get; }
    int AvailableNum { get; }
    /// <summary>
    /// Each Sync method takes one flat dictionary, while BigWheelDic nests dictionaries keyed by
    /// string.
    /// </summary>
    void SyncBigWheelDic(Dictionary<string, object> bigWheelDic);
    void SyncPlayerGet(Dictionary<string, object> playerGet);
}

public interface IFacebookModel
{
    Dictionary<string, Texture2D> PicDic { get; set; }
    List<FacebookFriendInfo> GetFriendList();
    void ClearFriendList();
    void SetFriendList(List<FacebookFriendInfo> list);
    void AddFriendList(List<FacebookFriendInfo> list);
    List<FacebookFriendInfo> GetSelectedIDs();
    void SetFilter(string str);
    void SelectAll(bool select);
}

public interface IMailModel
{
    void SetMailList(List<MailDetailInfo> list);
    List<MailDetailInfo> GetMailList();
    void SetMailRead(string id);
}

public interface IResuableMultiGridHandler
{
    int GetCellCount();
    int GetCellWidth();
    int GetCellHeight();
    /// <summary>
    /// CellForIndex receives the grid, the index and an existing GameObject as reusable, and
    /// returns the GameObject for that index.
    /// </summary>
    GameObject CellForIndex(UIWidget grid, int index, GameObject reusable);
}
