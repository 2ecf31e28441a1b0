using System;
using System.Text;

namespace utils.se.orange.com
{
    /// <summary>
    /// Byte helpers of the socket layer: the frame head is big-endian, BitConverter gives the
    /// machine's order, so the head's ints are reversed in place.
    /// </summary>
    public static class ByteConverter
    {
        public static void ReverseBytes(byte[] bytes)
        {
            if (BitConverter.IsLittleEndian)
            {
                Array.Reverse(bytes);
            }
        }

        public static string ByteToHex(byte[] bytes, int len)
        {
            StringBuilder sb = new StringBuilder(len * 3);
            for (int i = 0; i < len && i < bytes.Length; i++)
            {
                sb.Append(bytes[i].ToString("x2")).Append(' ');
            }
            return sb.ToString();
        }
    }
}
