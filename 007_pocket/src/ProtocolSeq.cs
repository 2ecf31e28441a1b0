/// <summary>
/// 协议序列号生成
/// </summary>
public class ProtocolSeq
{
    private static uint seq = 1000;

    public static uint GetNextSeq()
    {
        // Resets to 1000 at int.MaxValue, so returned values run from 1001 to int.MaxValue.
        if (seq >= int.MaxValue)
        {
            seq = 1000;
        }
        seq = seq + 1;
        return seq;
    }
}
