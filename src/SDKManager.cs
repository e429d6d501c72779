/*
 * Talks to the platform's HTTP service for login and ordering. Both requests build a LitJson
 * object and sign it with an uppercase MD5 over '#'-joined fields, the pelvavoScrect value and the
 * length of the unsigned JSON. Each is posted as a 4-byte length followed by UTF-8 JSON, and
 * replies come back in the same framing. A successful login stores user fields in
 * GlobalDataManager.pelvavoLoginObject and posts loginPlatformSuccess; a successful order stores
 * the order number and hands off to the Android pay call.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using LitJson;

public class PelvavoPayObject
{
    public static string productId;
    public static int amount;
    public static string orderNum;
    public static string productName;
    public static string callbackUrl;
    public static int goodCount;

    /// <summary>
    /// Joins the fields with '#' in this order; productId is not included.
    /// </summary>
    public static string toString()
    {
        return amount + "#" + orderNum + "#" + productName + "#" + callbackUrl + "#" + goodCount;
    }
}

public class SDKManager : MonoBehaviour
{
    /// <summary>
    /// Set in Start, so callers see null until this object has started; DontDestroyOnLoad keeps it
    /// across scene loads.
    /// </summary>
    public static SDKManager instance;

    private static int msgId_order = 107;
    private static int gameId = 2;
    public static int msgId_login = 106;
    public static string channelId = "1000";
    private static string pelvavoScrect = "YOUR_PLATFORM_SECRET".ToUpper();

    void Start()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// message must be "sdk,uin,sess"; fewer than three comma-separated parts throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void loginPlatform(string message)
    {
        Debug.Log("can shu:" + message.Split(',')[0]);
        JsonData platParam = new JsonData();
        string[] param = message.Split(',');
        string sdk = param[0];
        string uin = param[1];
        string sess = param[2];
        platParam["sdk"] = sdk;
        platParam["uin"] = uin;
        platParam["sess"] = sess;

        JsonData data = new JsonData();
        data["msgId"] = msgId_login;
        data["channelId"] = channelId;
        data["gameId"] = gameId;
        // platParam is embedded as a JSON string, not a nested object, so it appears escaped
        // inside the outer JSON.
        data["platParam"] = platParam.ToJson();

        // len is measured before the sign field is added; an unsigned JSON of 120 characters makes
        // the signed string end in "#120".
        int len = data.ToJson().Length;
        string signstr = channelId + "#" + gameId + "#" + pelvavoScrect + "#" + len;

        // The whole string is uppercased before hashing, and the hex digest is uppercased after.
        signstr = MD5Util.HashString(signstr.ToUpper()).ToUpper();
        data["sign"] = signstr;

        string postDataJson = data.ToJson();
        byte[] btctt = System.Text.Encoding.UTF8.GetBytes(postDataJson);
        ByteBuffer buffer = ByteBuffer.Allocate(4 + btctt.Length);
        // The prefix is the JSON string's character count written as a 4-byte int, and the UTF-8
        // bytes follow.
        buffer.WriteInt(postDataJson.Length);
        buffer.WriteBytes(btctt);
        byte[] content = buffer.ToArray();
        StartCoroutine(sendPostLogin(content));
    }

    IEnumerator sendPostLogin(byte[] content)
    {
        // The lock screen covers the request and is lifted whether or not the request fails.
        GameManager.ShowLockScreen();
        WWW www = new WWW(Config.PlatformUrl, content);
        yield return www;
        GameManager.HideLockScreen();
        ByteBuffer buffer = ByteBuffer.Allocate(www.bytes);
        // On error the body is ignored and the WWW error text is shown.
        if (www.error != null)
        {
            TipsPanel.instance.ShowPanel(www.error);
        }
        else
        {
            // Reads the length prefix and then exactly that many bytes before parsing the JSON;
            // bool.Parse accepts "True" or "true" for isSuccess.
            int len = buffer.ReadInt();
            byte[] data = new byte[len];
            buffer.ReadBytes(data, 0, len);
            string result = Encoding.UTF8.GetString(data);
            JsonData jsonData = JsonMapper.ToObject(result);
            bool isSuccess = bool.Parse(jsonData["isSuccess"].ToString());
            Debug.Log(isSuccess);
            if (isSuccess == true)
            {
                Debug.Log("loginPlat success");
                GlobalDataManager.pelvavoLoginObject.userId = jsonData["userId"].ToString();
                GlobalDataManager.pelvavoLoginObject.playerId = jsonData["playerId"].ToString();
                GlobalDataManager.pelvavoLoginObject.signCode = jsonData["signCode"].ToString();
                GlobalDataManager.pelvavoLoginObject.loginTime = long.Parse(jsonData["loginTime"].ToString());
                // channelId comes from this class, not from the reply; LoginSDKPanel.loginGame
                // later sends these stored fields.
                GlobalDataManager.pelvavoLoginObject.channelId = channelId;
                MessageCenter.GetInstance().PostEvent("loginPlatformSuccess");
            }
            else
            {
                Debug.Log("登陆平台失败");
                TipsPanel.instance.ShowPanel("登陆平台失败");
            }

        }
    }

    /// <summary>
    /// platParam is passed through as given, and the lock screen stays up until sendPostOrder gets
    /// a reply.
    /// </summary>
    public void addOrder(string platParam, string productId)
    {
        Debug.Log("addOrder");
        GameManager.ShowLockScreen();
        JsonData data = new JsonData();
        string serverId = GlobalDataManager.pelvavoLoginObject.serverId.ToString();
        // key is the server id string, so the server id appears twice; for server 1 the signed
        // string reads channel#player#2#1#1#… before the secret and length.
        string key = serverId;
        string playerId = GlobalDataManager.pelvavoLoginObject.playerId.ToString();
        data["msgId"] = msgId_order;
        data["channelId"] = channelId;
        data["playerId"] = playerId;
        data["gameId"] = gameId;
        data["serverId"] = serverId;
        data["key"] = serverId;
        data["platParam"] = platParam;

        int len = data.ToJson().Length;
        string signstr = channelId + "#" + playerId + "#" + gameId + "#" + serverId + "#" + key + "#" + pelvavoScrect + "#" + len;

        signstr = MD5Util.HashString(signstr.ToUpper()).ToUpper();
        data["sign"] = signstr;

        string postDataJson = data.ToJson();
        Debug.Log(postDataJson);
        byte[] btctt = System.Text.Encoding.UTF8.GetBytes(postDataJson);
        ByteBuffer buffer = ByteBuffer.Allocate(4 + btctt.Length);
        buffer.WriteInt(postDataJson.Length);
        buffer.WriteBytes(btctt);
        byte[] content = buffer.ToArray();
        StartCoroutine(sendPostOrder(content));
    }

    IEnumerator sendPostOrder(byte[] content)
    {
        Debug.Log("sendPostOrder");
        // Waits one frame before the request starts.
        yield return 0;
        WWW www = new WWW(Config.PlatformUrl, content);
        yield return www;
        GameManager.HideLockScreen();
        ByteBuffer buffer = ByteBuffer.Allocate(www.bytes);
        if (www.error != null)
        {
            TipsPanel.instance.ShowPanel(www.error);
        }
        else
        {
            int len = buffer.ReadInt();
            byte[] data = new byte[len];
            buffer.ReadBytes(data, 0, len);
            string result = Encoding.UTF8.GetString(data);
            Debug.Log(result);
            JsonData jsonData = JsonMapper.ToObject(result);
            bool isSuccess = bool.Parse(jsonData["isSuccess"].ToString());
            Debug.Log(isSuccess);
            // On success, the order number and callback URL fill PelvavoPayObject and orderSuccess
            // is posted. The pay call then uses the amount and productName already set there.
            if (isSuccess == true)
            {
                string orderNum = jsonData["orderNum"].ToString();
                PelvavoPayObject.orderNum = orderNum;
                PelvavoPayObject.callbackUrl = Config.PayUrl;
                MessageCenter.GetInstance().PostEvent("orderSuccess");
                AndroidManager.doPay(PelvavoPayObject.amount, PelvavoPayObject.productName);
            }
            else
            {
                // Failure text is looked up in the languageInfo config, using the reply's msg as
                // the row key.
                string msgStr = ConfigDataHelper.GetInstance().GetValue("languageInfo", jsonData["msg"].ToString(), "字符串内容");
                TipsPanel.instance.ShowPanel(msgStr);
            }

        }

    }

}
