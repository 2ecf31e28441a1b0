using DG.Tweening;
using Newtonsoft.Json;
using pocket.orange.com;
using PbBJRoomMsgPara;
using Pocket;
using strange.extensions.signal.api;
using strange.extensions.signal.impl;
using UnityEngine;
using UnityEngine.UI;
using Random = UnityEngine.Random;

/// <summary>
/// 聊天回调数据类
/// </summary>
public class ChatNotifyData
{
    public short nTableID;

    public short nRoomID;

    /// <summary>
    /// 消息源UIN
    /// </summary>
    public int iSrcUin;

    /// <summary>
    /// 消息类型 相当于目标UIN类型
    /// </summary>
    public short nType;

    /// <summary>
    /// 表情ID
    /// </summary>
    public short nTalkID;

    /// <summary>
    /// 消息长度
    /// </summary>
    public short nMsgLength;

    /// <summary>
    /// 目标UIN
    /// </summary>
    public int iDstUin;

    /// <summary>
    /// 消息内容
    /// </summary>
    public byte[] szMsg = new byte[1024];

    public string name;
    public short nSex;

    public GameObject rootObj;
    public int seatIndex;

    public Vector3 bubblePos;
    public Vector3 emotionPos;

    public UIWidget emotionBase;//表情基类
}
