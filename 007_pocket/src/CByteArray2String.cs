/*
 * Turns zero-padded byte buffers into strings, and re-encodes strings between UTF-8 and the
 * platform default encoding. The sbyte and GBK-named overloads all find the first zero byte, copy
 * the bytes before it and decode that prefix. The byte[] Convent instead decodes the whole buffer
 * as UTF-8 and trims trailing NULs. A null buffer yields an empty string.
 */
using System;
using System.Text;

public class CByteArray2String
{
    public static string Convent(byte[] byteArray)
    {
        if (byteArray == null)
        {
            return string.Empty;
        }
        // Trimming runs after decoding, so a zero in the middle stays in the string, unlike the
        // overloads that stop at the first zero.
        return Encoding.UTF8.GetString(byteArray).TrimEnd('\0');
    }

    public static string Convent(sbyte[] byteArray)
    {
        if (byteArray == null)
        {
            return string.Empty;
        }
        int index = 0;
        int len = byteArray.Length;
        // After the loop, index is the count of bytes before the first zero, or the full length if
        // there is none; e.g. {65,66,0,67} gives 2, so two bytes are decoded.
        for (index = 0; index < len; index++)
        {
            if (byteArray[index] == 0)
            {
                break;
            }
        }
        byte[] tmp = new byte[index];
        for (int i = 0; i < index; i++)
        {
            // In the default unchecked context the cast keeps the bit pattern, so -1 becomes 255
            // rather than throwing.
            tmp[i] = (byte)byteArray[i];
        }
        return Encoding.UTF8.GetString(tmp);
    }

    public static string ConventFromGBK(sbyte[] byteArray)
    {
        if (byteArray == null)
        {
            return string.Empty;
        }
        int index = 0;
        int len = byteArray.Length;
        for (index = 0; index < len; index++)
        {
            if (byteArray[index] == 0)
            {
                break;
            }
        }
        byte[] tmp = new byte[index];
        for (int i = 0; i < index; i++)
        {
            tmp[i] = (byte)byteArray[i];
        }
        // Encoding.Default decides the result, so the same bytes may decode differently across
        // runtimes.
        return Encoding.Default.GetString(tmp);
    }

    public static string ConventFromGBK(byte[] byteArray)
    {
        if (byteArray == null)
        {
            return string.Empty;
        }
        int index = 0;
        int len = (int)byteArray.Length;
        for (index = 0; index < len; index++)
        {
            if (byteArray[index] == 0)
            {
                break;
            }
        }
        byte[] tmp = new byte[index];
        for (int i = 0; i < index; i++)
        {
            tmp[i] = byteArray[i];
        }
        return Encoding.Default.GetString(tmp);
    }

    public static string GB2312ToUtf8(string gb2312String)
    {
        Encoding fromEncoding = Encoding.Default;
        Encoding toEncoding = Encoding.UTF8;
        return EncodingConvert(gb2312String, fromEncoding, toEncoding);
    }

    public static string Utf8ToGB2312(string utf8String)
    {
        Encoding fromEncoding = Encoding.UTF8;
        Encoding toEncoding = Encoding.Default;
        return EncodingConvert(utf8String, fromEncoding, toEncoding);
    }

    /// <summary>
    /// Characters the target encoding cannot represent are handled by that encoding's fallback
    /// during Convert.
    /// </summary>
    public static string EncodingConvert(string fromString, Encoding fromEncoding, Encoding toEncoding)
    {

        //将字符串编码为fromEncoding的字节数组。
        byte[] fromBytes = fromEncoding.GetBytes(fromString);
        //转化 fromBytes的编码格式。到toEncoding
        byte[] toBytes = Encoding.Convert(fromEncoding, toEncoding, fromBytes);
        //将已转换的字节数组解码为指定的编码格式。
        string returnString = toEncoding.GetString(toBytes);
        return returnString;

    }

    public static void ExampleLoadFromGBK()
    {
    }

    public static void ExampleLoadFromUTF8()
    {
        byte[] pBuff = new byte[10];
        pBuff[0] = 228;
        pBuff[1] = 191;
        pBuff[2] = 138;
        pBuff[3] = 230;
        pBuff[4] = 157;
        pBuff[5] = 176;
        pBuff[6] = 0;
        // Runs the byte[] overload on a buffer with a zero at index 6; the zeros after it become
        // NULs that TrimEnd removes.
        string sRetGB2312 = CByteArray2String.Convent(pBuff);
    }
}
