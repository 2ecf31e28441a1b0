/*
 * Payment currency codes numbered 1 to 4, so the default value 0 names no member.
 */
namespace pocket.orange.com
{

    public enum PAY_TYPE
    {
        //这个是用来交换的
        DIAMOND = 1,
        GOLD = 2,
        StarCoin = 3,
        //这个是用来购买钻石的
        RMB = 4
    }
}
