using System.Collections.Generic;

namespace pocket.orange.com
{
    /// <summary>
    /// Activity state kept between screens: the total-charge activity (amount charged, prize
    /// taken, state per package: 0 not reached, 1 claimable, 2 claimed) and the lobby's activity
    /// counters.
    /// </summary>
    public class ActivityModel : IActivityModel
    {
        private bool _totalChargePrizeState;
        private int _totalChargeNum;
        private List<int> _packageStates = new List<int>();

        public bool NewActivityToCheck { get; set; }
        public int ActivityTotoalNumbers { get; set; }
        public bool HasActivityHot { get; set; }

        public void SetTotalChargePrizeState(bool state)
        {
            _totalChargePrizeState = state;
        }

        public bool GetTotalChargePrizeState()
        {
            return _totalChargePrizeState;
        }

        /// <summary>
        /// The highest package that can be claimed, or -1.
        /// </summary>
        public int GetTotalChargeBestPrizeIndex()
        {
            for (int i = _packageStates.Count - 1; i >= 0; i--)
            {
                if (_packageStates[i] == 1)
                {
                    return i;
                }
            }
            return -1;
        }

        public int GetTotalChargePackageState(int i)
        {
            return i >= 0 && i < _packageStates.Count ? _packageStates[i] : 0;
        }

        public int GetTotalChargeNum()
        {
            return _totalChargeNum;
        }
    }
}
