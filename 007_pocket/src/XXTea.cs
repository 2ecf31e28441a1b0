/*
 * Encrypts and decrypts strings with XXTEA over 32-bit words. The public methods pack bytes
 * little-endian into words with ToUInt32Array, run the in-place rounds with the one four-word key,
 * and unpack the result with ToBytes. On decryption, ToBytes reads the trailing length word to cut
 * off the padding. Null or empty text is returned unchanged in both directions.
 */
using System;
using System.Text;

namespace utils.se.orange.com
{
    /// <summary>
    /// XXTEA (corrected block TEA) for the bodies of the HTTP interface calls: UTF-8 text in,
    /// Base64 text out, and back. The game's server and the client share the one key kept here.
    /// The plaintext length travels as the last 32-bit word of the block.
    /// </summary>
    public static class XXTea
    {
        private const uint Delta = 0x9E3779B9;
        private static readonly uint[] Key = ToUInt32Array(Encoding.UTF8.GetBytes("pocket.bj.xxtea!"), false); // 16 bytes: 4 words

        public static string Encrypt(string plain)
        {
            if (string.IsNullOrEmpty(plain))
            {
                return plain;
            }
            uint[] v = ToUInt32Array(Encoding.UTF8.GetBytes(plain), true);
            Encrypt(v);
            return Convert.ToBase64String(ToBytes(v, false));
        }

        public static string Decrypt(string cipher)
        {
            if (string.IsNullOrEmpty(cipher))
            {
                return cipher;
            }
            uint[] v = ToUInt32Array(Convert.FromBase64String(cipher.Trim()), false);
            Decrypt(v);
            byte[] plain = ToBytes(v, true);
            if (plain == null)
            {
                // A decrypted length word that cannot fit in the words before it makes ToBytes
                // return null, and that is reported as a format error instead of being returned as
                // text.
                throw new FormatException("XXTea: bad length word");
            }
            return Encoding.UTF8.GetString(plain);
        }

        private static uint MX(uint sum, uint y, uint z, int p, uint e)
        {
            // Mixes the neighbours y and z with the running sum and with the key word chosen by (p
            // & 3) ^ e, so each position and each round draws on the key differently.
            return (((z >> 5) ^ (y << 2)) + ((y >> 3) ^ (z << 4))) ^ ((sum ^ y) + (Key[(p & 3) ^ e] ^ z));
        }

        private static void Encrypt(uint[] v)
        {
            int n = v.Length - 1;
            if (n < 1)
            {
                return;
            }
            uint z = v[n], y, sum = 0, e;
            // The round count falls as the block grows: 3 words give 6 + 52 / 3 = 23 rounds, and
            // 13 words give 10. A block of fewer than two words is left unchanged.
            int p, q = 6 + 52 / (n + 1);
            while (q-- > 0)
            {
                sum += Delta;
                e = (sum >> 2) & 3;
                for (p = 0; p < n; p++)
                {
                    y = v[p + 1];
                    z = v[p] += MX(sum, y, z, p, e);
                }
                y = v[0];
                // The last word wraps round to mix with v[0], which ties the block into a ring.
                z = v[n] += MX(sum, y, z, p, e);
            }
        }

        private static void Decrypt(uint[] v)
        {
            int n = v.Length - 1;
            if (n < 1)
            {
                return;
            }
            uint z, y = v[0], e;
            int p, q = 6 + 52 / (n + 1);
            // Starts at the sum Encrypt ended with, q times Delta wrapped to 32 bits, and steps
            // down to zero, so the rounds are undone in reverse order.
            uint sum = (uint)(q * Delta);
            while (sum != 0)
            {
                e = (sum >> 2) & 3;
                for (p = n; p > 0; p--)
                {
                    z = v[p - 1];
                    y = v[p] -= MX(sum, y, z, p, e);
                }
                z = v[n];
                // After the loop p is 0, mirroring the wrap step that Encrypt made with p equal to
                // n.
                y = v[0] -= MX(sum, y, z, p, e);
                sum -= Delta;
            }
        }

        private static uint[] ToUInt32Array(byte[] data, bool includeLength)
        {
            int n = (data.Length + 3) >> 2;
            uint[] result = new uint[includeLength ? n + 1 : n];
            for (int i = 0; i < data.Length; i++)
            {
                // Byte i lands in word i / 4 at bit 8 × (i % 4). Five bytes fill word 0 and the
                // low byte of word 1; with includeLength, word 2 holds 5.
                result[i >> 2] |= (uint)data[i] << ((i & 3) << 3);
            }
            if (includeLength)
            {
                result[n] = (uint)data.Length;
            }
            return result;
        }

        private static byte[] ToBytes(uint[] data, bool includeLength)
        {
            int n = data.Length << 2;
            if (includeLength)
            {
                int m = (int)data[data.Length - 1];
                // The cast to int turns lengths above int.MaxValue negative, and the length must
                // leave room for its own word: 3 words give n = 12, so m may be at most 8.
                if (m < 0 || m > n - 4)
                {
                    return null;
                }
                n = m;
            }
            byte[] result = new byte[n];
            for (int i = 0; i < n; i++)
            {
                result[i] = (byte)(data[i >> 2] >> ((i & 3) << 3));
            }
            return result;
        }
    }
}
