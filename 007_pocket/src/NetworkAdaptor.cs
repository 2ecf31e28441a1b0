/*
 * Bridges a socket connection to the game's hall logic. NetworkAdaptor forwards outgoing bytes to
 * SocketBase and incoming packets to a static LotusProtocolProxy. handleNetworkEvent drains events
 * from a shared static queue and passes each one to the per-event delegates that
 * InitNetworkListener registers. Those handlers forward to static delegates, which
 * NetworkAdaptorCallBack.init installs, so Init must run before any connection event can reach
 * game code. NetworkAdaptorCallBack handles connect, disconnect and failure for connection id 0 by
 * updating NetworkManager and GameInfo flags, showing dialogs and, on connect, sending a hall
 * login request that a timer repeats.
 */
using UnityEngine;
using blackjack.se.orange.com;

using System.Collections.Generic;
using pocket.orange.com;

public class NetworkAdaptor
{
		/// <summary>
		/// Static, so every NetworkAdaptor instance shares one proxy, and Init or UnInit on any
		/// instance affects all of them.
		/// </summary>
		private static LotusProtocolProxy lotusProxy = new LotusProtocolProxy ();
		public NetworkAdaptorCallBack hallCallback;
		public static void ReConnectLotusSvr ()
		{
				SocketBase.Instance.ReConnect ();
		}

		public static void DisconnectLotus ()
		{
				SocketBase.Instance.Close ();
		}

		public NetworkAdaptor ()
		{
				hallCallback = new NetworkAdaptorCallBack ();
		}

		~NetworkAdaptor ()
		{	
				this.hallCallback = null;
		}

		/// <summary>
		/// The callback delegates are installed before the proxy is initialised, so they stay in
		/// place even when this returns false; false comes only from a failed proxy Init.
		/// </summary>
		public bool Init ()
		{
				hallCallback.init ();

				if (!lotusProxy.Init ()) {
						Debug.Log ("Initialize lotusProxy fail!!");
						return false;
				}

				return true;
		}

		/// <summary>
		/// Always returns true; it does not report whether Connect succeeded.
		/// </summary>
		public bool startConnect ()
		{
				Debug.Log ("Connect " + GameConfig.GameHallAddr + ":" + GameConfig.GameHallPort);
				//连接大厅stream server
				SocketBase.Instance.Connect (GameConfig.GameHallAddr, GameConfig.GameHallPort);
				Log.D (ELogTag.Login, "SetConnect GameHallAddr is: {0}", new object[]{GameConfig.GameHallAddr});
				return true;
		}

		public void UnInit ()
		{
				// The proxy is released before the socket is closed.
				lotusProxy.UnInit ();
				SocketBase.Instance.Close ();
		}

		public static bool OnRecvPackage (byte[] data, int length)
		{
				bool ret = lotusProxy.OnRecvPackage (data, length);
				return ret;
		}

		public static bool IsRoomUnLocked (int secneId)
		{
				return ClientPkgSync.Instance ().IsInRoomInfo (secneId);
		}

		//lotus IM长连接协议
		public static int SendLotusMessag (byte[] buffer, int lenght, uint flag, bool carryOptionalField)
		{
				// flag and carryOptionalField are not used here; the whole length is handed to
				// Send, and the return value is always 1 whatever the send outcome.
				SocketBase.Instance.Send (buffer, lenght);
				return 1;
		}

		/// <summary>
		/// Public and static, so it is shared across instances; handleNetworkEvent locks on this
		/// queue object only around each Dequeue.
		/// </summary>
		public static Queue<sEvent_NetEventData> _netMessageDataQueue = new Queue<sEvent_NetEventData> ();
		/// <summary>
		/// Holds one multicast delegate per event type for this instance only.
		/// </summary>
		private Dictionary<eNetEvent, Callback_NetEvent_Handle> _netMessage_EventList = new Dictionary<eNetEvent, Callback_NetEvent_Handle> ();

		public void addObsever (eNetEvent eventType, Callback_NetEvent_Handle _callback)
		{	
				// Delegates combine, so adding the same callback twice makes it fire twice for
				// each event.
				if (_netMessage_EventList.ContainsKey (eventType))
						_netMessage_EventList [eventType] += _callback;
				else
						_netMessage_EventList.Add (eventType, _callback);
		}

