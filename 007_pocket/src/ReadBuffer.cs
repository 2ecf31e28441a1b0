/// <summary>
/// The bytes an IResLoader reads a binary resource from, and how far it has read.
/// </summary>
public class ReadBuffer
{
    public byte[] Data;
    public int Position;

    public ReadBuffer(byte[] data)
    {
        Data = data;
    }
}
