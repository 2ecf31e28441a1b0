using System.Collections.Generic;
using Pocket;
namespace pocket.orange.com
{
    /// <summary>
    /// Bankruptcy relief state; this interface has no setters, so through it state changes only via
    /// the two Sync methods.
    /// </summary>
    public interface IGoldBrokenModle
    {
		/// <summary>
		/// 总次数
		/// </summary>
		/// <value>The allnum.</value>
		int allnum{get;}

		/// <summary>
		/// nownum.
		/// </summary>
		/// <value>The nownum.</value>
		int nownum{get;}

        /// <summary>
        /// addMoney.
        /// </summary>
        /// <value>The addMoney.</value>
        int addMoney { get; }

        /// <summary>
        /// remainTime.
        /// </summary>
        /// <value>The remainTime.</value>
        int remainTime { get; }

		/// <summary>
		/// long, unlike the int counters around it.
		/// </summary>
		long currentMoney{get;}

		/// <summary>
		/// 剩余次数
		/// </summary>
		/// <value>The remainnum.</value>
		int remainnum{get;}

		/// <summary>
		/// periodTimes
		/// </summary>
		int periodTimes{get;}


		/// <summary>
		/// hasRecallUser ==1 added recall user
		/// </summary>
		/// <value>The recall result.</value>
		int hasRecallUser{get;}

		/// <summary>
		/// Gets the hasRecallUser with GrantNew
		/// </summary>
		/// <value>The recallUserReward.</value>
		int recallUserReward{get;}

		Goods good{get;}

		/// <summary>
		/// Both Sync methods take Dictionary&lt;string, object&gt;, so key names and value types
		/// are not checked at compile time.
		/// </summary>
		void SyncBrokenMessage(Dictionary<string,object> data);
		void SyncBankruptcyGrant(Dictionary<string,object> data);
    }
}
