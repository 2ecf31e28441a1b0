namespace com.orange.ixvelin.bgame
{
	/// <summary>
	/// A row of the "WheelActivity" config, read by WheelActivityLoader: the wheel activity's id,
	/// its packet and activity ids, the icon and name shown and the fee type.
	/// </summary>
	public class TWheelActivity : TConfig
	{
		public int ID;
		public int PacketID;
		public string ShowName;
		public int ShowIcon;
		public int ActivityID;
		public int FeeType;
	}
}
