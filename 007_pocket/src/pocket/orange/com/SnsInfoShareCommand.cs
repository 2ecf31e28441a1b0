/*
 * Declares an SNS share command, the SnsInfo payload it receives by injection, and a signal type
 * carrying that payload. Execute returns at once when GameInfo reports sharing disabled. SnsInfo
 * holds share text, an image path or bytes, and a MediaTag. GetMediaTag maps the tag to a string
 * key, does not use its platform argument, and returns an empty string for unlisted values.
 */
using strange.extensions.command.impl;
using strange.extensions.signal.impl;

namespace pocket.orange.com
{
    public class SnsInfoShareCommand : Command
    {
        private const int RETRY_COUNT = 3;

        public static byte[] IconBytes = null;

        [Inject]
        public SnsInfo Info { get; set; }

        public override void Execute()
        {
            if (!GameInfo.Instance().ShareActionEnabled)
            {
                return;
            }
        }
    }
}

public class SnsInfo
{
    public string Fopenid;
    public string Title;
    public string Summary;
    public string imgFilePath;
    public byte[] imageData;
    public MediaTag tag = MediaTag.MSG_HEART_SEND;
    public string WXMediaId = "YOUR_WX_MEDIA_ID";

    public string GetMediaTag(int platform)
    {
        switch (tag)
        {
            case MediaTag.MSG_INVITE:
                return "MSG_INVITE";
            case MediaTag.MSG_FRIEND_EXCEED:
                // The returned keys differ in case from the enum names, so MSG_FRIEND_EXCEED maps
                // to "MSG_friend_exceed".
                return "MSG_friend_exceed";
            case MediaTag.MSG_HEART_SEND:
                return "MSG_heart_send";
            default:
                return string.Empty;
        }
    }

    public enum MediaTag
    {
        MSG_INVITE = 0,
        MSG_HEART_SEND = 1,
        MSG_FRIEND_EXCEED = 2
    }
}

public class SnsInfoShareSignal : Signal<SnsInfo>
{
}
