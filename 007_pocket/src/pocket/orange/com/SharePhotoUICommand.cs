/*
 * Defines a share-photo command, the signal that carries a ShareUIInfo, and ShareUIInfo itself.
 * The command receives a ShareUIInfo by injection and, on Execute, looks up the GlobalObject scene
 * object. ShareUIInfo is a mutable record of match and share details: scene, combos, rank,
 * rewards, cue, levels, head URLs, league round and score text. Its defaults come from field
 * initializers.
 */
using strange.extensions.command.impl;
using UnityEngine;
using strange.extensions.injector;
using Newtonsoft.Json;

namespace pocket.orange.com
{
    public class SharePhotoUICommand : Command
    {
      
        [Inject]
        public ShareUIInfo ShareUIInfo { get; set; }
        public override void Execute()
        {
            GameObject go = GameObject.Find("GlobalObject");
          
        }
    }

    public class SharePhotoUISignal : strange.extensions.signal.impl.Signal<ShareUIInfo>
    {

    }

    public class ShareUIInfo
    {
        public ShareScene Scene = ShareScene.NONE;
        public int Combos = 0;
        public bool OneClearWin = false;
        public int SelfRank = 0;
        public int CoinsAdd = 0;
        public int ScoreAdd = 0;
        public int SnookerOneShotScore = 0;
        public int CueId = 0;
        public int CueDuration = 0;
        public bool isWin = false;
        public int myLevel = 0;
        public int friendLevel = 0;
        /// <summary>
        /// myHeadUrl, friendHeadUrl and scoreValue have no initializer and start as null.
        /// </summary>
        public string myHeadUrl;
        public string friendHeadUrl;
        public bool Knockouts = false;
        /// <summary>
        /// The default round, SEMIFINAL_WINNER, is also the enum's value 0.
        /// </summary>
        public LeagueRound Round = LeagueRound.SEMIFINAL_WINNER;
        public int LeagueAddPoint = 0;
        public int ticket = 0; 
        public string scoreValue;

        public const int PVP_COMBOS_COUNT = 4;
        public const int SNOOKER_SCORE = 30;
        /// <summary>
        /// The values are explicit integers, and NONE (0) is the default Scene.
        /// </summary>
        public enum ShareScene
        {
            NONE = 0,
            COMPOSE_CUE = 1,
            SCENE_PVP = 2,//三杆分享
            SCENE_FUN = 3,//无
            SCENE_MATCH = 4,//独中分享
            SCENE_SNOOKER = 5,
            ACTLOTTERY_CUE = 6,
            SCENE_FRIEND_PVP = 7,
            SCENE_FRIEND_SNOOKER = 8,
            SCENE_ALLIN = 9,
            SCENE_LEAGUE_8BALL = 10,
            SCENE_LEAGUE_SNOOKER = 11,
            TREASUREBOX_CUE = 12
        }
        public enum LeagueRound
        {
            SEMIFINAL_WINNER = 0,
            EIGHT_WINNER = 1
        }
    }
}
