using System;
using System.Net.Sockets;

/// <summary>
/// Command ids sent in the message header; the MODE_* ids here are not used by the handlers shown.
/// </summary>
public class ProctolId
{
    //特别注意，同一个命令ID，不同功能的收发命令，需要放在不同的文件里面实现
    public const int ID_JOKER_PLAYER_LOGIN_HALL = 257;
    public const int ID_JOKER_HEART_BEAT = 288;
    public const int ID_JOKER_FIND_TABLE = 261;
    public const int ID_JOKER_LOGIN_ROOM = 4353;
    public const int ID_JOKER_LOGOUT_ROOM = 4354;
    public const int ID_JOKER_CHANGE_ROOM = 4134;
    public const int ID_JOKER_ROOM_MESSAGE = 4369;

    public const int ID_BJACK_CLASSICAL_MODE_GAME = 4370;
    public const int ID_BJACK_CLASSICAL_MODE_LOGIN = 43701;
    public const int ID_BJACK_CLASSICAL_MODE_LOGOUT = 43702;
    public const int ID_BJACK_CLASSICAL_MODE_CHANGE = 43703;

    public const int ID_BJACK_CRAZY_MODE_GAME = 4372;
    public const int ID_BJACK_CRAZY_MODE_LOGIN = 43721;
    public const int ID_BJACK_CRAZY_MODE_LOGOUT = 43722;
    public const int ID_BJACK_CRAZY_MODE_CHANGE = 43723;

    public const int ID_LOBBY_NOTIFY = 28754;
}

public class EntityTypes
{
    public const int FE_BEST_SERVER = 128;
	public const int FE_GAME_SERVER = 199;
	public const int FE_QUEST_SERVER = 197;
	public const int FE_DATE_SERVER = 161;
    /// <summary>
    /// Target of the blackjack room handler; the find-table and hall-login handlers send to
    /// FE_GAME_SERVER.
    /// </summary>
    public const int FE_POCKET_TFSVR = 239;
}

/// <summary>
/// 协议处理类
/// </summary>
public abstract class ProtocolHandler
{
    /// <summary>
    /// 发送消息
    /// </summary>
    /// <param name="head">消息头</param>
    /// <param name="buffer">消息BODY</param>
    /// <param name="length">消息BODY长度</param>
    /// <param name="flag">消息标志类型</param>
    /// <param name="isCarryOptionalField">是否携带可选项字段</param>
    /// <returns>int</returns>
    public delegate int SendMessageDelegate(Head head, byte[] buffer, int length, uint flag,bool isCarryOptionalField);

    /// <summary>
    /// 加密算法类型(INCREMENTAL) 
    /// </summary>
    public const int BASEPROTOCOLHANDLER_ENCRYPT_ARITHMETIC_1 = 1;

    /// <summary>
    /// 响应消息标志
    /// </summary>
    public const int BASEPROTOCOLHANDLER_REPLYMESSAGE = 2;

    /// <summary>
    /// 默认会话ID
    /// </summary>
    public const int BASEPROTOCOLHANDLER_DEFAULT_SESSION_ID = 4;

    /// <summary>
    /// Set through SetSendMessageDeleage; stays null until that is called.
    /// </summary>
    protected SendMessageDelegate sendMessageDelegate;

    /// <summary>
    /// 设置发开数据委托
    /// </summary>
    /// <param name="fn"></param>
    /// <returns></returns>
    public void SetSendMessageDeleage(SendMessageDelegate fn)
    {
        sendMessageDelegate = fn;
    }

    public abstract void OnRecvMessage(ref byte[] buffer, int size);

    public abstract UInt16 GetMsgId();

    /// <summary>
    /// 消息头
    /// </summary>
    public class Head
    {
        /// <summary>
        /// 全局唯一的消息ID（这个ID即为TRPC中发送消息的ID）
        /// </summary>
        public int msgId;
        /// <summary>
        /// 对应发送协议时的msgType。
        /// 假设发送协议用的68,68#10045,71,3,4等，那么这里号就是69,69#10045,72,4,5
        /// 这个字段是收到消息后，用于区分是哪一边的协议的回包。主要用于客户端处理匹配对应的babal端回包
        /// </summary>
        public UInt16 msgType;
        /// <summary>
        /// 发送消息的序列号
        /// 假设发送协议用的msgSeq是1,那么回包的msgSeq也要是1
        /// 这个字段是收到消息后，用于区分是哪次请求的回包。主要用于客户端处理匹配同一个协议的不同次回包
        /// </summary>
        public UInt32 msgSeq;
        /// <summary>
        /// 消息体长度
        /// </summary>
        public UInt32 msgLength;
    }

    /// <summary>Kind of a message in Head.msgType (not on the wire).</summary>
    public enum MsgType : ushort { PROTOCOL = 1 }

    /// <summary>Flag passed with a send.</summary>
    public enum MsgFlag : uint { SEND = 1 }
}
