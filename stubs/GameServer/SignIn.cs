// Stands in for the game's sign-in service (the account login the client posts to
// GameConfig.LoginAddr): "Login.signIn" with game_param {account, login_mode, client_type}.
using System.Collections.Generic;
using System.IO;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace GameServer
{
    /// <summary>
    /// The account is a player's uid. The data file may set per player "signin_result" (16 banned,
    /// 17 server stopped, any other non-zero a failed sign-in), "freeze_reason" and
    /// "function_mask"; an unknown account answers 7 (no such player). Result 0 hands out the
    /// player with its profile's bests and rounds, the session key, the hall (127.0.0.1 and the
    /// server's TCP port), the interface URL and the share links (GameConfig.ShareSetting's fields).
    /// "tutorial_pop", from the data file (1 for a new player), has the client offer the tutorial.
    /// </summary>
    public static class SignIn
    {
        private class Account
        {
            public int uid;
            public int signin_result;
            public string freeze_reason = "";
            public uint function_mask;
            public int tutorial_pop;
        }

        private class Accounts
        {
            public List<Account> players = new List<Account>();
        }

        public static void Register(Server server, string dataPath)
        {
            Dictionary<string, Account> accounts = new Dictionary<string, Account>();
            foreach (Account a in JsonSerializer.Deserialize<Accounts>(File.ReadAllText(dataPath), State.Json).players)
            {
                accounts[a.uid.ToString()] = a;
            }
            server.HttpMethods["Login.signIn"] = (srv, ignored, p) => Answer(srv, accounts, (string)p["account"] ?? "");
        }

        private static object Answer(Server server, Dictionary<string, Account> accounts, string name)
        {
            Account account;
            PlayerData player = accounts.TryGetValue(name.Trim(), out account) ? server.State.Player(account.uid) : null;
            if (player == null)
            {
                return new Dictionary<string, object> { { "result", 7 } };
            }
            Dictionary<string, object> data = new Dictionary<string, object>
            {
                { "result", account.signin_result },
                { "function_mask", account.function_mask },
                { "freeze_reason", account.freeze_reason },
            };
            if (account.signin_result == 0)
            {
                data["uid"] = player.uid;
                data["sesskey"] = player.sesskey;
                data["nickname"] = player.name;
                data["money"] = player.money;
                data["exp"] = player.exp;
                data["level"] = player.level;
                data["tutorial_pop"] = account.tutorial_pop;
                ProfileData profile = Social.Profile(server.State.social, player.uid);
                data["maxmoney"] = profile.maxmoney;
                data["maxwmoney"] = profile.maxwmoney;
                data["wintimes"] = profile.wintimes;
                data["losetimes"] = profile.losetimes;
                data["hall_addr"] = "127.0.0.1";
                data["hall_port"] = server.TcpPort;
                data["interface_url"] = server.InterfaceUrl;
                string links = "http://127.0.0.1:" + server.HttpPort + "/share/";
                data["share"] = new Dictionary<string, object>
                {
                    { "DailyShareLink", links + "daily" }, { "BlackJackShareLink", links + "blackjack" }, { "FiveWinShareLink", links + "fivewin" },
                };
            }
            return data;
        }
    }
}