		public void removeObserver (eNetEvent eventType, Callback_NetEvent_Handle _callback)
		{
				if (_netMessage_EventList.ContainsKey (eventType)) {
						_netMessage_EventList [eventType] -= _callback;
						// Removing the last handler leaves a null delegate, and the entry is
						// dropped so that handleNetworkEvent's ContainsKey check never invokes
						// null.
						if (_netMessage_EventList [eventType] == null)
								_netMessage_EventList.Remove (eventType);
				}	
		}

		/// <summary>
		/// Calling this twice without UnInitNetworkListener registers each handler twice;
		/// RecvMessageCallback is the only instance method among them.
		/// </summary>
		public void InitNetworkListener ()
		{
				addObsever (eNetEvent.CONNECTED, ConnectedCallback);
				addObsever (eNetEvent.CONNECT_DIS, DisConnectedCallback);
				addObsever (eNetEvent.CONNECT_FAILD, ConnectFailedCallback);
				addObsever (eNetEvent.CONNECT_RECEIVE, RecvMessageCallback);
		}

		public void UnInitNetworkListener ()
		{
				removeObserver (eNetEvent.CONNECTED, ConnectedCallback);
				removeObserver (eNetEvent.CONNECT_DIS, DisConnectedCallback);
				removeObserver (eNetEvent.CONNECT_FAILD, ConnectFailedCallback);
				removeObserver (eNetEvent.CONNECT_RECEIVE, RecvMessageCallback);
		}

		public void handleNetworkEvent ()
		{
				// Dispatches events in dequeue order until the queue is empty; an event whose type
				// has no registered handler is dequeued and discarded.
				while (_netMessageDataQueue.Count > 0) {
						sEvent_NetEventData data;
						lock (_netMessageDataQueue) {
								data = _netMessageDataQueue.Dequeue ();
						}
						if (_netMessage_EventList.ContainsKey (data._eventType)) {
								// The handler runs outside the lock, so it can take time without
								// blocking other code that locks the queue.
								_netMessage_EventList [data._eventType] (data);
						}	
				}	
		}

		public void RecvMessageCallback (sEvent_NetEventData netMessageData)
		{

				// Null or empty buffers are skipped; otherwise the full array length is passed as
				// the message length.
				if (onRecvMessageDelegate != null && netMessageData._eventDataBuf != null && netMessageData._eventDataBuf.Length > 0) {
						onRecvMessageDelegate (netMessageData._eventDataBuf, netMessageData._eventDataBuf.Length);
				}
		}

		/// <summary>
		/// These static delegates each hold a single handler, and every setter replaces the
		/// previous one instead of adding to it.
		/// </summary>
		private static OnRecvMessageDelegate onRecvMessageDelegate;

		public static void DisConnectedCallback (sEvent_NetEventData netMessageData)
		{
				if (onDisConnectedDelegate != null) {
						onDisConnectedDelegate (netMessageData._eventData);
				}
		}

		public static void ConnectFailedCallback (sEvent_NetEventData netMessageData)
		{
				if (onConnectFailedDelegate != null) {
						onConnectFailedDelegate (netMessageData._eventData);
				}
		}

		public static void ConnectedCallback (sEvent_NetEventData netMessageData)
		{
				if (onConnected != null) {
						onConnected (netMessageData._eventData);
				}
		}

		private static OnDisConnectedDelegate onDisConnectedDelegate;

		//accept msg interface
		//call back by buttom coder
		public static void SetMessageHandle (OnRecvMessageDelegate fn)
		{
				onRecvMessageDelegate = fn;
		}

		public static void SetDisConnectedCallback (OnDisConnectedDelegate fn)
		{
				onDisConnectedDelegate = fn;		
		}

		private static OnConnectFailedDelegate onConnectFailedDelegate;

		public static void SetConnectFailedCallback (OnConnectFailedDelegate fn)
		{
				onConnectFailedDelegate = fn;		
		}

		private static OnConnectedDelegate onConnected;

		public static void SetConnectedCallback (OnConnectedDelegate fn)
		{
				onConnected = fn;
		}

		public LotusProtocolProxy GetLotusProtocolProxy ()
		{
				return lotusProxy;
		}
}

public class NetworkAdaptorCallBack
{
		public static HeartbeatSignal heartbeatSignal = new HeartbeatSignal ();

		public NetworkAdaptorCallBack ()
		{
			 
		}

