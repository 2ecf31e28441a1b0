/*
 * Holds global static configuration: server base addresses chosen by CurUrlMode, version strings
 * read from Version, share and version-check data filled in at runtime, and local download paths.
 * Each address property builds its endpoint from the current mode's base URL plus a demo query
 * flag. CompareVersionStr supplies the ordering behind the iOS check.
 */
using UnityEngine;
using System;

public class GameConfig {

	///
	/// 服务器地点
	///

	//game_sid
	public static string GameSid = "2004";
	public static long BankruptcyMoney = 2000L;
	public static string PocketSvrResVersion = string.Empty;

	public static string PocketSvrApkVersion = string.Empty;

	public static int PokcetTimeGap4FreqencyLoginFailEx = 40;

	public static string appStoneUrl = string.Empty;

	public static uint apkForce = 1;

	public static uint ifsForce = 1;

	public static uint MaxRemindSize = 512*1000;

	private static string _LocalResVersion = string.Empty;

	public static string iosCheckVersion = string.Empty;
	
	public static string iosCheckGameHallAddr = string.Empty;

	public static bool WiFiRemind = true;

	public static uint HallRelaRankID = 1;



	public enum UrlMode
	{
		Demo = 0,
		Online = 1,
		Online_Debug = 2
	}
	
	/// <summary>
	/// Every address property below reads this, so changing it at runtime switches the login,
	/// version-check and feedback addresses together.
	/// </summary>
	public static UrlMode CurUrlMode = UrlMode.Online;
	
	public static LanguageType LanType = LanguageType.EN;
	
	public enum LanguageType
	{
		CN = 0,
		EN = 1
	}
	//下载地址
	public static string JUMP_URL_DOWNLOAD = "https://play.google.com/store/apps/details?id=com.example.cardgame";
	public static string JUMP_URL_LIKEUS = "https://play.google.com/store/apps/details?id=com.example.cardgame";
	public static string JUMP_URL_FACEBOOK = "https://www.facebook.com/examplecardgame/";

	public class ShareSetting
	{
		public string DailyShareImg;		//大厅奖励分享图片;
		public string DailyShareLink;		//大厅奖励分享链接;

		public string BlackJackShareImg;	//21点对局奖励分享图片;
		public string BlackJackShareLink;	//21点对局奖励分享链接; 

		public string FiveWinShareImg;		//五龙对炸对局分享图片;
		public string FiveWinShareLink;		//五龙对炸对局分享链接;
	}
	
	public static  ShareSetting ShareSettingObj;
	
	public class CheckVersionInfo
	{

		public long Code;

		public  class VersionInfo 
		{	
			public string Version;
			public string Isforce;
			public string Content;  
			public string DownloadUrl;

		}
		public VersionInfo Data;
	}
	
	public static CheckVersionInfo CheckVersionResult;

	public static string URL_ONLIE = "http://hall.example/";
	public const string URL_ONLIE_DEBUG = "http://hall.example/";
	public const string URL_DEMO = "http://192.168.15.196/";
	public static string GameHallAddr;
	public static int GameHallPort;

	public static uint PocketStopSvrEndTime = 0;

	public static int PokcetTimeGap4FreqencyLoginFail = 0;

	public static ELogLevel LogLvl;

	/// <summary>
	/// True when the build's version name equals iosCheckVersion exactly. While iosCheckVersion is
	/// empty and the version name is not, the comparison returns -1, so this is false.
	/// </summary>
	public static bool IsIOSCheckVersion {

		get{ return CompareVersionStr (NumberVersion, GameConfig.iosCheckVersion)==0; }

	}

	public static string NumberVersion{
		get{ return Version.VersionName;}
	}

	public static string IFSVersion{
		get{ return Version.IFSResVersion;}
	}

	//打包编译版本时日期
	public static string BuildDate {
		get { return Version.Date; }
	}

	public static string SVNVersion {
		get { return Version.SVN; }
	}

	/// <summary>
	/// Returns the stored value once it is set to something non-empty. Until then, or after it is
	/// set back to empty, it falls back to the packaged IFS resource version.
	/// </summary>
	public static string LocalResVersion {
		get{ if(_LocalResVersion != string.Empty){return _LocalResVersion; }return GameConfig.IFSVersion;}
		set{ _LocalResVersion = value;}
	}

	//源目录
	public static string CDNAddr = "http://cdn.example/happy28/Internet/";

