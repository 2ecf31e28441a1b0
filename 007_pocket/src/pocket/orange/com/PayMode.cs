namespace pocket.orange.com
{
    /// <summary>
    /// 支付类型
    /// </summary>
    public enum PayMode
    {
        // Checkout
        Checkout = 12,
        // 苹果
        IOS = 99,
        // payssion
        Payssion = 330,
        // bluepay
        Bluepay = 240,
        // 12call
        OneTwoCall = 241,
		// TrueMoney
		TrueMoney = 242,
		//九游
		JiuYou = 340,
		// Thai wallet and Momo ask for a wallet number first; ZaloPay pays through the BluePay SDK
		ThaiWallet = 243,
		Momo = 610,
		ZaloPay = 611,
        /// <summary>
        /// Ids are explicit and unordered, so a new one needs a number no other member uses.
        /// </summary>
        Mol12call = 600,

    }
}