		private OnDisConnectedDelegate onDisConnectedDelegate;
		private OnConnectFailedDelegate onConnectFailedDelegate;
		private OnConnectedDelegate onConnected;

		/// <summary>
		/// Keeps the delegates in fields and registers them as NetworkAdaptor's static handlers;
		/// whichever instance calls init last wins.
		/// </summary>
		public void init ()
		{
				onDisConnectedDelegate = OnDisConnected;
				NetworkAdaptor.SetDisConnectedCallback (onDisConnectedDelegate);	

				onConnectFailedDelegate = OnConnectFailed;
				NetworkAdaptor.SetConnectFailedCallback (onConnectFailedDelegate);

				onConnected = OnConnected;
				NetworkAdaptor.SetConnectedCallback (onConnected);
		}

		//for lotus proto client -> server  
		public static int SendLotusMsg (byte[] buffer, int lenght, uint flag, bool carryOptionalField)
		{
				return NetworkAdaptor.SendLotusMessag (buffer, lenght, flag, carryOptionalField);
		}

		public static void SetRecvMessageCallback (OnRecvMessageDelegate fn)
		{
				NetworkAdaptor.SetMessageHandle (fn);
		}

		public static void OnDisConnected (int connectId)
		{
				// The disconnected flag is set first, so it holds even when a forced logout
				// returns early and skips all reconnect UI.
				NetworkManager.Instance ().IsConnected = false;
				if (GameInfo.Instance ().IsForceLogout) {
						Log.D (ELogTag.TSDK, "Force Logout, Do Not Need ReConnect", new object[0]);
						return;
				}
				// Only connection id 0 goes further; for example, id 1 is only logged.
				Log.D (ELogTag.TSDK, "OnDisConnected.....connectId:" + connectId);
                //connectId (0 lotus) (1:ws)
                if (connectId ==  0) {
                    NetworkWeakManager.Instance().Destroy();
                    ProtocolChannelManager.Instance().OnCannelDisConnected(ChannelEnum.CHANNEL_LOTUS);
						ProtocolChannelManager.Instance ().ResetToDisconnect ();
						Log.D (ELogTag.TSDK, "lotus disconnected! ");

						// CanShowReconnTip is cleared inside the tip callback and set again in
						// OnConnected, which limits the tip to one per connection.
						if (NetworkManager.Instance ().CanShowReconnTip) {
								Log.D (ELogTag.TSDK, "DoReConnectLotusSvr");
								// When the tip callback runs, it closes the tip, resets the
								// channel and the socket, then shows a dialog; confirming it
								// starts repeated reconnects in HomeScene, or loads HomeScene from
								// any other scene.
								MessageManager.GetInstance ().ReConnectTip (delegate {
										MessageManager.GetInstance ().CloseReConnectTip ();
										NetworkManager.Instance ().CanShowReconnTip = false;
										//由于网络断开时没有通道在忙，所以提前让大厅协议通道重置一下空闲
										ProtocolChannelManager.Instance ().OnCannelDisConnected (ChannelEnum.CHANNEL_LOTUS);
										ProtocolChannelManager.Instance ().ResetToDisconnect ();
										NetworkManager.Instance ().IsConnected = false;
										NetworkAdaptor.DisconnectLotus ();
										MessageManager.GetInstance ().Dialog (LauguageMgr.GetInstance ().ShowText ("00103_NetBad"), delegate {
												if (Application.loadedLevelName == "HomeScene") {
														NetworkManager.Instance ().StartReconnectSomeTimes ();
												} else {
														SceneManager.GetInstance ().LoadLevel ("HomeScene");
												}
										}, null, DialogMessage.CloseBtnCB.CallBack1, true);
								}, 15, LauguageMgr.GetInstance ().ShowText ("00122_NetLink"), false);
						}
				}
		}

		/// <summary>
		/// The socket is closed before ReConnect is called, and the disconnected flag is set first.
		/// </summary>
		public static void DoReConnectLotusSvr (object param = null)
		{
				Log.D (ELogTag.UnityLog, "DoReConnectLotusSvr");
				NetworkManager.Instance ().IsConnected = false;
				NetworkAdaptor.DisconnectLotus ();
				NetworkAdaptor.ReConnectLotusSvr ();
		}

