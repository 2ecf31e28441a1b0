extern alias server;

using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using com.orange.ixvelin.bgame;
using pocket.orange.com;
using ProtoBuf;
using UnityEngine;
using utils.se.orange.com;
using Xunit;
using Srv = server::GameServer;

using static Pocket.Tests.TestKit;

namespace Pocket.Tests
{
    public static class Net
    {
        /// <summary>How many frames of that wire cmd the server has received.</summary>
        public static int Count(Srv.Server server, int cmd)
        {
            return server.Received.Count(r => r.Item2 == cmd);
        }

        /// <summary>
        /// Parses a body taken from Received (Item3) as a protobuf message of type T.
        /// </summary>
        public static T Decode<T>(byte[] body)
        {
            using (MemoryStream m = new MemoryStream(body))
            {
                return Serializer.Deserialize<T>(m);
            }
        }
    }

    /// <summary>
    /// The client's network as the program joins it: PocketHost's start with --url at the
    /// stand-in server, the sign-in (NetworkInitSignal, NetworkCommand, the connect), then the
    /// hall link against the server on free loopback ports.
    /// </summary>
    public class NetworkTests : IClassFixture<ServerFixture>, IDisposable
    {
        /// <summary>
        /// Path under which the login screen's input and button are looked up by name.
        /// </summary>
        const string Login = "UI Root/LoginSceneUI";
        /// <summary>
        /// Account id typed at login; the decoded requests and the server's player records are
        /// checked against it.
        /// </summary>
        const int Uid = 10001;
        private readonly ServerFixture _net;

        public NetworkTests(ServerFixture net)
        {
            _net = net;
            TestKit.NewProcess();
            // Set again here because ReconnectsWhenHeartbeatsStop turns answering off for a while,
            // and the fixture outlives each test.
            net.Server.AnswerHeartbeats = true;
            // Server state is read and changed under its Lock; taking the player off the classical
            // table keeps a table joined in an earlier test from carrying over.
            lock (net.Server.State.Lock)
            {
                Srv.ClassicalTable.Of(net.Server).Leave(Uid);
            }
            // Starts the client against the fixture server's URL.
            PocketHost.Scenes.Boot(net.Url);
            // The button works once the login mediator has hooked it.
            Assert.True(Pump(() =>
            {
                GameObject button = GameObject.Find(Login + "/LoginBtn");
                return button != null && button.GetComponents<UIEventListener>().Any(l => l.onClick != null);
            }, 10), "no login screen");
            Assert.True(PocketHost.TextScreen.Type(Login + "/AccountInput", Uid.ToString()));
            Assert.True(PocketHost.TextScreen.Click(Login + "/LoginBtn"));
            Assert.True(Pump(() => NetworkManager.Instance().IsConnected
                && !GameTimer.GetInstance().Contains("PlayerReqLoginHall")
                && Application.loadedLevelName == "HomeScene", 30), "no hall login");
        }

        public void Dispose()
        {
            Engine.Reset();
            // Closes the client socket so the next test does not start with a live link to the
            // shared server.
            SocketBase.Instance.Close();
        }

        private static BJackModel BJackModel()
        {
            return DataReader.GetInstance().GetBJackModel();
        }

        /// <summary>The dialog buttons on screen ("root/Button_1").</summary>
        private static List<GameObject> DialogButtons()
        {
            List<GameObject> found = new List<GameObject>();
            foreach (GameObject root in PocketHost.TextScreen.Roots())
                Collect(root.transform, found);
            return found;
        }

        /// <summary>
        /// Depth-first walk that stops at an inactive object, so buttons under a hidden parent are
        /// never collected; a match needs the name Button_1 and a parent named root.
        /// </summary>
        private static void Collect(Transform t, List<GameObject> found)
        {
            if (!t.gameObject.activeInHierarchy)
                return;
            if (t.name == "Button_1" && t.parent != null && t.parent.name == "root")
                found.Add(t.gameObject);
            for (int i = 0; i < t.childCount; i++)
                Collect(t.GetChild(i), found);
        }

