/*
 * Converts text to and from Base64 with a caller-chosen encoding, which must be the same both
 * ways; "AB" in UTF-8 becomes "QUI=".
 */
using System;

public static class _Base64
{
    /// <summary>
    /// 加密
    /// </summary>
    /// <param name="inStr"></param>
    /// <param name="ecd"></param>
    /// <returns></returns>
    public static string ToBase64(string inStr, System.Text.Encoding ecd)
    {
        byte[] bs = ecd.GetBytes(inStr);
        return Convert.ToBase64String(bs);
    }

    /// <summary>
    /// 解密
    /// </summary>
    /// <param name="inStr"></param>
    /// <returns></returns>
    public static string FromBase64(string inStr, System.Text.Encoding ecd)
    {
        string outStr = string.Empty;
        // Null or empty input returns an empty string, and malformed Base64 makes FromBase64String
        // throw FormatException.
        if (!string.IsNullOrEmpty(inStr))
        {
            byte[] bs = Convert.FromBase64String(inStr);
            outStr = ecd.GetString(bs, 0, bs.Length);
        }
        return outStr;
    }
}
