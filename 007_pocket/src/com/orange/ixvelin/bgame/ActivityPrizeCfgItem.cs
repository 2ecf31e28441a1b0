using System.Security;
using System.Security.Cryptography;

namespace com.orange.ixvelin.bgame
{
	/// <summary>
	/// A plain config record holding a prize's ID, name, count and duration, with no methods.
	/// </summary>
	public class ActivityPrizeCfgItem : TConfig
	{
		public const int MAX_ACT_PRIZE_NUM = 5;
		public const int MAX_ITEM_SHOW_NAME_LEN = 40;
		public int ID;
		public string Name;
		public int Count;
		public int Duration;
	};
}