        // Job: connect and hall login; the reply handler asks the room configs, which fill the lists.
        [Fact]
        public void HallLoginFillsRoomLists()
        {
            // Last takes the newest hall-login frame; its uid must be the one typed at the login
            // screen.
            Tuple<int, int, byte[]> login = _net.Server.Received.Last(r => r.Item2 == ProctolId.ID_JOKER_PLAYER_LOGIN_HALL);
            Assert.Equal(Uid, Net.Decode<PbHallMsgPara.ReqParaLoginHall>(login.Item3).uid);
            // The ids are cast to BlackJackMode; the other tests tie 1007 to the classical mode
            // and 1009 to the crazy mode.
            foreach (int gameId in new[] { 1006, 1007, 1009 })
            {
                Assert.True(Pump(() => BJackModel().GetRoomListCfg((GameInfo.BlackJackMode)gameId) != null, 10));
                List<RoomShow> rooms = BJackModel().GetRoomListCfg((GameInfo.BlackJackMode)gameId);
                // Sequences are compared in order, so the client must keep the server's room order
                // as well as its ids and entry limits.
                Assert.Equal(_net.Server.State.Rooms(gameId).Select(r => r.ID), rooms.Select(r => r.ID));
                Assert.Equal(_net.Server.State.Rooms(gameId).Select(r => r.EntryMaxGold), rooms.Select(r => r.EntryMaxGold));
            }
            Assert.Equal("HomeScene", Application.loadedLevelName);
        }

        // Job: the heartbeat keeps the link past the 10 s weak-network limit.
        [Fact]
        public void HeartbeatKeepsLinkPast10Seconds()
        {
            // Counts from the heartbeats already received, so only those sent during this test are
            // measured.
            int before = Net.Count(_net.Server, ProctolId.ID_JOKER_HEART_BEAT);
            DateTime start = DateTime.UtcNow;
            // Pump returning false means the link never dropped during the wait; the elapsed-time
            // check below shows the wait really lasted 12 s.
            Assert.False(Pump(() => !NetworkManager.Instance().IsConnected, 12));
            Assert.True(SocketBase.Instance.IsConnceted);
            // At least four new heartbeats in that window show the client kept sending them.
            Assert.True(Net.Count(_net.Server, ProctolId.ID_JOKER_HEART_BEAT) - before >= 4);
            Assert.True((DateTime.UtcNow - start).TotalSeconds >= 12);
        }

        // Job: find table answers a table id, and the client enters that table.
        [Fact]
        public void FindTableAnswersTableId()
        {
            int logins = Net.Count(_net.Server, ProctolId.ID_BJACK_CLASSICAL_MODE_LOGIN);
            // The find-table reply's tid must lead the client to send a classical room login
            // naming that table.
            GameSvrLogic.Instance().ReqTOUserEnterRoom(112, GameInfo.BlackJackMode.BlackJack_Classical);
            Assert.True(Pump(() => Net.Count(_net.Server, ProctolId.ID_BJACK_CLASSICAL_MODE_LOGIN) > logins, 10));

            byte[] body = _net.Server.Received.Last(r => r.Item2 == ProctolId.ID_BJACK_CLASSICAL_MODE_LOGIN).Item3;
            // The login request sits inside the room protocol wrapper, in
            // room_req_data.login_room_req.
            PbCLBJRoomMsgPara.BJReqParaLoginRoom login = Net.Decode<PbCLBJRoomMsgPara.BJRoomReqProtocol>(body).room_req_data.login_room_req;
            // tid must name a table the server made, with game 1007 and scene 112 as requested.
            lock (_net.Server.State.Lock)
            {
                Srv.Table table = _net.Server.State.Tables[login.tid];
                Assert.Equal(1007, table.GameId);
                Assert.Equal(112, table.Room.SceneId);
            }
            Assert.Equal(1007, login.game_id);
            Assert.Equal(112, GameInfo.Instance().CurBlackJackRoomLevel);
            Assert.Equal(Uid, login.uid);
        }

