using UnityEngine;

namespace pocket.orange.com
{
    /// <summary>
    /// The lobby's part in the hall pushes (LobbyNotifyProtocolHandler): the broadcast banner, the
    /// level-up tip ("Event_4038"), a friend's invite to a table, and the heartbeat's notices.
    /// </summary>
    public partial class HomeSceneMediator
    {
        [Inject]
        public RspInviteFriendSignal RspInviteFriendSignal { get; set; }

        void AddNoticeListeners()
        {
            // The banner lives with the lobby's view; the heartbeat watcher for the whole run.
            BroadcastInfo.Instance().broadcastMode = 0;
            Pocket3DContext.CreateModuleUI<BroadcastUI>(View.gameObject, false);
            Pocket3DContext.CreateModuleUI<HeartBeatProcessUI>();
            Messenger<string>.AddListener("Event_4038", OnLevelUp);
            RspInviteFriendSignal.AddListener(OnFriendInvite);
        }

        void RemoveNoticeListeners()
        {
            Messenger<string>.RemoveListener("Event_4038", OnLevelUp);
            RspInviteFriendSignal.RemoveListener(OnFriendInvite);
        }

        /// <summary>The level-up tip over the lobby for 8 seconds, as a table shows it.</summary>
        void OnLevelUp(string info)
        {
            View.SetPlayer(GameInfo.Instance().NickName, GameInfo.Instance().level);
            Asset asset = AssetManager.GetInstance().LoadAsset("LevelUpTips", eAssetType.UIPrefab);
            if (asset == null || asset.Value == null)
            {
                return;
            }
            GameObject obj = asset.Instantiate() as GameObject;
            obj.transform.parent = View.transform;
            obj.transform.localPosition = Vector3.zero;
            obj.transform.localScale = Vector3.one;
            obj.SetActive(true);
            obj.GetComponent<LevelUpTips>().ShowTips(info, 8);
        }

        /// <summary>A friend asks the player to their table: joining enters that table in its game.</summary>
        void OnFriendInvite(PlayerLogMes log)
        {
            MessageManager.GetInstance().Dialog(string.Format(LauguageMgr.GetInstance().ShowText("00173_FriendInviteTips"), log.FName), () =>
            {
                GameInfo.Instance().CurBlackJackRoomLevel = log.RoomLevel;
                GameSvrLogic.Instance().ReqBJLoginRoom(log.Tid, log.GameId);
            }, () => { });
        }
    }
}