	public static string LoginAddr{
		get{ 
			switch(CurUrlMode){
				// UrlExtra0 opens the query string with '?', so each endpoint carries exactly one
				// demo flag; UrlExtra is the '&' form for a URL that already has a query.
				case UrlMode.Demo:return URL_DEMO + "/game/hall/index.php"+UrlExtra0;
				case UrlMode.Online:return URL_ONLIE + "/game/hall/index.php"+UrlExtra0;
				case UrlMode.Online_Debug:return URL_ONLIE_DEBUG + "/game/hall/index.php"+UrlExtra0; 
			}
			// Reached only for a UrlMode value outside the three named members, such as a cast
			// integer.
			return URL_ONLIE + "/game/hall/index.php"+UrlExtra0; 
		}
	}

	public static string UrlExtra0{
		get{ 
			switch(CurUrlMode){
				case UrlMode.Demo:return "?demo=1" ;
				case UrlMode.Online:return "?demo=0"; 
				case UrlMode.Online_Debug:return "?demo=0"; 
			}
			return  "?demo=0"; 
		}
	}
	public static string UrlExtra{
		get{ 
			switch(CurUrlMode){
				case UrlMode.Demo:return "&demo=1" ;
				case UrlMode.Online:return "&demo=0"; 
				case UrlMode.Online_Debug:return "&demo=0"; 
			}
			return "&demo=0"; 
		}
	}


	public static string CheckVersionAddr{
		get{ 
			switch(CurUrlMode){
				case UrlMode.Demo:return URL_DEMO + "/game/hall/checkVersion.php"+UrlExtra0;
				case UrlMode.Online:return URL_ONLIE + "/game/hall/checkVersion.php"+UrlExtra0;
				case UrlMode.Online_Debug:return URL_ONLIE_DEBUG + "/game/hall/checkVersion.php"+ UrlExtra0; 
			}
			return URL_ONLIE + "/game/hall/checkVersion.php" + UrlExtra0; 
		}
	}
	public static string FeedbackAddr{
		get{ 
			switch(CurUrlMode){
				case UrlMode.Demo:return URL_DEMO + "/game/hall/feedback.php"+UrlExtra0;
				case UrlMode.Online:return URL_ONLIE + "/game/hall/feedback.php"+UrlExtra0;
				case UrlMode.Online_Debug:return URL_ONLIE_DEBUG + "/game/hall/feedback.php"+UrlExtra0; 
			}
			return URL_ONLIE + "/game/hall/feedback.php"+UrlExtra0; 
		}
	}

	//软件包内资源所在路径 这里边的资源不会被删除
	public static string streamingAssetesPath{
		get{
			var plugin = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
			if( plugin==null ) return null;

				var jo = plugin.GetStatic<AndroidJavaObject>( "currentActivity" );
				if( jo==null ) return null;				
				var pluginClass = new AndroidJavaObject( "cu_iipsmobile.CuIIPSMobile" );
				if( pluginClass==null ) return null;

				var abspath = pluginClass.Call<string>("GetApkAbsPath",jo);
				if( abspath == "error" ) return null;
				
				return "apk://" + abspath+"?assets/";
		}
	}

	//安装文件保存的路径
	public static string fileSavePath{
		get{ 
			// Download and extraction share this one folder under persistentDataPath, and
			// GameFileUtil keeps its key file there too.
			return Application.persistentDataPath + "/DownLoadAssets/";
		}
	}

	//解压后的文件路径
	public static string extractPath{
		get{ return Application.persistentDataPath + "/DownLoadAssets/";}
	}

	public static int CompareVersionStr(string str1,string str2){
		if(str1.CompareTo(str2) == 0){
			return 0;
		}
		   //二者长度至少为7
		if(str1.Length>=7 && str2.Length>=7){
			string[] verStr1 = str1.Split(new char[]{'.'});//字符串分割
			string[] verStr2 = str2.Split(new char[]{'.'});
			
			for (int i = 0; i < verStr1.Length; i++) {
				 if(verStr2.Length>i){
					if (int.Parse(verStr1[i]) > int.Parse(verStr2[i])) {//此时已不为0
						return 1;
					}else if (int.Parse(verStr1[i]) < int.Parse(verStr2[i])) {//此时已不为0
						return -1;
					}
				}
			}
		}
		
		return -1;
	}

}
