/*
 * Sends player feedback to the game's server and fetches the feedback history, both through
 * HttpHelper, where a code of 1 means success. FeedBack bundles device, network, login and
 * Facebook token details with the question and an image URL. PickImage and UploadFeddbackPic pass
 * image selection and upload on to PhoneManager and GameSvrLogic. GetFeedBackHistory turns the
 * returned entries into one colour-tagged text block.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

    public class FeedBackManager
    {
        public static void PickImage(Transform callbackObjName, Action<string> callbackFuncName)
        {
            PhoneManager.PickImage(callbackObjName, callbackFuncName, false);
        }

        /// <summary>
        /// Posts to the dedicated feedback URL instead of the shared request URL, with sid and the
        /// caller's type as lid at the top level. islogin is sent as 2 when logged in and 1
        /// otherwise.
        /// </summary>
        public static void FeedBack(bool isLogin, string type, string question, string imgUrl, Action<bool, string> callback)
        {
            string url = GameInfo.Instance().UrlFeddBack;
            Dictionary<string, object> httpdic = new Dictionary<string, object>();
            Dictionary<string, object> gameParam = new Dictionary<string, object>();
            gameParam.Add("mac", PhoneManager.GetMac());
            gameParam.Add("net", PhoneManager.GetNetType());
            gameParam.Add("simOperatorName", PhoneManager.GetSimOperatorName());
            gameParam.Add("sig_sitemid", LoginHelper.GetInstance().getLoginToken());
            gameParam.Add("machineType", SystemInfo.deviceModel);
            gameParam.Add("deviceid", SystemInfo.deviceUniqueIdentifier);
            gameParam.Add("pixel", string.Format("{0}x{1}", Screen.currentResolution.width, Screen.currentResolution.height));
            gameParam.Add("sesskey", GameInfo.Instance().SessKey);
            gameParam.Add("access_token", FacebookManager.GetCurToken());
            gameParam.Add("question", question);
            gameParam.Add("picture", imgUrl);
            gameParam.Add("islogin", isLogin ? 2 : 1);
            httpdic.Add("sid", GameConfig.GameSid);
             httpdic.Add("lid", type);
            httpdic.Add("game_param", gameParam);

            HttpHelper.RequestSend(url, httpdic, delegate(string resultstring, Dictionary<string, object> jsonObjects)
            {
                bool success = false;
                string error = string.Empty;
                // A missing reply or one without a code reports false with an empty message.
                // codemsg is passed on only for a code other than 1 that includes it.
                if (jsonObjects != null && jsonObjects.ContainsKey("code"))
                {
                    int code = Convert.ToInt32(jsonObjects["code"]);
                    if (code == 1)
                    {
                        success = true;
                    }
                    else if (jsonObjects.ContainsKey("codemsg"))
                    {
                        error = jsonObjects["codemsg"].ToString();
                    }
                }

                callback(success, error);
            }, false);
        }

        /// <summary>
        /// Unlike FeedBack, this uses the shared request URL with a method name, and game_param is
        /// sent as null.
        /// </summary>
        public static void GetFeedBackHistory(Action<bool, string> callback)
        {
            Dictionary<string, object> httpdic = new Dictionary<string, object>();
            httpdic.Add("method", "PerInfo.getFeedbackLog");
            httpdic.Add("game_param", null);
            httpdic.Add("sesskey", GameInfo.Instance().SessKey);
            httpdic.Add("sid", GameConfig.GameSid);
            httpdic.Add("lid", GameInfo.Instance().lid);

            string url = GameInfo.Instance().ReqInterfaceUrl;

            HttpHelper.RequestSend(url, httpdic, delegate(string resultstring, Dictionary<string, object> jsonObjects)
            {

                bool success = false;
                string showStr = string.Empty;
                if (jsonObjects != null && jsonObjects.ContainsKey("code"))
                {
                    int code = Convert.ToInt32(jsonObjects["code"]);
                    if (code == 1)
                    {
                        success = true;
                        // With code 1, data is cast to a list. An entry with no usable content
                        // adds nothing, and showStr stays empty when the list is null.
                        List<object> list = (List<object>)jsonObjects["data"];
                        if (list != null)
                        {
                            foreach (object jsonObj in list)
                            {
                                Dictionary<string, object> feedbackInfo = (Dictionary<string, object>)jsonObj;
                                if (feedbackInfo != null)
                                {
                                    string tempStr = string.Empty;
                                    // Entries without a question add nothing, even when they carry
                                    // a reply. Example: question "hi" and reply "ok" with no
                                    // timestamps give "[00ff00]Q:hi[-]\n[ff0000]A:ok[-]\n".
                                    if (feedbackInfo.ContainsKey("question") && feedbackInfo["question"].ToString() != string.Empty)
                                    {
                                        string timeStamp = string.Empty;
                                        if (feedbackInfo.ContainsKey("timestamp") && feedbackInfo["timestamp"].ToString() != string.Empty)
                                        {
                                            // Any timestamp is converted to a date and put in
                                            // brackets before the line text.
                                            timeStamp += "[" + TimeHelper.ConvertUtcToDateTime(Convert.ToUInt64(feedbackInfo["timestamp"])).ToString() + "]";
                                        }
                                        tempStr += string.Format("{0}[00ff00]Q:{1}[-]\n", timeStamp, feedbackInfo["question"].ToString());

                                        if (feedbackInfo.ContainsKey("reply") && feedbackInfo["reply"].ToString() != string.Empty)
                                        {
                                            // Cleared so the question's timestamp is not reused
                                            // for the reply.
                                            timeStamp = string.Empty;
                                            if (feedbackInfo.ContainsKey("replytimestamp") && feedbackInfo["replytimestamp"].ToString() != string.Empty)
                                            {
                                                timeStamp += "[" + TimeHelper.ConvertUtcToDateTime(Convert.ToUInt64(feedbackInfo["replytimestamp"])).ToString() + "]";
                                            }
                                            tempStr += string.Format("{0}[ff0000]A:{1}[-]\n", timeStamp, feedbackInfo["reply"].ToString());
                                        }
                                    }
                                    showStr += tempStr;
                                }
                            }
                        }
                    }
                }

                callback(success, showStr);
            }, false);
        }
        

        public static void UploadFeddbackPic(Texture2D source, Action<bool, string> callback)
        {
            // The callback goes straight to GameSvrLogic's picture upload and reports that
            // upload's result.
            GameSvrLogic.Instance().UploadPicture(true, source, callback, 1280);
        }
    }
