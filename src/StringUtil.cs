/*
 * Text helpers for localized strings. Lookups pull an entry by numeric id from the server or
 * client language table, turn literal backslash-n into newlines and can fill "s%" placeholders
 * with arguments. FitNumber shortens large counts to units of ten thousand.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System;
using UnityEngine;

public class StringUtil
{
    public StringUtil()
    {
    }

    /// <summary>
    /// 替换字符串
    /// </summary>
    public static string replaceString(string content, params object[] strParam)
    {
        string value = string.Empty;
        // Splitting on "s%" leaves the text between markers, e.g. "Got s% gold" gives "Got " and "
        // gold". Argument i is appended after piece i, so 5 yields "Got 5 gold".
        string[] arrStr = Regex.Split(content, "s%");
        // With no marker there is a single piece, and any arguments are ignored.
        if (strParam != null && arrStr.Length > 1)
        {
            for (int i = 0; i < strParam.Length; i++)
            {
                arrStr[i] += strParam[i].ToString();
            }
        }

        for (int i = 0; i < arrStr.Length; i++)
        {
            value += arrStr[i];
        }
        // Entries store line breaks as the two characters backslash and n, and these become real
        // newlines here.
        return value.Replace("\\n", "\n");
    }



    //替换字符串
    public static string replaceString(string content, List<string> strParam)
    {
        string value = string.Empty;
        // If appending an argument fails, the catch logs it and the result stays empty, since
        // pieces are joined only after all arguments are in place.
        try
        {
            string[] arrStr = Regex.Split(content, "s%");
            if (strParam != null)
            {
                for (int i = 0; i < strParam.Count; i++)
                {
                    arrStr[i] += strParam[i].ToString();
                }
            }

            for (int i = 0; i < arrStr.Length; i++)
            {
                value += arrStr[i];
            }
        }
        catch (Exception e)
        {
            Debug.LogError(e.Message);
            Debug.LogError(e.StackTrace);
        }
        return value.Replace("\\n", "\n");
    }

    public static string readSeverLanguage(int id)
    {
        // The id is turned into a string key, and the text is read from the column of the server
        // table named here.
        string value = ConfigDataHelper.GetInstance().GetValue("language_zh_server", id + string.Empty, "字符串内容");
        if (string.IsNullOrEmpty(value))
        {
            Debug.LogError("找不到服务器的语言包：" + id);
            return string.Empty;
        }
        return value.Replace("\\n", "\n");
    }

    public static string readSeverLanguage(int id, params object[] strParam)
    {
        // Newlines are already converted by the single-argument lookup before placeholders are
        // filled.
        string value = readSeverLanguage(id);
        if (string.IsNullOrEmpty(value))
        {
            Debug.LogError("找不到服务器的语言包：" + id);
            return string.Empty;
        }
        return replaceString(value, strParam);
    }

    public static string readClientLanguage(int id)
    {
        string value = ConfigDataHelper.GetInstance().GetValue("language_zh_client", id + string.Empty, "字符串内容");
        if (string.IsNullOrEmpty(value))
        {
            Debug.LogError("找不到客户端的语言包：" + id);
            return string.Empty;
        }
        return value.Replace("\\n", "\n");
    }

    public static string readClientLanguage(int id, params object[] strParam)
    {
        string value = readClientLanguage(id);
        if (string.IsNullOrEmpty(value))
        {
            Debug.LogError("找不到客户端的语言包：" + id);
            return string.Empty;
        }
        return replaceString(value, strParam);
    }

    /// <summary>
    /// Values above 10000 are shown in units of ten thousand, rounded, e.g. 123456 gives "12万".
    /// Others are truncated to an int, so 10000 stays "10000".
    /// </summary>
    public static string FitNumber(float num)
    {
        if (num > 10000)
        {
            return (num / 10000f).ToString("0") + "万";
        }
        return ((int)num).ToString();
    }
}
