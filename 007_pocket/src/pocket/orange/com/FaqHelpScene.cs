namespace pocket.orange.com
{
    public enum FaqHelpScene
    {
        Recharge = 1,   //充值
        /// <summary>
        /// Members after Recharge are implicit: Backpack is 2, and so on up to PVP at 6.
        /// </summary>
        Backpack,       //背包
        Market,         //商店
        Activity,       //活动
        Login,          //登录异常
        PVP,            //pvp
    }
}
