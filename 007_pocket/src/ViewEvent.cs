/// <summary>
/// What the profile card's VIP button asks for: the VIP message, or opening the VIP purchase.
/// </summary>
public enum ViewEvent
{
    MSGVIP,
    OpenVip,
}
