/// <summary>
/// String fields for one mail; Status "1" is handled as an unclaimed reward and "3" as read.
/// </summary>
public class MailDetailInfo
{
    public string Id;
    public string Type;
    public string Content;
    public string Status;
    public string Reward;
    public string From;
    public string Time;
}
