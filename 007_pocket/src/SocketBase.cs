/*
 * Runs a single TCP client connection and turns received bytes into events for NetworkAdaptor.
 * Connect stores the endpoint and starts an asynchronous connect. On success, a background thread
 * reads from the socket, feeds a DataBuffer, and enqueues one CONNECT_RECEIVE event per complete
 * packet under a lock on NetworkAdaptor._netMessageDataQueue. _isConnected is shared by the
 * calling thread, the connect callback and the receive thread, and clearing it ends the receive
 * loop. Sending is asynchronous, with completion handled in _onSendMsg; static helpers serialize
 * and deserialize protobuf messages with JSON debug logging.
 */
using System;
using System.IO;
using System.Net.Sockets;
using System.Net;
using System.Threading;
using UnityEngine;
using ProtoBuf.Meta;
using utils.se.orange.com;

using Newtonsoft.Json;

public class SocketBase

{

    private static SocketBase _instance = null;



	public static byte[] ProtoBuf_Serializer(TypeModel Serializer, ProtoBuf.IExtensible data)
	{
        // Only a non-null message is logged as JSON before serializing.
        if (data != null)
        {
            Log.D( ELogTag.NetSys ,"发送Socket Serialize："+ JsonConvert.SerializeObject(data));
        }
		using (MemoryStream m = new MemoryStream())
		{
			Serializer.Serialize(m, data);
			// ToArray copies the contents before the using block disposes the stream.
			byte[] b = m.ToArray();
			return b;
		}
	}
	
	public static T ProtoBuf_Deserialize<T>(TypeModel Serializer, byte[] _data)
	{
			using(MemoryStream m = new MemoryStream(_data))
			{
				T res = (T)Serializer.Deserialize(m, null, typeof(T));

                Log.D(ELogTag.NetSys, "接收Socket Deserialize：" + JsonConvert.SerializeObject(res));
				m.Dispose();
				return res;
			}
	}
	
	/// <summary>
	/// Disposes the stream it is given, so the caller must not use it afterwards.
	/// </summary>
	public static T ProtoBuf_Deserialize<T>(TypeModel Serializer, MemoryStream m)
	{
		T res = (T)Serializer.Deserialize(m, null, typeof(T));
        Log.D(ELogTag.NetSys, "接收Socket Deserialize：" + JsonConvert.SerializeObject(res));
		m.Dispose();
		return res;
	}

	public static SocketBase Instance
    {
        get
        {
            // Created lazily on first access, with no connection until Connect is called.
            if (_instance == null)
            {
                _instance = new SocketBase();

            }
            return _instance;
        }
    }


    private string _currIP;


    private int _currPort;


    private bool _isConnected;
    public bool IsConnceted
    {
        get
        {
            return _isConnected;
        }
    }
    private Socket clientSocket;


    private Thread receiveThread;

    private Socket tempSocket;

    /// <summary>
    /// Holds bytes across reads so that a packet split over several Receive calls is reassembled.
    /// </summary>
    private DataBuffer _databuffer = new DataBuffer(1024);

    /// <summary>
    /// Each Receive reads at most 4096 bytes into this reusable buffer.
    /// </summary>
    private Byte[] _tmpReceiveBuff = new byte[4096];

    private sSocketData _socketData = new sSocketData();



    /// <summary>

    /// 关闭

    /// </summary>

    private void _close()
    {
        // Does nothing unless connected.
        if (!_isConnected)
            return;

        // Cleared first so the receive loop's condition fails once Receive is unblocked.
        _isConnected = false;

        if (receiveThread != null)
        {
            // Closing the socket makes the blocking Receive on the receive thread throw, which
            // lets Join return instead of waiting for data.
            clientSocket.Close();
            receiveThread.Join();
            receiveThread = null;
        }

        if (clientSocket != null && clientSocket.Connected)
        {
            clientSocket.Close();
            clientSocket = null;
        }
    }

    //重新连接
    private void _reConnect()
    {
        Log.D(ELogTag.UnityLog,"重新连接 ");
        UnityEngine.Debug.Log("重新连接!");
        // Closes, then connects again to the endpoint saved by the last Connect.
        _close();
        _onConnet();

    }

    public void ReConnect()
    {
        _reConnect();
    }

    private void _onConnet()
    {
        try
        {
            Log.D(ELogTag.UnityLog, "正在连接 "+this._currIP + ":" + this._currPort);

            System.String newIP = string.Empty;
            AddressFamily newWork = AddressFamily.InterNetwork;
            // getIPType supplies the address and address family to use for the stored IP and port;
            // an IPv6 result selects an IPv6 socket.
            IosManager.getIPType(_currIP, _currPort.ToString(), out newIP, out newWork);
            if (newWork == AddressFamily.InterNetworkV6)
            {
                this.tempSocket = new Socket(AddressFamily.InterNetworkV6, SocketType.Stream, ProtocolType.Tcp);
                Log.D(ELogTag.NetSys, "Connect InterNetworkV6   ip:" + this._currIP);
            }
            else
            {
                this.tempSocket = new Socket(AddressFamily.InterNetwork, SocketType.Stream, ProtocolType.Tcp);
                Log.D(ELogTag.NetSys, "Connect InterNetwork   ip" + this._currIP);
            }

            System.Net.IPAddress _ip = IPAddress.Parse(newIP);

            // Completion runs _onConnect_Sucess with the new socket as state; exceptions raised
            // while starting the connect are caught, and no event is queued then.
            IAsyncResult ar = this.tempSocket.BeginConnect(_ip, this._currPort, new AsyncCallback(this._onConnect_Sucess), tempSocket);
        }
        catch (Exception e)
        {

        }
    }