        // Job: when the server stops answering heartbeats the client drops the link after 10 s;
        // the player confirms the bad-network dialog in the lobby while the server is down, the
        // tries fail and the dialog asks again; with the server back, confirming it reconnects and
        // logs in to the hall again.
        [Fact]
        public void ReconnectsWhenHeartbeatsStop()
        {
            // Hall logins counted before the drop, so the reconnect is shown by a newer one.
            int logins = Net.Count(_net.Server, ProctolId.ID_JOKER_PLAYER_LOGIN_HALL);
            _net.Server.AnswerHeartbeats = false;
            // With heartbeats unanswered the client drops the link; the finally restores answering
            // even if a wait fails, since later tests share this server.
            try
            {
                Assert.True(Pump(() => !NetworkManager.Instance().IsConnected, 15));
                Assert.True(GameInfo.Instance().IsReconnect);
            }
            finally
            {
                _net.Server.AnswerHeartbeats = true;
            }
            // The reconnect tip counts down, then the bad-network dialog's button starts the retries.
            List<GameObject> shown = DialogButtons();
            GameObject button = null;
            Assert.True(Pump(() => (button = DialogButtons().FirstOrDefault(b => !shown.Contains(b))) != null, 25), "no dialog");
            // The ports are saved so the restarted server listens where the client reconnects.
            int tcp = _net.Server.TcpPort, http = _net.Server.HttpPort;
            _net.Server.Stop();
            // With the server down the retries must fail; the finally restarts it on the same
            // ports even if an assertion fails, keeping the fixture usable.
            try
            {
                // SendMessage calls OnClick by name on the button's scripts, as a tap would.
                button.SendMessage("OnClick");
                Assert.True(Pump(() => !DialogButtons().Contains(button), 5), "dialog not closed");
                // After the failed tries a new dialog must appear; its button is kept for the
                // retry below.
                Assert.True(Pump(() => (button = DialogButtons().FirstOrDefault(b => !shown.Contains(b))) != null, 30), "no dialog after the failed tries");
                Assert.False(NetworkManager.Instance().IsConnected);
            }
            finally
            {
                _net.Server.Start(tcp, http);
            }
            // This click runs with the server up again, so the retry can connect.
            button.SendMessage("OnClick");
            // A hall login count above the earlier one and a cleared PlayerReqLoginHall timer show
            // a full sign-in, not only a reconnected socket.
            Assert.True(Pump(() => NetworkManager.Instance().IsConnected
                && Net.Count(_net.Server, ProctolId.ID_JOKER_PLAYER_LOGIN_HALL) > logins
                && !GameTimer.GetInstance().Contains("PlayerReqLoginHall"), 20), "no reconnect");
        }

        // A request sent with no callback is still sent, and its reply goes to the handler's own OnRecv;
        // a callback given takes the reply instead.
        [Fact]
        public void SendDefaultProtocolWithoutCallbackUsesHandlers()
        {
            HeartBeatProtocolHandler heart = ProtocolManager.Instance().GetProtocol<HeartBeatProtocolHandler>();
            // Heartbeats counted first, so the send without a callback is shown by a new frame.
            int sent = Net.Count(_net.Server, ProctolId.ID_JOKER_HEART_BEAT);
            heart.GenRequestParam().uid = Uid;
            // 0 means the request was sent; a null handler below gives -1.
            Assert.Equal(0, GameSvrLogic.SendDefaultProtocol(heart));
            Assert.True(Pump(() => Net.Count(_net.Server, ProctolId.ID_JOKER_HEART_BEAT) > sent, 5));

            PbHallMsgPara.RespParaHeartBeat reply = null;
            heart.GenRequestParam().uid = Uid;
            // With a callback the reply goes to cb; its server_time must lie within 5 s of the
            // current Unix time in seconds.
            Callback<PbHallMsgPara.RespParaHeartBeat> cb = r => reply = r;
            Assert.Equal(0, GameSvrLogic.SendDefaultProtocol(heart, cb, null, null));
            Assert.True(Pump(() => reply != null, 5));
            Assert.True(Math.Abs(reply.server_time - DateTimeOffset.UtcNow.ToUnixTimeSeconds()) < 5);

            Assert.Equal(-1, GameSvrLogic.SendDefaultProtocol(null));
        }

