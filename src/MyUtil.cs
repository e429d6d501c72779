/*
 * Static helpers for files, paths, platforms and enums. They cover hashing a file, building base
 * paths for persistent and streaming data, mapping a runtime platform to a folder name, checking
 * that a file exists and parsing an enum from its name.
 */
using System.IO;
using System.Text;
using System.Security.Cryptography;
using UnityEngine;
using System;

/// <summary>
/// 工具类
/// </summary>
public class MyUtil
{

    /// <summary>
    /// 通过文件名获取文件Md5值
    /// </summary>
    public static string Md5File(string file)
    {
        // Any failure to open or hash the file is rethrown as a plain Exception that keeps only
        // the inner message.
        try
        {
            FileStream fs = new FileStream(file, FileMode.Open);
            MD5 md5 = new MD5CryptoServiceProvider();
            byte[] retVal = md5.ComputeHash(fs);
            fs.Close();

            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < retVal.Length; i++)
            {
                // Each byte becomes two lowercase hex digits, so an MD5 digest always yields a
                // 32-character string.
                sb.Append(retVal[i].ToString("x2"));
            }
            return sb.ToString();
        }
        catch (Exception ex)
        {
            throw new Exception("md5file() fail, error:" + ex.Message);
        }
    }

    /// <summary>
    /// 加载资源路径
    /// </summary>
    public static string LoadResAssetsPath ()
	{
		// The trailing slash lets callers append a relative file name directly.
		return Application.persistentDataPath+"/" ;
	}

	/// <summary>
	/// 加载streamingfolder
	/// </summary>
	public static string LoadResAtStreamAssets () 
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// On Android the streaming assets sit inside the package, so the path is dataPath
			// followed by "!assets/".
			return Application.dataPath + "!assets/";
		}
		else
		{
			return Application.streamingAssetsPath + "/";
		}
	}

	/// <summary>
	/// 获取platform FOLDER
	/// </summary>
	public static string GetPlatformFolder (RuntimePlatform target) 
	{
		switch(target)
		{
		case RuntimePlatform.Android:       
			return "Android";
			
		case RuntimePlatform.IPhonePlayer:       
			return "IOS";
			
		case RuntimePlatform.WebGLPlayer:
			return "WebPlayer";
			
		case RuntimePlatform.WindowsPlayer:       
		case RuntimePlatform.WindowsEditor:
			return "Windows";
			
		case RuntimePlatform.OSXPlayer:
		case RuntimePlatform.OSXEditor:
			return "OSX";
			
		default:
			// Any platform without a case, such as Linux, gets null, so callers must check before
			// building a path.
			return null;
		}
	}

	/// <summary>
	/// 判断文件是否存在
	/// </summary>
	public static bool checkFileExist (String path) 
	{
		return File.Exists(path);
	}

    /// <summary>
    /// 解析字符串返回Enum类型    
    /// </summary>
    /// <typeparam name="T">Enum类型</typeparam>
    /// <param name="str">要解析的字符串</param>
    /// <returns>Enum类型值</returns>
    public static T StringToEnum<T>(string str)
    {
        // Enum.Parse is case-sensitive here and throws when the string names no member of T.
        return (T) Enum.Parse(typeof (T), str);
    }
}