    private void _onConnect_Sucess(IAsyncResult iar)
    {

        try
        {
            // A second completion is ignored while a connected socket is already in place.
            if (clientSocket != null && clientSocket.Connected)
                return;

            Socket client = (Socket)iar.AsyncState;

            // EndConnect throws on a failed connect, sending control to the catch below.
            client.EndConnect(iar);

            clientSocket = client;

            UnityEngine.Debug.Log("连接成功,开启接收线程！");

            // Set before the receive thread starts, since its loop runs only while this flag is
            // true.
            _isConnected = true;



            // 开启监听线程

            receiveThread = new Thread(_onReceiveSocket);

            receiveThread.IsBackground = true;

            receiveThread.Start();



            //因为socket 是另外一个线程建立成功，所以暂时放在这里发送通知



            _isConnected = true;

            Log.D(ELogTag.UnityLog, "连接成功");



            sEvent_NetEventData _data = new sEvent_NetEventData();

            _data._eventType = eNetEvent.CONNECTED;

            _data._eventData = 0;

            lock (NetworkAdaptor._netMessageDataQueue)
            {
                Log.D(ELogTag.UnityLog, _data._eventType.ToString());
                // Earlier pending events are discarded, so CONNECTED is the first event of the new
                // connection.
                NetworkAdaptor._netMessageDataQueue.Clear();
                NetworkAdaptor._netMessageDataQueue.Enqueue(_data);
            }

        }

        catch (Exception _result)
        {
            UnityEngine.Debug.Log(_result.ToString());
            Close();
        }
    }


    //发送消息

    private void _onSendMsg(IAsyncResult asyncSend)
    {
        try
        {
            Socket client = (Socket)asyncSend.AsyncState;
            // Completes the asynchronous send; a failure is only logged.
            int bytesRead = client.EndSend(asyncSend);
        }
        catch (System.Exception e)
        {
            UnityEngine.Debug.Log("_onSendMsg22222");
            Log.D(ELogTag.UnityLog, "send msg exception:" + e.StackTrace);
        }
    }
    //接收消息

    private void _onReceiveSocket()
    {
        while (_isConnected)
        {
            if (!clientSocket.Connected)
            {
                UnityEngine.Debug.Log("break********************");
                _isConnected = false;
                break;
            }

            try
            {
                // Blocks this background thread until data arrives or the socket is closed.
                int _len = clientSocket.Receive(_tmpReceiveBuff);

                // A zero-length read means the remote side closed the connection.
                if (_len == 0)
                {
                    // Thrown on purpose so a remote close takes the same cleanup path as a socket
                    // error.
                    throw new IOException("Connection closed by remote host");
                }



                if (_len > 0)
                {
                    _databuffer.AddBuffer(_tmpReceiveBuff, _len);

                    // Drains every complete packet now in the buffer; a trailing partial packet
                    // waits for the next read.
                    while (_databuffer.GetData(out _socketData))
                    {
                        sEvent_NetEventData _dispatcherParam = new sEvent_NetEventData();
                        _dispatcherParam._eventType = eNetEvent.CONNECT_RECEIVE;
                        _dispatcherParam._eventDataBuf = _socketData._data;

                        string str = ByteConverter.ByteToHex(_dispatcherParam._eventDataBuf, _dispatcherParam._eventDataBuf.Length);
                        Log.D(ELogTag.NetSys, "接收Socket：" + str);

                        lock (NetworkAdaptor._netMessageDataQueue)
                        {
                            NetworkAdaptor._netMessageDataQueue.Enqueue(_dispatcherParam);
                        }
                    }
                }
            }
            catch (System.Exception e)
            {
                // Any error or remote close ends the loop after disconnecting and closing the
                // socket; failures during that cleanup are only logged.
                _isConnected = false;
                if (clientSocket != null)
                {
                    try
                    {
                        if (clientSocket.Connected)
                        {
                            clientSocket.Disconnect(true);
                        }
                        clientSocket.Close();
                        clientSocket = null;
                    }
                    catch (System.Exception _ex) { UnityEngine.Debug.Log(_ex); }
                }
                break;
            }
        }
    }

    //发送协议
    public void Send(byte[] _data, int len)
    {
        _send(_data, len);
    }
    public void Connect(string _currIP, int _currPort)
    {
        // A call while connected is ignored and keeps the current endpoint.
        if (IsConnceted)
        {
            return;
        }
        this._currIP = _currIP;
        this._currPort = _currPort;
        _onConnet();
    }


    private void _send(byte[] _data, int len)
    {

        // Data is dropped with a log message when there is no connected socket.
        if (clientSocket == null || !clientSocket.Connected)
        {
            UnityEngine.Debug.Log("发送失败，socket未连接");
            return;
        }

        // Sends the first len bytes of _data; completion is handled in _onSendMsg.
        clientSocket.BeginSend(_data, 0, len, SocketFlags.None, new AsyncCallback(_onSendMsg), clientSocket);
    }



    //关闭

    public void Close()
    {
        _close();
    }

    public SocketBase()
    {
    }
}
