using System;

namespace utils.se.orange.com
{
    /// <summary>
    /// Collects the bytes SocketBase reads and hands out whole frames: a frame is a 4-byte
    /// big-endian length (the bytes after it) followed by that many bytes, and GetData returns it
    /// head included, as LotusProtocolProxy.DecodePackage reads it.
    /// </summary>
    public class DataBuffer
    {
        private const int LengthSize = 4;
        private byte[] _buff;
        private int _count;

        public DataBuffer(int initialCapacity)
        {
            _buff = new byte[Math.Max(initialCapacity, LengthSize)];
        }

        public void AddBuffer(byte[] src, int len)
        {
            if (_count + len > _buff.Length)
            {
                Array.Resize(ref _buff, Math.Max(_buff.Length * 2, _count + len));
            }
            Array.Copy(src, 0, _buff, _count, len);
            _count += len;
        }

        public bool GetData(out sSocketData data)
        {
            data = new sSocketData();
            if (_count < LengthSize)
            {
                return false;
            }
            int bodyLen = (_buff[0] << 24) | (_buff[1] << 16) | (_buff[2] << 8) | _buff[3];
            int frameLen = LengthSize + bodyLen;
            if (bodyLen < 0 || _count < frameLen)
            {
                return false;
            }
            data._data = new byte[frameLen];
            Array.Copy(_buff, 0, data._data, 0, frameLen);
            data._buffLength = frameLen;
            data._dataLength = bodyLen;
            _count -= frameLen;
            Array.Copy(_buff, frameLen, _buff, 0, _count);
            return true;
        }
    }
}
