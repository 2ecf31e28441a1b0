/// <summary>
/// The chat side bar of the crazy room: the normal and classical rooms' side bar, sending through
/// the crazy room's protocol handler.
/// </summary>
public class BJackCrazyChatSideBarUI : BlackJackChatSideBarUI
{
    protected override void RequestChat(int type, int id, uint dstUin, byte[] message)
    {
        BJackCrazyNetHelper crazy = ProtocolManager.Instance().GetProtocol<BJackCrazyNetHelper>();
        if (crazy != null)
            crazy.RequestChat(type, id, dstUin, message);
    }
}
