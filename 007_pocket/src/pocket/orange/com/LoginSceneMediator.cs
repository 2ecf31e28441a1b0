/*
 * Turns a typed account into a signed-in player. OnRegister connects the view's SignInSignal to
 * SignIn and NetworkFinishSignal to OnNetworkFinish, and OnRemove undoes both. SignIn posts the
 * request and hands the reply to OnSignIn through a callback that carries the account. OnSignIn
 * parses the reply into a Pocket.CRspLoginPara; on success it writes GameInfo, PlayerModel,
 * GameConfig and PlayerPrefs, and then it passes the result to a freshly injected
 * PlayerLoginProtocolHandler. SignIn sets the view's signing-in state, and it is cleared by
 * OnSignIn on a non-zero result or by OnNetworkFinish when the game server login fails.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using strange.extensions.injector.api;
using strange.extensions.mediation.impl;

namespace pocket.orange.com
{
    /// <summary>
    /// Signs in at GameConfig.LoginAddr. A reply of result 0 fills GameInfo, the player's pocket
    /// info and the hall address, starts the config loading and the network; every reply then goes
    /// to PlayerLoginProtocolHandler, which connects to the hall or shows why not.
    /// Request (HttpHelper): {"method":"Login.signIn","game_param":{"account","login_mode","client_type"}}.
    /// Reply data: result (0 ok, 7 no such player, 16 banned, 17 server stopped, else failed),
    /// function_mask, freeze_reason; with result 0 also uid, sesskey, nickname, money, exp, level,
    /// last_login_time, hall_addr (a numeric IP), hall_port, interface_url, login_award,
    /// register_award, tutorial_pop (1: a new player, offered the tutorial as the day login closes).
    /// </summary>
    public class LoginSceneMediator : Mediator
    {
        [Inject]
        public LoginSceneUI View { get; set; }
        [Inject]
        public NetworkInitSignal NetworkInitSignal { get; set; }
        [Inject]
        public NetworkFinishSignal NetworkFinishSignal { get; set; }
        [Inject]
        public IPlayerModel PlayerModel { get; set; }
        /// <summary>
        /// Used only to inject the PlayerLoginProtocolHandler that OnSignIn creates with new for
        /// each reply.
        /// </summary>
        [Inject]
        public IInjectionBinder InjectionBinder { get; set; }

        public override void OnRegister()
        {
            View.Init();
            View.SignInSignal.AddListener(SignIn);
            NetworkFinishSignal.AddListener(OnNetworkFinish);
        }

        public override void OnRemove()
        {
            // Removes the same two handlers that OnRegister added, so a removed mediator no longer
            // acts on NetworkFinishSignal or on its view's sign-in clicks.
            View.SignInSignal.RemoveListener(SignIn);
            NetworkFinishSignal.RemoveListener(OnNetworkFinish);
        }

        void SignIn(string account)
        {
            // Stays set for a successful reply while the network starts; it is cleared only on a
            // non-zero result or on GameSvrLoginFailed.
            View.SetSigningIn(true);
            Dictionary<string, object> gameParam = new Dictionary<string, object>();
            gameParam["account"] = account;
            // The enums go into the request as their int values.
            gameParam["login_mode"] = (int)GameInfo.Instance().LoginMode;
            gameParam["client_type"] = (int)GameInfo.Instance().ClinetType;
            Dictionary<string, object> req = new Dictionary<string, object>();
            req["method"] = "Login.signIn";
            req["game_param"] = gameParam;
            // The lambda keeps the account so OnSignIn can store it for the next start; the
            // callback receives HttpHelper's result string and the parsed reply.
            HttpHelper.RequestSend(GameConfig.LoginAddr, req, (result, rsp) => OnSignIn(account, result, rsp));
        }

        void OnSignIn(string account, string result, Dictionary<string, object> rsp)
        {
            // A new handler for each reply, injected by hand because it is created with new rather
            // than taken from the binder.
            PlayerLoginProtocolHandler handler = new PlayerLoginProtocolHandler();
            InjectionBinder.injector.Inject(handler);
            Dictionary<string, object> data = null;
            // A null result, a null reply, a missing "data" key, or a "data" value that is not a
            // dictionary all leave data null.
            if (result != null && rsp != null && rsp.ContainsKey("data"))
                data = rsp["data"] as Dictionary<string, object>;
            if (data == null)
            {
                // No answer: the handler reports the failed sign-in.
                handler.OnRecv(null);
                return;
            }

            Pocket.CRspLoginPara para = new Pocket.CRspLoginPara();
            // The indexer throws KeyNotFoundException if "result" is absent; Convert accepts
            // whichever boxed number type the parser produced.
            para.iResult = Convert.ToInt32(data["result"]);
            para.dwFunctionSwitchMask = Convert.ToUInt32(Value(data, "function_mask", 0L));
            byte[] reason = Encoding.UTF8.GetBytes((string)Value(data, "freeze_reason", string.Empty));
            // Copies at most one byte fewer than the buffer holds, so a long reason is cut. A
            // 100-byte reason into a 64-byte buffer copies 63 bytes, and an empty reason copies
            // nothing.
            Array.Copy(reason, para.szFreezeReason, Math.Min(reason.Length, para.szFreezeReason.Length - 1));
            // On success, the keys read with the indexer below (uid, exp, money, sesskey,
            // nickname, level, maxmoney, maxwmoney, wintimes, losetimes, interface_url, hall_addr,
            // hall_port) must be present or the indexer throws; only the keys read through Value
            // have defaults.
            if (para.iResult == 0)
            {
                para.stPlayerInfo.ullUin = Convert.ToUInt64(data["uid"]);
                para.stPlayerInfo.iExp = Convert.ToInt32(data["exp"]);
                para.stPlayerInfo.llCoin64 = Convert.ToInt64(data["money"]);
                para.stPlayerInfo.llLastLoginTime = Convert.ToInt64(Value(data, "last_login_time", 0L));

                GameInfo info = GameInfo.Instance();
                // The unchecked cast keeps only the low 32 bits of the uid, while the pocket info
                // keeps all 64: a uid of 4294967297 gives Uin 1.
                info.Uin = (uint)para.stPlayerInfo.ullUin;
                // A direct string cast: a non-string value throws InvalidCastException, and a JSON
                // null gives null.
                info.SessKey = (string)data["sesskey"];
                info.NickName = (string)data["nickname"];
                info.money = para.stPlayerInfo.llCoin64;
                info.level = Convert.ToInt32(data["level"]);
                info.maxmoney = Convert.ToInt64(data["maxmoney"]);
                info.maxwmoney = Convert.ToInt64(data["maxwmoney"]);
                info.wintimes = Convert.ToUInt32(data["wintimes"]);
                info.losetimes = Convert.ToUInt32(data["losetimes"]);
                info.ReqInterfaceUrl = (string)data["interface_url"];
                info.LoginAward = Value(data, "login_award", null) as Dictionary<string, object>;
                info.RegisterAward = Value(data, "register_award", null) as Dictionary<string, object>;
                // A missing or null tutorial_pop reads as 0.
                info.IsTutorialPop = Convert.ToInt32(Value(data, "tutorial_pop", 0L));
                PlayerModel.PlayerPocketInfo = para.stPlayerInfo;
                // The share prompts' links and pictures, by GameConfig.ShareSetting's field names.
                Dictionary<string, object> share = Value(data, "share", null) as Dictionary<string, object>;
                if (share != null)
                {
                    // Replaced on every successful sign-in that carries "share"; without it, the
                    // previous ShareSettingObj stays.
                    GameConfig.ShareSettingObj = new GameConfig.ShareSetting();
                    // Each public field takes the entry of the same name. A missing or null entry
                    // gives an empty string, and a non-string entry gives null through the as
                    // cast.
                    foreach (System.Reflection.FieldInfo field in typeof(GameConfig.ShareSetting).GetFields())
                        field.SetValue(GameConfig.ShareSettingObj, Value(share, field.Name, string.Empty) as string);
                }

                // The hall address and port are in place before NetworkInitSignal goes out and
                // before the handler sees the reply.
                GameConfig.GameHallAddr = (string)data["hall_addr"];
                GameConfig.GameHallPort = Convert.ToInt32(data["hall_port"]);

                // The next start signs in with the same account.
                PlayerPrefs.SetString(LoginHelper.LOGIN_TOKEN_KEY, account);
                // Save writes the preferences to disk now instead of at quit.
                PlayerPrefs.Save();

                // The config loading is started but not waited for; NetworkInitSignal is
                // dispatched right after, so both run at once.
                CoroutineManager.Instance.StartCoroutine(ConfigManager.GetInstance().Initialize());
                NetworkInitSignal.Dispatch();
            }
            else
            {
                // A refused sign-in makes the view usable again; the handler below still gets the
                // reply so it can report the reason.
                View.SetSigningIn(false);
            }
            // Reached for every parsed reply, success or not, after all the state above is
            // written.
            handler.OnRecv(para);
        }

        /// <summary>
        /// Returns missing both when the key is absent and when its value is null: {"tutorial_pop":
        /// null} and no tutorial_pop at all both give the caller's default.
        /// </summary>
        static object Value(Dictionary<string, object> data, string key, object missing)
        {
            object value;
            return data.TryGetValue(key, out value) && value != null ? value : missing;
        }

        /// <summary>
        /// Only the "GameSvrLoginFailed" result is handled; any other network result leaves the
        /// view as it is.
        /// </summary>
        void OnNetworkFinish(string result)
        {
            if (result == "GameSvrLoginFailed")
            {
                View.SetSigningIn(false);
                View.ShowTip(LauguageMgr.GetInstance().ShowText("00952_SignInFailed"));
            }
        }
    }
}
