using UnityEngine;

namespace pocket.orange.com
{
    /// <summary>
    /// The blackjack tutorial pages (welcome, introduction, two questions and their answers),
    /// shown by one BlackJackTutorialsMgr pop-up. While they show, IsTutorialIntroductionAndQuestion
    /// holds and the game music is lowered.
    /// </summary>
    public class TutorialManager
    {
        private static TutorialManager _instance;

        private BlackJackTutorialsMgr _mgr;

        /// <summary>
        /// Whether the server lets this player see the new tutorial (from the login reply).
        /// </summary>
        public bool IsOpenNewTutorial { get; set; }

        /// <summary>
        /// Which question the answer page answers (1 or 2).
        /// </summary>
        public int BlackJackAnswerNumber { get; set; }

        public bool IsTutorialIntroductionAndQuestion { get; private set; }

        public static TutorialManager GetInstance()
        {
            if (_instance == null)
                _instance = new TutorialManager();
            return _instance;
        }

        /// <summary>
        /// Opens the pages at step, creating the pop-up ("UIView/BlackJackTutorialsMgr") the first
        /// time.
        /// </summary>
        public void ShowTutorialBlackJack(TutorialNewStep step)
        {
            if (_mgr == null)
            {
                Asset asset = AssetManager.GetInstance().LoadAsset("BlackJackTutorialsMgr", eAssetType.UIPrefab);
                GameObject go = asset == null ? null : asset.Instantiate() as GameObject;
                if (go == null)
                {
                    Log.E(ELogTag.Tutorial, "No tutorial pages for step {0}", step);
                    return;
                }
                PopUpManager.GetInstance().AddPopUp(go, true);
                go.transform.localPosition = Vector3.zero;
                go.transform.localScale = Vector3.one;
                _mgr = go.GetComponent<BlackJackTutorialsMgr>();
            }
            IsTutorialIntroductionAndQuestion = true;
            GameSound.Instance.ProcessTutorialMusicsVolume();
            _mgr.ShowMainView(step);
        }

        public void PlayTutorialAutioBlackJack(TutorialNewStep step)
        {
            if (_mgr != null)
                _mgr.PlayTutorialSound(step);
        }

        /// <summary>
        /// Starts the guided first game against robots, at the cheapest normal room's table.
        /// </summary>
        public void OpenTutorialBlackJackForce()
        {
            TutorialSystem.GetInstance().IsTutorial = true;
            TutorialSystem.GetInstance().IsGuideGame = true;
            TutorialSystem.GetInstance().CurGameIdx = 1;

            BJackModel model = DataReader.GetInstance().GetBJackModel();
            System.Collections.Generic.List<global::com.orange.ixvelin.bgame.RoomShow> rooms = model.GetRoomListCfg(GameInfo.BlackJackMode.BlackJack_Normal);
            if (rooms == null || rooms.Count == 0)
                return;
            global::com.orange.ixvelin.bgame.RoomShow room = System.Linq.Enumerable.First(System.Linq.Enumerable.OrderBy(rooms, r => r.EntryFee));
            GameState.GetInstance().CurGameMode = HOME_GAME_MODE.HOMEMODE_BLACKJACK;
            model.RoomId = room.SceneId;
            GameSvrLogic.Instance().ReqTOUserEnterRoom(room.SceneId, GameInfo.BlackJackMode.BlackJack_Normal);
        }

        /// <summary>
        /// Closes the pages; finished marks the tutorial as seen by this player, so the day-login
        /// panel does not offer it again.
        /// </summary>
        public void CloseTutorialsBlackJack(bool finished)
        {
            if (finished)
                GameSetting.SaveIntData("isFirstTutorial", (int)GameInfo.Instance().Uin);
            CloseMainView();
        }

        public void CloseMainView()
        {
            if (_mgr != null)
            {
                PopUpManager.GetInstance().RemovePopUp(_mgr.gameObject);
                _mgr.Close();
                _mgr = null;
            }
            if (IsTutorialIntroductionAndQuestion)
            {
                IsTutorialIntroductionAndQuestion = false;
                GameSound.Instance.ProcessTutorialMusicsVolume();
            }
        }
    }
}
