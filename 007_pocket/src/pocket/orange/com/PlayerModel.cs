/*
 * Holds the local player's pocket info, an array of other players' pocket infos, and three plain
 * flags or counters. Setting PlayerPocketInfo also copies its experience into the GameInfo
 * singleton, so the two only stay in step when writes go through that setter.
 */
using Pocket;

namespace pocket.orange.com
{
    public class PlayerModel : IPlayerModel
    {
        #region IPlayerModel implementation
        private CPocketPlayerInfo[] _gamePocketInfos;

        public string data { get; set; }

        /// <summary>
        /// Linear scan that skips empty slots and returns the first entry whose ullUin equals uin.
        /// It returns null when the array is null, empty or has no match, e.g. right after
        /// construction, when all four slots are still null.
        /// </summary>
        public CPocketPlayerInfo GetOtherPocketInfo(uint uin)
        {
            if (_gamePocketInfos != null && _gamePocketInfos.Length > 0)
            {
                for (int i = 0; i < _gamePocketInfos.Length; i++)
                {
                    if (_gamePocketInfos[i] != null&&_gamePocketInfos[i].ullUin == uin)
                        return _gamePocketInfos[i];
                }
            }
            return null;
        }

        private CPocketPlayerInfo _playerPocketInfo;
        public CPocketPlayerInfo PlayerPocketInfo
        { 
            get
            {
                return _playerPocketInfo;
            }
            set
            {
                // The value must be non-null, because its iExp is read on the next line and
                // copied, cast to uint, into GameInfo.Exp.
                _playerPocketInfo = value;
                GameInfo.Instance().Exp =(uint) _playerPocketInfo.iExp;
            }
        }


        public CPocketPlayerInfo[] OtherPocketInfo
        { 
            get
            {
                return _gamePocketInfos;
            }
                set
            {
                // Replaces the whole array, so its length need not stay at four.
                _gamePocketInfos = value;
            }
        }

        private int _brokenLeft;
        public int BrokenLeft
        {
            get
            {
                return _brokenLeft;
            }
            set
            {
                _brokenLeft = value;
            }
        }

        private bool _isFirstBroken = false;
        public bool IsFirstBroken
        {
            get
            {
                return _isFirstBroken;
            }
            set
            {
                _isFirstBroken = value;
            }
        }

        private bool _isGoldLock = false;
        public bool IsGoldLock
        {
            get
            {
                return _isGoldLock;
            }
            set
            {
                _isGoldLock = value;
            }
        }

		#endregion

        public PlayerModel()
        {
            _gamePocketInfos = new CPocketPlayerInfo[4];
        }
    }
}
