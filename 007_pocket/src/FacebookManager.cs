/*
 * Wraps the Facebook Unity SDK calls the game uses and links their results to the game server.
 * Init, AppEvent and Login check the SDK's initialized or logged-in state first, so callers can
 * invoke them more than once. Graph API reads (name, pictures, friend lists, app requests) pass
 * parsed results to caller callbacks. SendInviteFriendRequest opens the SDK request dialog, sorts
 * the returned recipient ids into known old friends and new invitees, then chains two server
 * reward calls and reports the combined coins. Server calls share one shape: a game_param
 * dictionary, a method name and the session key, posted to GameInfo's request URL through
 * HttpHelper.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Facebook.Unity;

public class FacebookManager
{
    /// <summary>
    /// The Graph API version is set before any init, so later FB.API calls use it. The callback
    /// runs when SDK init completes, or at once if the SDK is already initialized. A null callback
    /// is ignored in both cases.
    /// </summary>
    public static void Init(Action initCallback)
    {
        FB.GraphApiVersion = "v2.9";
        if (!FB.IsInitialized)
        {        
            FB.Init(() => 
            {
                if (initCallback != null)
                {
                    initCallback();
                }
            });
        }
        else
        {
            if (initCallback != null)
            {
                initCallback();
            }
        }
    }

    /// <summary>
    /// Logs an app activation event. When the SDK is not initialized yet, activation is deferred to
    /// the init completion instead of being dropped.
    /// </summary>
    public static void AppEvent()
    {
        if (FB.IsInitialized)
        {
            FB.ActivateApp();
        }
        else
        {
            FB.Init(() =>
            {
                FB.ActivateApp();
            });
        }
    }

    /// <summary>
    /// Asks for public_profile and user_friends only when no user is logged in. The callback gets
    /// the SDK error string and the cancelled flag. An existing session reports (null, false), the
    /// same as a login with no error.
    /// </summary>
    public static void Login(Action<string, bool> loginCallback)
    {
        if (!FB.IsLoggedIn)
        {
            FB.LogInWithReadPermissions(new List<string>() { "public_profile", "user_friends" }, (ILoginResult result) =>
            {
                 Log.D(ELogTag.FaceBook, result.RawResult);

                 if (loginCallback != null)
                 {
                     loginCallback(result.Error, result.Cancelled);
                 }
            });
        }
        else
        {
            if (loginCallback != null)
            {
                loginCallback(null, false);
            }
        }
    }

    public static void LogOut()
    {
        if (FB.IsInitialized)
        {
            FB.LogOut();  
        }
    }

    /// <summary>
    /// Returns an empty string rather than null when there is no access token, so callers such as
    /// FeedBackManager.FeedBack can put it straight into request parameters.
    /// </summary>
    public static string GetCurToken()
    {
        return AccessToken.CurrentAccessToken == null ? string.Empty : AccessToken.CurrentAccessToken.TokenString;
    }

    /// <summary>
    /// Without a callback it returns before any Graph request is made. The query asks only for
    /// first_name, and the callback receives that field cast to string.
    /// </summary>
    public static void GetMyName(Action<string> nameCallback)
    {
        if (nameCallback == null)
        {
            return;
        }

        FB.API("me?fields=first_name", HttpMethod.GET, (IGraphResult result) =>
        {
            Log.D(ELogTag.FaceBook, result.RawResult);           
            IDictionary<string, object> dic = result.ResultDictionary;
            nameCallback((string)dic["first_name"]);
        });
    }

    public static void GetMyPicture(Action<Texture2D> pictureCallback)
    {
        GetUserPicture("me",pictureCallback);
    }

    /// <summary>
    /// id may be a user id or "me", as GetMyPicture passes. The picture is requested at 100x100,
    /// and the SDK's decoded result.Texture is handed to the callback as is.
    /// </summary>
    public static void GetUserPicture(string id, Action<Texture2D> pictureCallback)
    {
        if (pictureCallback == null)
        {
            return;
        }

        FB.API(id + "/picture?width=100&height=100", HttpMethod.GET, (IGraphResult result) =>
        {
            Log.D(ELogTag.FaceBook, result.RawResult);
            pictureCallback(result.Texture);
        });
    }

    /// <summary>
    /// A coroutine, so it must be run through StartCoroutine; yielding the WWW suspends until the
    /// download ends. On error only the log line is written and the callback is not invoked.
    /// </summary>
    public static IEnumerator GetUserPictureByUrl(string url, Action<Texture2D> pictureCallback)
    {
        if (pictureCallback == null)
        {
            yield break;
        }
        WWW www = new WWW(url);
        yield return www;
        if (www.error != null)
        {
            Log.E(ELogTag.FaceBook, www.error);
        }
        else
        {
            pictureCallback(www.texture);
        }
    }

    /// <summary>
    /// Both friend-list requests share DealGetFriendResult for parsing, so the callback gets raw
    /// per-friend dictionaries as the Graph API returned them.
    /// </summary>
    public static void GetFriendList(Action<List<Dictionary<string, object>>> getFriendCallback)
    {
        FB.API("me/friends", HttpMethod.GET, delegate(IGraphResult result)
        {
            if (getFriendCallback != null)
            {
                List<Dictionary<string, object>> friendList = DealGetFriendResult(result);
                getFriendCallback(friendList);
            }
        });
    }

    public static void GetInvitableFriendList(Action<List<Dictionary<string, object>>> getFriendCallback)
    {
        // The limit of 50000 asks for the whole list in a single page; no paging cursor is
        // followed.
        FB.API("me/invitable_friends?limit=50000", HttpMethod.GET, delegate(IGraphResult result)
        {
            if (getFriendCallback != null)
            {
                List<Dictionary<string, object>> friendList = DealGetFriendResult(result);
                getFriendCallback(friendList);
            }
        });
    }

    /// <summary>
    /// Logs every key and value of an error object, then still collects any data entries, so a
    /// reply carrying both still yields its data. A reply with neither gives an empty list, not
    /// null. Each data entry is cast to a dictionary and added unchanged.
    /// </summary>
    private static List<Dictionary<string, object>> DealGetFriendResult(IGraphResult result)
    {
        Log.D(ELogTag.FaceBook, result.RawResult);
        List<Dictionary<string, object>> friendFbIds = new List<Dictionary<string, object>>();
        IDictionary<string, object> dic = result.ResultDictionary;
        if (dic.ContainsKey("error"))
        {
            Dictionary<string, object> errorDic = (Dictionary<string, object>)dic["error"];
            foreach (string key in errorDic.Keys)
            {
                Log.E(ELogTag.FaceBook, "Get Friend List Error:   key:{0}  value:{1}", key, errorDic[key]);
            }
        }

        if (dic.ContainsKey("data"))
        {
            List<object> list = (List<object>)dic["data"];
            foreach (object idInfo in list)
            {
                Dictionary<string, object> idInfoDic = (Dictionary<string, object>)idInfo;
                friendFbIds.Add(idInfoDic);
            }
        }

        return friendFbIds;
    }

    /// <summary>
    /// The player's Uin goes out as the request's data payload, which GetAllRequest reads on the
    /// receiving side. oldFriendDic maps Facebook ids to the values sent for the old-friend reward;
    /// recipients found in it take that path and the rest take the invite path.
    /// </summary>
    public static void SendInviteFriendRequest(List<string> ids, Dictionary<string, string> oldFriendDic, string title, string message, Action<string, bool, long, long> inviteCallback)
    {
        FB.AppRequest(message, ids, null, null, null, GameInfo.Instance().Uin.ToString(), title, delegate(IAppRequestResult result)
        {
            Log.D(ELogTag.FaceBook, result.RawResult);
            // error is read as a string when present. complete is false whenever the result has a
            // cancelled key, whatever its value.
            string str = result.ResultDictionary.ContainsKey("error") ? (string)result.ResultDictionary["error"] : string.Empty;
            bool complete = result.ResultDictionary.ContainsKey("cancelled") ? false : true;
            // Rewards are requested only when the dialog returns both a request id and recipients.
            // Otherwise the callback gets -1 for both coin values, meaning no server call was
            // made.
            if (result.ResultDictionary.ContainsKey("request") && result.ResultDictionary.ContainsKey("to"))
            {
                List<string> allList = new List<string>();
                // The to value is handled as a comma-separated string, as a string list, or else
                // as an object list, and each shape is turned into a list of id strings.
                if (result.ResultDictionary["to"].GetType() == typeof(string))
                {
                    string tos = (string)result.ResultDictionary["to"];
                    allList = new List<string>(tos.Split(','));
                }
                else if (result.ResultDictionary["to"].GetType() == typeof(List<string>))
                {
                    allList = (List<string>)result.ResultDictionary["to"];
                }
                else
                {
                    List<object> list = (List<object>)result.ResultDictionary["to"];
                    if (list != null)
                    {
                        for (int i = 0; i < list.Count; i++)
                        {
                            allList.Add(list[i].ToString());
                        }
                    }
                }
                List<string> notOldFriend = new List<string>();
                List<string> listOldFriend = new List<string>();
                // Example: to = "11,22" with oldFriendDic {22: "u7"} gives notOldFriend [11] and
                // listOldFriend [u7]. The old-friend list holds the mapped values, not the
                // Facebook ids.
                foreach (string id in allList)
                {
                    if (oldFriendDic.ContainsKey(id))
                        listOldFriend.Add(oldFriendDic[id]);
                    else
                        notOldFriend.Add(id);
                }
                // The old-friend reward is requested only after the invite reward replies. Added
                // coins are summed, and the second call's balance is used only when it is
                // positive, else the first one's. Example: (50, 1050) and then the empty-list
                // reply (0, -1) report 50 added and a balance of 1050.
                SendGetInviteReward((string)result.ResultDictionary["request"], notOldFriend, (long addCoin, long curCoin) =>
                {
                    SendGetOldFriendReward(listOldFriend, (addCoin2, curCoin2) =>
                    {
                        inviteCallback(str, complete, addCoin + addCoin2, curCoin2 > 0 ? curCoin2 : curCoin);
                    });
                });
            }
            else
            {
                inviteCallback(str, complete, -1, -1);
            }
        });
    }

    public static void SendGetFBConfig()
    {
        Dictionary<string, object> gameParam = new Dictionary<string, object>();
        Dictionary<string, object> http_dic = new Dictionary<string, object>();
        http_dic.Add("game_param", gameParam);
        http_dic.Add("method", "Invite.getConfigInviteFriends");
        http_dic.Add("sesskey", GameInfo.Instance().SessKey);
        string url = GameInfo.Instance().ReqInterfaceUrl;
        HttpHelper.RequestSend(url, http_dic, (string result, Dictionary<string, object> dic) =>
        {
            if (dic != null && dic.ContainsKey("code"))
            {
                int resultValue = Convert.ToInt32(dic["code"]);
                if (resultValue == 1)
                {                    
                    if (dic.ContainsKey("data"))
                    {
                        Dictionary<string, object> data = dic["data"] as Dictionary<string, object>;

                        if (data.ContainsKey("sum"))
                        {                                


                        }

                        if (data.ContainsKey("invitemoney"))
                        {                            


                        }

                        if (data.ContainsKey("successmoney"))
                        {                            

                        }

                    }
                }
				else
				{

				}
            }
        }, false);
    }

	/// <summary>
	/// An empty id list skips the server and reports (0, -1): nothing added and no known balance.
	/// Otherwise a code 1 reply with addMoney and money passes both on, and any other reply gives
	/// (-1, -1).
	/// </summary>
	public static void SendGetInviteReward(string requestId, List<string> fbIds, Action<long, long> callback)
    {
        if (fbIds.Count == 0)
        {
            callback(0, -1);
            return;
        }
        Dictionary<string, object> gameParam = new Dictionary<string, object>();
        Dictionary<string, object> http_dic = new Dictionary<string, object>();
        gameParam.Add("rId", requestId);
        gameParam.Add("arrFriends", fbIds);
        http_dic.Add("game_param", gameParam);
        http_dic.Add("method", "Invite.setInviteFriends");
        http_dic.Add("sesskey", GameInfo.Instance().SessKey);
        string url = GameInfo.Instance().ReqInterfaceUrl;

        HttpHelper.RequestSend(url, http_dic, (string result, Dictionary<string, object> dic) =>
        {
            if (dic != null && dic.ContainsKey("code"))
            {
                int resultValue = Convert.ToInt32(dic["code"]);
                if (resultValue == 1)
                {                    
                    if (dic.ContainsKey("data"))
                    {
                        Dictionary<string, object> data = dic["data"] as Dictionary<string, object>;

                        if (data.ContainsKey("addMoney") && data.ContainsKey("money"))
                        {
                            callback(Convert.ToInt64(data["addMoney"]), Convert.ToInt64(data["money"]));
                            // Returning here stops the fall-through failure callback below from
                            // firing a second time.
                            return;

                        }

                    }
                }
				else
				{

				}
            }
            callback(-1, -1);
        }, false);
    }
    /// <summary>
    /// Follows the same contract as SendGetInviteReward, but posts the mapped old-friend values as
    /// fids to a different server method.
    /// </summary>
    public static void SendGetOldFriendReward(List<string> fbIds, Action<long, long> callback)
    {
        if (fbIds.Count == 0)
        {
            callback(0, -1);
            return;
        }
        Dictionary<string, object> gameParam = new Dictionary<string, object>();
        Dictionary<string, object> http_dic = new Dictionary<string, object>();
        gameParam.Add("fids", fbIds);
        http_dic.Add("game_param", gameParam);
        http_dic.Add("method", "Friends.rewardCallOldFriend");
        http_dic.Add("sesskey", GameInfo.Instance().SessKey);
        string url = GameInfo.Instance().ReqInterfaceUrl;

        HttpHelper.RequestSend(url, http_dic, (string result, Dictionary<string, object> dic) =>
        {
            if (dic != null && dic.ContainsKey("code"))
            {
                int resultValue = Convert.ToInt32(dic["code"]);
                if (resultValue == 1)
                {
                    if (dic.ContainsKey("data"))
                    {
                        Dictionary<string, object> data = dic["data"] as Dictionary<string, object>;

                        if (data.ContainsKey("addMoney") && data.ContainsKey("money"))
                        {
                            callback(Convert.ToInt64(data["addMoney"]), Convert.ToInt64(data["money"]));
                            return;

                        }

                    }
                }
                else
                {

                }
            }
            callback(-1, -1);
        }, false);
    }

    /// <summary>
    /// The reply code is only logged, and no caller is told the outcome.
    /// </summary>
    public static void SendGetInviteSuccessReward(int fid)
    {
        Dictionary<string, object> gameParam = new Dictionary<string, object>();
        Dictionary<string, object> http_dic = new Dictionary<string, object>();
        gameParam.Add("fid", fid);
        http_dic.Add("game_param", gameParam);
        http_dic.Add("method", "Invite.inviteFbFriend");
        http_dic.Add("sesskey", GameInfo.Instance().SessKey);
        string url = GameInfo.Instance().ReqInterfaceUrl;

        Debug.Log("Invite.inviteFbFriend: fid: " + fid + " mid:" + GameInfo.Instance().Uin);
        Log.D(ELogTag.FaceBook, "Invite.inviteFbFriend: fid: " + fid + " mid:" + GameInfo.Instance().Uin);
        HttpHelper.RequestSend(url, http_dic, (string result, Dictionary<string, object> dic) =>
        {
            if (dic != null && dic.ContainsKey("code"))
            {                
                Log.D(ELogTag.FaceBook, "完成邀请反馈 code: " + Convert.ToInt32(dic["code"]));
            }
        }, false);
    }
    
    /// <summary>
    /// Walks this user's pending app requests from the last entry back to the first. Only the first
    /// one met that has a data payload triggers the invite-success reward, and every request with
    /// an id is deleted, so a single call claims at most one reward.
    /// </summary>
    public static void GetAllRequest()
    {
        FB.API("me/apprequests", HttpMethod.GET, delegate(IGraphResult result)
        {
            Log.D(ELogTag.FaceBook, result.RawResult);
            if (result.ResultDictionary.ContainsKey("data"))
            {
                bool haveFriend = false;
                List<object> list = (List<object>)result.ResultDictionary["data"];
                if (list != null && list.Count > 0)
                {
                    for (int i = list.Count - 1; i >= 0; i--)
                    {
                        Dictionary<string, object> dic = (Dictionary<string, object>)list[i];
                        if (dic.ContainsKey("id"))
                        {
                            string requestId = (string)dic["id"];
                            if (!haveFriend && dic.ContainsKey("data"))
                            {
                                string friendId = (string)dic["data"];
                                // The data payload holds the sender's id as written by
                                // SendInviteFriendRequest. Convert.ToInt32 throws if it is not a
                                // number within Int32 range.
                                SendGetInviteSuccessReward(Convert.ToInt32(friendId));
                                haveFriend = true;
                            }
                            DeleteRequest(requestId);
                        }
                    }
                }
            }
        });
    }

    /// <summary>
    /// Only a success value of true is logged; a false value or a missing key passes without any
    /// log.
    /// </summary>
    private static void DeleteRequest(string requestId)
    {
        FB.API(requestId, HttpMethod.DELETE, delegate(IGraphResult result)
        {
            if (result.ResultDictionary.ContainsKey("success"))
            {
                bool s = (bool)result.ResultDictionary["success"];
                if (s)
                {
                    Log.D(ELogTag.FaceBook, "delete facebook request id:" + requestId);
                }
            }
        });
    }

    /// <summary>
    /// An empty link or photo URL leaves its Uri null, so the share dialog omits it. A non-empty
    /// value that is not an absolute URI makes new Uri throw before the dialog opens.
    /// </summary>
    public static void Share(string link, string title, string content, string photoURL, Action<bool> callback)
    {
        Uri linkUri = null;
        Uri photoUri = null;
        if (!string.IsNullOrEmpty(link))
        {
            linkUri = new Uri(link);
        }
        if (!string.IsNullOrEmpty(photoURL))
        {
            photoUri = new Uri(photoURL);
        }
        FB.FeedShare(string.Empty, linkUri, title, content, string.Empty, photoUri, string.Empty, delegate(IShareResult result)
        {
            Log.D(ELogTag.FaceBook, result.RawResult);
            bool sucess = false;
            // Cancel or an error count as failure; a returned post id, or a result with neither,
            // reports true.
            if (result.Cancelled || !string.IsNullOrEmpty(result.Error))
            {
                sucess = false;
            }
            else if (!string.IsNullOrEmpty(result.PostId))
            {
                sucess = true;
            }
            else
            {
                sucess = true;
            }

            callback(sucess);
        });
    }
}
