// Stands in for the Facebook Unity SDK (Facebook.Unity): init, sign-in, Graph calls, app requests
// and feed share. No network: the player signs in at once with a fresh local token, Graph reads
// find no friends and no requests, deletes succeed, shares post. Results reach the callbacks as the
// SDK hands them over: a raw JSON text plus its parsed dictionary.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Facebook.Unity
{
	public delegate void InitDelegate();

	public delegate void HideUnityDelegate(bool isUnityShown);

	public delegate void FacebookDelegate<T>(T result) where T : IResult;

	public enum HttpMethod
	{
		GET,
		POST,
		DELETE,
	}

	public interface IResult
	{
		string Error { get; }
		IDictionary<string, object> ResultDictionary { get; }
		string RawResult { get; }
		bool Cancelled { get; }
	}

	public interface IGraphResult : IResult
	{
		Texture2D Texture { get; }
	}

	public interface ILoginResult : IResult
	{
	}

	public interface IAppRequestResult : IResult
	{
	}

	public interface IShareResult : IResult
	{
		string PostId { get; }
	}

	public class AccessToken
	{
		public static AccessToken CurrentAccessToken { get; internal set; }

		public string TokenString { get; private set; }

		internal AccessToken(string tokenString)
		{
			TokenString = tokenString;
		}
	}

	class Result : IGraphResult, ILoginResult, IAppRequestResult, IShareResult
	{
		public Result(Dictionary<string, object> dict)
		{
			RawResult = MiniJSON.Json.Serialize(dict);
			ResultDictionary = dict;
			Cancelled = dict.ContainsKey("cancelled");
			PostId = dict.ContainsKey("postId") ? (string)dict["postId"] : null;
		}

		public string Error { get; }
		public IDictionary<string, object> ResultDictionary { get; private set; }
		public string RawResult { get; private set; }
		public bool Cancelled { get; private set; }
		public Texture2D Texture { get; }
		public string PostId { get; private set; }
	}

	public static class FB
	{
		static int requestCount;

		public static string GraphApiVersion { get; set; }

		public static bool IsInitialized { get; private set; }

		public static bool IsLoggedIn
		{
			get { return AccessToken.CurrentAccessToken != null; }
		}

		public static void Init(InitDelegate onInitComplete = null, HideUnityDelegate onHideUnity = null, string authResponse = null)
		{
			IsInitialized = true;
			if (onInitComplete != null)
			{
				onInitComplete();
			}
		}

		public static void ActivateApp()
		{
		}

		public static void LogInWithReadPermissions(IEnumerable<string> permissions = null, FacebookDelegate<ILoginResult> callback = null)
		{
			// Signs in at once with a random token and calls back without a dialog, a cancel or an
			// error, whereas the SDK runs Facebook's login flow.
			AccessToken.CurrentAccessToken = new AccessToken(Guid.NewGuid().ToString("N"));
			Dictionary<string, object> dict = new Dictionary<string, object>();
			dict["access_token"] = AccessToken.CurrentAccessToken.TokenString;
			dict["granted_permissions"] = permissions == null ? new List<object>() : new List<object>(permissions);
			if (callback != null)
			{
				callback(new Result(dict));
			}
		}

		public static void LogOut()
		{
			AccessToken.CurrentAccessToken = null;
		}

		/// <summary>
		/// Sends nothing and ignores query and formData: DELETE always answers success and anything
		/// else an empty data list, where the SDK runs the Graph request.
		/// </summary>
		public static void API(string query, HttpMethod method, FacebookDelegate<IGraphResult> callback = null, IDictionary<string, string> formData = null)
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			if (method == HttpMethod.DELETE)
			{
				dict["success"] = true;
			}
			else
			{
				dict["data"] = new List<object>();
			}
			if (callback != null)
			{
				callback(new Result(dict));
			}
		}

		/// <summary>
		/// Shows no dialog, and with no recipients the result is cancelled, where the SDK lets the
		/// player pick friends; message, filters, data and title are ignored.
		/// </summary>
		public static void AppRequest(string message, IEnumerable<string> to = null, IEnumerable<object> filters = null, IEnumerable<string> excludeIds = null, int? maxRecipients = null, string data = "", string title = "", FacebookDelegate<IAppRequestResult> callback = null)
		{
			Dictionary<string, object> dict = new Dictionary<string, object>();
			List<string> ids = to == null ? new List<string>() : new List<string>(to);
			if (ids.Count == 0)
			{
				dict["cancelled"] = true;
			}
			else
			{
				dict["request"] = (++requestCount).ToString();
				dict["to"] = string.Join(",", ids);
			}
			if (callback != null)
			{
				callback(new Result(dict));
			}
		}

		public static void FeedShare(string toId = "", Uri link = null, string linkName = "", string linkCaption = "", string linkDescription = "", Uri picture = null, string mediaSource = "", FacebookDelegate<IShareResult> callback = null)
		{
			if (callback != null)
			{
				callback(new Result(new Dictionary<string, object>()));
			}
		}
	}
}
