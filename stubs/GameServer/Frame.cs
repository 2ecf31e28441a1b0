// Stands in for the game's server: the game protocol's frame (head, checksum and byte maps) as the
// client's LotusProtocolProxy writes and reads it.
using System;
using System.IO;

namespace GameServer
{
    /// <summary>
    /// The game protocol's frame as the client's LotusProtocolProxy builds and reads it:
    /// 4-byte big-endian length of what follows, 'S' 'T' 0x01, a checksum byte (minus the sum of
    /// the plain body bytes), the big-endian cmd, then the body with each byte put through the
    /// send map. The receive map is the send map's inverse.
    /// </summary>
    public static class Frame
    {
        public const int HeadLen = 12;

        private const string SendMapHex =
            "adcd41a5d64aa1c89bd51024e38fdbdf06e45fe9e71cc4f089620e5c368c4787" +
            "7802cc95eda31d447b234d123094b0e5c50cfb527596e1ea4831bbb313a70871" +
            "d99232c18ab1e274229fc951a939ebfab56b6e7626caaa252f49bd295d59854c" +
            "4e53f41ebfb79d93b44b7c5490d4a01a00bab6c682c32d99f80b281411218840" +
            "38dd5aae84796d6ca627bcdec00f658d97d15e64342b73a291f33763f2cf809e" +
            "ac7fc720ce5766d8450dd0fd42bef907ab3ea477fc7e3c3a2cb29a9cb904432a" +
            "7a157018166a03da8b7d6fd256cb193f01ef4605604f6958d3affff555358e72" +
            "f6091786c25be0502e83f71beed7f1ecb8e8810a61a8e633fe3b1fdc3d986768";

        private static readonly byte[] SendMap = Convert.FromHexString(SendMapHex);
        private static readonly byte[] RecvMap = Invert(SendMap);

        private static byte[] Invert(byte[] map)
        {
            byte[] inv = new byte[256];
            for (int i = 0; i < 256; i++)
            {
                inv[map[i]] = (byte)i;
            }
            return inv;
        }

        public static byte[] Encode(int cmd, byte[] body)
        {
            byte[] frame = new byte[HeadLen + body.Length];
            WriteInt(frame, 0, frame.Length - 4);
            frame[4] = 0x53;
            frame[5] = 0x54;
            frame[6] = 0x01;
            byte sum = 0;
            for (int i = 0; i < body.Length; i++)
            {
                sum += body[i];
                frame[HeadLen + i] = SendMap[body[i]];
            }
            frame[7] = (byte)-sum;
            WriteInt(frame, 8, cmd);
            return frame;
        }

        /// <summary>Reads one frame; null at the end of the stream. A frame whose checksum
        /// fails gives ok = false.</summary>
        public static byte[] Read(Stream s, out int cmd, out bool ok)
        {
            cmd = 0;
            ok = false;
            byte[] len = new byte[4];
            if (!ReadFull(s, len))
            {
                return null;
            }
            int rest = ReadInt(len, 0);
            if (rest < HeadLen - 4)
            {
                return null;
            }
            byte[] frame = new byte[4 + rest];
            Array.Copy(len, frame, 4);
            if (!ReadFull(s, frame, 4))
            {
                return null;
            }
            cmd = ReadInt(frame, 8);
            byte[] body = new byte[frame.Length - HeadLen];
            byte check = frame[7];
            for (int i = 0; i < body.Length; i++)
            {
                body[i] = RecvMap[frame[HeadLen + i]];
                check += body[i];
            }
            ok = check == 0;
            return body;
        }

        private static bool ReadFull(Stream s, byte[] buf, int offset = 0)
        {
            while (offset < buf.Length)
            {
                int n = s.Read(buf, offset, buf.Length - offset);
                if (n <= 0)
                {
                    return false;
                }
                offset += n;
            }
            return true;
        }

        private static void WriteInt(byte[] b, int at, int v)
        {
            b[at] = (byte)(v >> 24);
            b[at + 1] = (byte)(v >> 16);
            b[at + 2] = (byte)(v >> 8);
            b[at + 3] = (byte)v;
        }

        private static int ReadInt(byte[] b, int at)
        {
            return (b[at] << 24) | (b[at + 1] << 16) | (b[at + 2] << 8) | b[at + 3];
        }
    }
}