        // Quick start and online counts come from the server's state.
        [Fact]
        public void QuickInAndOnlineNumFromServerState()
        {
            // -1 marks no answer yet; the callback sets the room id.
            int room = -1;
            GameSvrLogic.Instance().GetQuickInRoom(1006, id => room = id);
            Assert.True(Pump(() => room != -1, 10));
            // The answer must equal the room the server picks for game 1006 and this player's
            // money.
            Assert.Equal(_net.Server.State.QuickRoom(1006, _net.Server.State.Player(Uid).money).ID, room);

            int answered = 0;
            // OnlineNum is changed under the server's lock so that the next count request reports
            // 77.
            lock (_net.Server.State.Lock)
            {
                _net.Server.State.Rooms(1009)[0].OnlineNum = 77;
            }
            GameSvrLogic.Instance().GetRoomOnlineNum(1009, id => answered = id);
            // The callback gets the game id, 1009, once the counts arrive; the first crazy-mode
            // room then shows 77.
            Assert.True(Pump(() => answered == 1009, 10));
            Assert.Equal(77, BJackModel().GetRoomListCfg(GameInfo.BlackJackMode.BlackJack_Crazy)[0].OnlineNum);
        }
    }

    /// <summary>The frame codec of the client against the stand-in server's, and the id table.</summary>
    public class FrameCodecTests
    {
        /// <summary>
        /// Encodes a frame as the client would; MakePackage gets a copy so body stays as built for
        /// the comparisons, and output can be longer than the frame, so only len bytes are kept.
        /// </summary>
        private static byte[] ClientFrame(int msgId, byte[] body)
        {
            LotusProtocolProxy proxy = new LotusProtocolProxy();
            ProtocolHandler.Head head = new ProtocolHandler.Head();
            head.msgId = msgId;
            byte[] output = null;
            int len = 0;
            Assert.True(proxy.MakePackage(head, (byte[])body.Clone(), body.Length, ref output, ref len));
            return output.Take(len).ToArray();
        }

        /// <summary>
        /// A serialized find-table reply, used as the sample body in these tests.
        /// </summary>
        private static byte[] Body()
        {
            PbHallMsgPara.RespParaFindTable m = new PbHallMsgPara.RespParaFindTable();
            m.tid = 7;
            m.game_level = 112;
            m.game_id = 1007;
            using (MemoryStream s = new MemoryStream())
            {
                Serializer.Serialize(s, m);
                return s.ToArray();
            }
        }

        [Fact]
        public void ClientAndServerFramesDecodeOnTheOtherSide()
        {
            byte[] body = Body();

            int cmd;
            bool ok;
            // Client to server: Frame.Read must give back the command and the body unchanged.
            byte[] got = Srv.Frame.Read(new MemoryStream(ClientFrame(ProctolId.ID_BJACK_CLASSICAL_MODE_LOGIN, body)), out cmd, out ok);
            Assert.True(ok);
            Assert.Equal(ProctolId.ID_BJACK_CLASSICAL_MODE_LOGIN, cmd);
            Assert.Equal(body, got);
            // A body longer than the first send buffer (a long chat line) goes out whole.
            byte[] big = Enumerable.Range(0, 5000).Select(i => (byte)i).ToArray();
            Assert.Equal(big, Srv.Frame.Read(new MemoryStream(ClientFrame(ProctolId.ID_BJACK_CLASSICAL_MODE_LOGIN, big)), out cmd, out ok));
            Assert.True(ok);

            // Server to client: the client's DecodePackage must recover the message id and body of
            // a server frame.
            byte[] frame = Srv.Frame.Encode(ProctolId.ID_JOKER_FIND_TABLE, body);
            ProtocolHandler.Head head = new ProtocolHandler.Head();
            byte[] plain = null;
            int len = 0;
            Assert.True(new LotusProtocolProxy().DecodePackage(frame, frame.Length, ref head, ref plain, ref len));
            Assert.Equal(ProctolId.ID_JOKER_FIND_TABLE, head.msgId);
            Assert.Equal(body, plain);
        }

        [Fact]
        public void BadChecksumIsDropped()
        {
            byte[] frame = Srv.Frame.Encode(ProctolId.ID_JOKER_FIND_TABLE, Body());
            // XOR with 1 flips the lowest bit of the byte at offset HeadLen + 1, and DecodePackage
            // must then return false.
            frame[Srv.Frame.HeadLen + 1] ^= 0x01;
            ProtocolHandler.Head head = new ProtocolHandler.Head();
            byte[] plain = null;
            int len = 0;
            Assert.False(new LotusProtocolProxy().DecodePackage(frame, frame.Length, ref head, ref plain, ref len));
        }

