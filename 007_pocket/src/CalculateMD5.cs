/*
 * Computes MD5 or SHA-1 digests of strings, the leading bytes of files, or whole streams, and
 * turns digest bytes into lowercase hexadecimal text. The string and file helpers hash with an MD5
 * provider and hex-encode the result with the "x2" format, so a 16-byte digest becomes 32
 * characters. HashData chooses its algorithm from a name that is matched without regard to case.
 * The public ByteArrayToHexString does its encoding by calling its private overload through
 * reflection.
 */
using System;
using System.IO;
using System.Reflection;  
using System.Security.Cryptography;

/// <summary>
/// md5计算文本或路径的MD5值。
/// </summary>
public class CalculateMD5 {
    public CalculateMD5() { }

    /// <summary>
    /// 计算一个字符串的md5值
    /// </summary>
    /// <param name="str"></param>
    /// <returns></returns>
    public static string GetMD5(string str) {
        string cl = string.Empty;
        // The string is hashed as UTF-8 bytes, so text outside ASCII gets a different digest than
        // it would under another encoding.
        byte[] s = System.Text.Encoding.GetEncoding("utf-8").GetBytes(str);
        MD5 md5 = new MD5CryptoServiceProvider();  
        byte[] b = md5.ComputeHash(s);

        for (int i = 0; i < b.Length; i++) {
            cl += b[i].ToString("x2");
        }
        return cl;
    }

    //计算资源的md5
    public static string GetMD5ByPath(string path, int count) {
        FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
        Byte[] retVal = new Byte[count];
        // A single Read of up to count bytes is made, and only the cnt bytes it returns are
        // hashed, so the digest covers at most the file's first count bytes. For example, a
        // 100-byte file read with count 4096 is hashed over just those 100 bytes.
        int cnt = file.Read(retVal, 0, count);
        Byte[] md5Val = MD5.ComputeHash(retVal, 0, cnt);
        string str = string.Empty;
        for (int i = 0; i < md5Val.Length; i++) {
            str += md5Val[i].ToString("x2");
        }
        file.Close();
        return str;
    }

    /// <summary>
    /// 得到文件的MD5哈希
    /// </summary>
    /// <param name="path">文件路径</param>
    /// <returns></returns> 
    public static byte[] GetMD5BytesByPath(string path, int count) {
        FileStream file = new FileStream(path, FileMode.Open, FileAccess.Read, FileShare.Read);
        MD5CryptoServiceProvider MD5 = new MD5CryptoServiceProvider();
        Byte[] retVal = new Byte[count];
        int cnt = file.Read(retVal, 0, count);
        // The file is hashed the same way as in GetMD5ByPath, but the raw 16 digest bytes are
        // returned instead of hex text.
        Byte[] md5Val = MD5.ComputeHash(retVal, 0, cnt);
        file.Close();
        return md5Val;
    }

    /// <summary>
    /// Hash值计算
    /// </summary>
    /// <param name="stream"></param>
    /// <param name="algName"></param>
    /// <exception cref="ArgumentNullException"></exception>
    /// <returns></returns>
    public static byte[] HashData(Stream stream, string algName) {
        if (algName == null) {
            throw new ArgumentNullException("algName 不能为 null");
        }
        HashAlgorithm ha;
        // The match ignores case, so "SHA1" or "Md5" both work and any other name throws. The
        // stream is hashed from its current position to its end.
        if (string.Compare(algName, "sha1", true) == 0) {
            ha = SHA1.Create();
        } else {
            if (string.Compare(algName, "md5", true) != 0) {
                throw new Exception("algName 只能使用 sha1 或 md5");
            }
            ha = MD5.Create();
        }
        return ha.ComputeHash(stream);
    }

    /// <summary>
    /// 字节数组转十六进制字符串
    /// </summary>
    /// <param name="buf"></param>
    /// <returns></returns>
    public static string ByteArrayToHexString(byte[] buf) {
        int size = 0;
        Type t = typeof(CalculateMD5);
        // Only the private two-argument overload matches Static together with NonPublic, so the
        // lookup by name finds a single method. Passing size 0 makes that overload encode the
        // whole buffer.
        MethodInfo m = t.GetMethod("ByteArrayToHexString", BindingFlags.Static | BindingFlags.NonPublic);
        return (string) m.Invoke(null, new object[] { buf, size });
    }

    private static string ByteArrayToHexString(byte[] buf, int size) {
        // A positive size encodes only the first size bytes; zero or a negative size falls back to
        // the full buffer length.
        int len = size > 0 ? size : buf.Length;
        System.Text.StringBuilder sb = new System.Text.StringBuilder(len * 2);
        for (int i = 0; i < len; i++) {
            sb.Append(buf[i].ToString("x2"));
        }
        return sb.ToString();
    }
}