		public static void OnConnectFailed (int connectId)
		{
				Log.D (ELogTag.TSDK, "OnConnectFailed.....connectId:" + connectId + " 网络断开，重试到超时也无法连接上");
				//connectId (0 lotus) (1:ws)
				if (connectId == 0) {
						// Retry counting: with a maximum of 3, the failures that see counts 0, 1
						// and 2 raise the count to 3, and the next failure shows a dialog in
						// HomeScene or BlackJackScene and returns without incrementing. In any
						// other scene the count keeps growing.
						if (GameInfo.Instance ().CurTryConnCount >= GameInfo.Instance ().MAX_TRY_CONNECT_COUNT) {
								if (Application.loadedLevelName == "HomeScene") {
										NetworkManager.Instance ().NeedConnectDialog ();
										return;
								} else if (Application.loadedLevelName == "BlackJackScene") {
										Log.D (ELogTag.TSDK, "OnConnectFailed {0} {1}", new object[]{Application.loadedLevelName, Time.time});
										MessageManager.GetInstance ().Dialog (LauguageMgr.GetInstance ().ShowText ("00103_NetBad"), delegate {
												SceneManager.GetInstance ().LoadLevel ("HomeScene");
										}, null, DialogMessage.CloseBtnCB.CallBack1, true);
										return;
								}
						}
						GameInfo.Instance ().CurTryConnCount++;
				}
		}

		public static void disconnectStatistics ()
		{
				// Builds a nested request: game_param carries the reconnect event fields, while
				// sesskey and method sit at the top level. It is posted to ReqInterfaceUrl with no
				// response callback.
				var gameParam = new Dictionary<string, object> ();
				gameParam.Add ("event_id", 1102);
				gameParam.Add ("param", "net_reconnect");
				gameParam.Add ("param_value", 1);

				var commonParam = new Dictionary<string, object> ();
				commonParam.Add ("game_param", gameParam);
				commonParam.Add ("sesskey", GameInfo.Instance ().SessKey);
				commonParam.Add ("method", "GameServer.frontStatistics");

				// Logs only whether the session key is present, not its value.
				Log.D (ELogTag.UnityLog, "GameInfo.Instance().SessKey set: " + !string.IsNullOrEmpty (GameInfo.Instance ().SessKey), new object[0]);
				string url = GameInfo.Instance ().ReqInterfaceUrl;
				Log.D (ELogTag.UnityLog, "TreasureBox.get url " + url, new object[0]);
				HttpHelper.RequestSend (url, commonParam, null);
		}

		public static void OnConnected (int connectId)
		{
				// Both flags are set for any connection id; the remaining steps run only for id 0.
				NetworkManager.Instance ().IsConnected = true;
				NetworkManager.Instance ().CanShowReconnTip = true;
                //connectId (0 lotus) (1:ws)  
                Log.D(ELogTag.PvePvp, "OnConnected.....connectId:" + connectId);
				if (connectId == 0) {
						MessageManager.GetInstance ().CloseReConnectTip ();
						NetworkManager.Instance ().StopReconnectSomeTimes ();
						// Resetting the count gives OnConnectFailed a full set of retries after
						// the next drop.
						GameInfo.Instance ().CurTryConnCount = 0;
						MessageManager.GetInstance ().UnLoading ();

						ProtocolChannelManager.Instance ().OnChannelConnected (ChannelEnum.CHANNEL_LOTUS);
						// The statistics request is sent only when GameInfo marks this connection
						// as a reconnect.
						if (GameInfo.Instance ().IsReconnect) {
								disconnectStatistics (); //断线重连统计
						}

						if (!GameInfo.Instance ().IsForceLogout) {
                        // Skipped on forced logout, so no heartbeat or login request follows a
                        // forced logout.
                        NetworkWeakManager.Instance().Init();
                        NetworkWeakManager.Instance().RegisterUserHeartBeat();
                        GameSvrLogic.Instance().PlayerLoginHallRequest(GameInfo.Instance().Uin);

								// The login request is sent immediately, then the named timer is
								// unregistered and registered again with 3000 and 0, and its
								// callback sends the same request.
								GameTimer.GetInstance ().UnRegister ("PlayerReqLoginHall");
								GameTimer.GetInstance ().Register ("PlayerReqLoginHall", 3000, 0, delegate(int count,float millisecond) {
										GameSvrLogic.Instance ().PlayerLoginHallRequest (GameInfo.Instance ().Uin);
								});
						}
				}
		}
}
