/*
 * An internal class that holds no state and declares only an empty constructor.
 */
using pocket.orange.com.Game;


internal class ProtocolComDefine
{
	public ProtocolComDefine ()
	{
	}
}
