/*
 * Mimics C helpers over arrays: memset overloads reset every element to its default, memcpy copies
 * a whole source array, and rand draws from one shared Random.
 */
using System;

public class CAndCPlusPlusTemplateFunc<T>
{
    public static void memset(T[] buff, int c)
    {
        Array.Clear(buff, 0, buff.Length);
    }

    public static void memset(T[,] buff, int c)
    {
        Array.Clear(buff, 0, buff.Length);
    }

    public static void memcpy(T[] targetBuff, T[] sourceBuff)
    {
        if (targetBuff.Length >= sourceBuff.Length)
        {
            Array.Copy(sourceBuff, targetBuff, sourceBuff.Length);
        }
        else
        {
            // A shorter target is left untouched, and only this log line records it.
            UnityEngine.Debug.Log("memcpy Error!" + sourceBuff);
        }
    }
}

public class CAndCPlusPlusFunc
{
    private static readonly System.Random random = new System.Random();

    static public int rand()
    {
        return random.Next();
    }
}