        [Fact]
        public void DataBufferSplitsJoinedAndPartFrames()
        {
            byte[] a = Srv.Frame.Encode(ProctolId.ID_JOKER_HEART_BEAT, Body());
            byte[] b = Srv.Frame.Encode(ProctolId.ID_JOKER_PLAYER_LOGIN_HALL, new byte[0]);
            byte[] c = Srv.Frame.Encode(ProctolId.ID_JOKER_FIND_TABLE, Body());
            // Three server frames back to back, the middle one with an empty body, make up the
            // byte stream a socket would deliver.
            byte[] stream = a.Concat(b).Concat(c).ToArray();
            DataBuffer buffer = new DataBuffer(8);
            sSocketData data;

            // Two whole frames and the first 3 bytes of the third's length in one read.
            int first = a.Length + b.Length + 3;
            buffer.AddBuffer(stream, first);
            Assert.True(buffer.GetData(out data));
            // GetData hands back each whole frame, head included, not only its body.
            Assert.Equal(a, data._data);
            Assert.True(buffer.GetData(out data));
            Assert.Equal(b, data._data);
            // False while the third frame is incomplete; its bytes stay buffered for the next
            // AddBuffer.
            Assert.False(buffer.GetData(out data));

            // The rest in pieces: only the last byte completes the frame.
            byte[] rest = stream.Skip(first).ToArray();
            buffer.AddBuffer(rest, rest.Length - 1);
            Assert.False(buffer.GetData(out data));
            buffer.AddBuffer(rest.Skip(rest.Length - 1).ToArray(), 1);
            Assert.True(buffer.GetData(out data));
            Assert.Equal(c, data._data);
            Assert.False(buffer.GetData(out data));
        }

        // Room logins, logouts and changes are sent under their own ids and answered on the room's game id.
        [Fact]
        public void IdTableRoutesRoomRepliesToTheGameId()
        {
            ProtocolConfig cfg = new ProtocolConfig();
            // LoadCfg fills the id table before GetProInfo is asked.
            cfg.LoadCfg();
            // Each row starts with the id its replies arrive on; the other ids are requests sent
            // under their own ids.
            int[][] rooms =
            {
                new[] { ProctolId.ID_JOKER_ROOM_MESSAGE, ProctolId.ID_JOKER_LOGIN_ROOM, ProctolId.ID_JOKER_LOGOUT_ROOM, ProctolId.ID_JOKER_CHANGE_ROOM },
                new[] { ProctolId.ID_BJACK_CLASSICAL_MODE_GAME, ProctolId.ID_BJACK_CLASSICAL_MODE_LOGIN, ProctolId.ID_BJACK_CLASSICAL_MODE_LOGOUT, ProctolId.ID_BJACK_CLASSICAL_MODE_CHANGE },
                new[] { ProctolId.ID_BJACK_CRAZY_MODE_GAME, ProctolId.ID_BJACK_CRAZY_MODE_LOGIN, ProctolId.ID_BJACK_CRAZY_MODE_LOGOUT, ProctolId.ID_BJACK_CRAZY_MODE_CHANGE },
            };
            foreach (int[] ids in rooms)
            {
                foreach (int id in ids)
                {
                    Assert.Equal(id, cfg.GetProInfo(id).sendCmd);
                    // Every id in a row, the first included, is answered on the row's first id.
                    Assert.Equal(ids[0], cfg.GetProInfo(id).recvCmd);
                }
            }
            // Hall ids, the lobby notice among them, are answered on their own id.
            foreach (int id in new[] { ProctolId.ID_JOKER_HEART_BEAT, ProctolId.ID_JOKER_PLAYER_LOGIN_HALL, ProctolId.ID_JOKER_FIND_TABLE, ProctolId.ID_LOBBY_NOTIFY })
            {
                Assert.Equal(id, cfg.GetProInfo(id).recvCmd);
            }
            // 0 is not in the table, so GetProInfo gives null.
            Assert.Null(cfg.GetProInfo(0));
        }
    }
}
