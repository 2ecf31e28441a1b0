/*
 * Contract for activity state: total-charge prize state and indices, a new-activity check flag, a
 * total count and a hot flag.
 */
namespace pocket.orange.com
{
    public interface IActivityModel
    {
        void SetTotalChargePrizeState(bool state);
        bool GetTotalChargePrizeState();
        int GetTotalChargeBestPrizeIndex();
        int GetTotalChargePackageState(int i);
        int GetTotalChargeNum();
        bool NewActivityToCheck { get; set; }
        int ActivityTotoalNumbers { get; set; }
        bool HasActivityHot { get; set; }
    }
}
