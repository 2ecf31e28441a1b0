using System;
using UnityEngine;
using System.Diagnostics;
using strange.extensions.context.impl;

namespace pocket.orange.com
{
	public class Pocket3DProjectRoot : ContextView
	{
		GameObject globalProxy;
		
		//Ticket项目中重新添加的代码beg

		GameObject _roundQuest = null;
		//Ticket项目中重新添加的代码end

		// 是否初始化了ApolloSDK
		private bool apolloInited = false;
		private DateTime fTickOffTime = DateTime.Now;
		
		#region buglytest
		// 注意：替换成在Bugly网站上自己注册的App ID
		private const string BuglyAppIDForiOS = "BUGLY_APP_ID_PLACEHOLDER";
		private const string BuglyAppIDForAndroid = "BUGLY_APP_ID_PLACEHOLDER";
		void InitBuglySDK()
		{
			BuglyAgent.ConfigDebugMode(true);
			BuglyAgent.InitWithAppId(BuglyAppIDForAndroid);
			BuglyAgent.EnableExceptionHandler();
			BuglyAgent.PrintLog(LogSeverity.Log_Debug, "Init the bugly sdk");
		}
		#endregion

		void Awake()
		{
			context=new Pocket3DContext(this);

			// 限定帧数
			Application.targetFrameRate = 30;

			globalProxy = new GameObject();
			globalProxy.name = "SignalProxyUI";
			globalProxy.AddComponent<SignalProxyUI>();
			globalProxy.transform.parent = transform;
			UICamera camera = GameObject.Find("GlobalObject/UI Root(2D)/Camera").GetComponent<UICamera>();
			if (camera != null) {
				camera.allowMultiTouch = false;
			}
			#if !UNITY_EDITOR
#if UNITY_ANDROID
			AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
			jo.Call("EnableInput",true);
#endif
#endif
		}

		void Start()
		{
			BuglyAgent.PrintLog(LogSeverity.Log_Debug,  "Demo Start()");

			// 初始化Bugly上报SDK
			InitBuglySDK();

			BuglyAgent.PrintLog(LogSeverity.Log_Info, "Init bugly sdk done");
			BuglyAgent.SetScene(3450);
			
            BuglyAgent.PrintLog(LogSeverity.Log_Debug, "InitJiuYouSKD Start");
			JiuYouPaySDK.Init();
            BuglyAgent.PrintLog(LogSeverity.Log_Debug, "InitJiuYouSKD done");
			
			#region 日志管理器
			Log.GetInstance().RegisterCallback();
			#endregion

			#region 资源预加载管理器
			PreLoadManager.GetInstance().Initialize();
			#endregion

			#region 资源管理器
			SceneManager.GetInstance().DestroyDelayObjects();
			#endregion
			
			UnityEngine.Debug.Log(Time.time);
			
			UnityEngine.SceneManagement.SceneManager.LoadScene("LoginScene");
		}

		void Update()
		{
		    GameInfo.Instance().Fps.UpdateTick();

            if (Input.GetKeyUp(KeyCode.Menu) || Input.GetKeyUp(KeyCode.Escape))
            {
                MessageManager.GetInstance().DialogExitGame(LauguageMgr.GetInstance().ShowText("00118_LogoutGame"), () => { Application.Quit(); }, () => { }, DialogMessage.CloseBtnCB.None);
            }

            if (NetworkManager.Instance().IsNetwokAdapatorInited)
            {
                NetworkManager.Instance().handleNetworkEvent();
            }
		}


		void OnApplicationPause(bool pauseState)
		{
			Log.D(ELogTag.NetSys, "OnApplicationPause " + pauseState);
			if(pauseState)  //move to background
			{
				GameInfo.Instance().ApplicationPauseFlag = 0;
				
				fTickOffTime = DateTime.Now;
			    Log.D(ELogTag.Test, "OnApplicationPause false fTickOffTime:{0}", fTickOffTime);
            }
			else  //enter into foreground
			{
				GameInfo.Instance().ApplicationPauseFlag = 1;

                DateTime fNewTime = DateTime.Now;

				TimeSpan ts = fNewTime.Subtract(fTickOffTime);
                
				float fWaitTime = (float)ts.TotalSeconds;

				Log.D(ELogTag.Test, "OnApplicationPause false fNewTime:{0} fWaitTime:{1}", fNewTime, fWaitTime);
				
				if (apolloInited)
				{
					PlayerPerformanceReport.GetInstance().UploadDownSwitchTime(fWaitTime);
				}
				
                OnApplicationPauseReturn(fWaitTime);

				#region fb_analysetest
				FacebookManager.AppEvent();
				#endregion
			}
		}
		
		void OnApplicationPauseReturn(float fWaitTime)
		{
		    if (Application.loadedLevelName != "LoginScene"
		        && Application.loadedLevelName != "Startup"
		        && fWaitTime > 20f)
		    {
		        Log.D(ELogTag.NetSys, "大于20秒，gamesvr进行重新连接");
		        NetworkAdaptorCallBack.OnDisConnected(0);
		    }
		}

		void OnQuitGame()
		{
			try {
				Process.GetCurrentProcess().Kill();
			}
			catch(Exception e) {
				Application.Quit();
			}
		}

		protected override void OnDestroy()
		{
			if (_roundQuest){
				GameObject.Destroy(_roundQuest);
			}
			JiuYouPaySDK.Exit();

			base.OnDestroy ();

			//添加网络模块的释放代码
			NetworkManager.Instance().Unit();
			
			MenuController.GetInstance().Unit();
		}
	}
}
