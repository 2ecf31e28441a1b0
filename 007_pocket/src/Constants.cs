/*
 * Holds fixed header length values used by the network packet format.
 */
using System.Net.Sockets;
using UnityEngine;
using ProtoBuf.Meta;

public class Constants
{
    //数据包格式头长度
    public static int HEAD_LEN
    {
        get
        {
            return 12;
        }
    }

    public static int HEAD_DATA_LEN = 4;
}
