/*
 * Bridges the game to a native Android login and payment plugin. Each public static method fetches
 * the current Unity activity, passes its raw JNI pointer to the matching native import, and
 * returns without waiting for a result. Outcomes come back later as JSON strings: the names
 * "SDKManager" plus "LoginResult", "ExitResult" or "PayResult" are handed to the plugin as
 * listener targets, and these match the private handlers below. Awake must run first, because it
 * registers the login listener and keeps this object alive across scene loads.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using SimpleJson;

public class AndroidManager : MonoBehaviour
{

    [DllImport("gangaOnlineUnityHelper")]
    private static extern void login(System.IntPtr context, string customParams);

    [DllImport("gangaOnlineUnityHelper")]
    private static extern void logout(System.IntPtr context, string customParams);

    [DllImport("gangaOnlineUnityHelper")]
    private static extern void exit(System.IntPtr context, string gameObject, string listener);

    [DllImport("gangaOnlineUnityHelper")]
    private static extern void setLoginListener(System.IntPtr context, string gameObject, string listener);

    [DllImport("gangaOnlineUnityHelper")]
    private static extern void pay(System.IntPtr context, string gameObject, int unitPrice, string unitName, int count, string callBackInfo, string callBackUrl, string payResultListener);

    [DllImport("gangaOnlineUnityHelper")]
    private static extern void setRoleData(System.IntPtr context, string roleId, string roleName, string roleLevel, string zoneId, string zoneName);

    [DllImport("gangaOnlineUnityHelper")]
    private static extern void setData(System.IntPtr context, string key, string value);

    void Awake()
    {
        // Registering the listener here, once, routes every later login result by name to the
        // "SDKManager" object's LoginResult method.
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
            {
                Debug.logger.Log("监听登陆回调");
                setLoginListener(jo.GetRawObject(), "SDKManager", "LoginResult");
            }
        }
        // Kept across scene loads so the handlers still have a receiver after LoginResult loads
        // the LoginSDK scene.
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Starts the native login, sending the literal "Login" as customParams; the outcome arrives
    /// through the listener set in Awake, not through this call.
    /// </summary>
    public static void doLogin() 
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
            {
                login(jo.GetRawObject(), "Login");
            }
        }
    }

    /// <summary>
    /// Nothing comes back from this call; any outcome has to arrive through the listener set in
    /// Awake.
    /// </summary>
    public static void doLogout() 
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
            {
                logout(jo.GetRawObject(), string.Empty);
            }
        }
    }

    /// <summary>
    /// The native exit result is delivered to ExitResult on the "SDKManager" object.
    /// </summary>
    public static void doExit() 
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
            {
                exit(jo.GetRawObject(), "SDKManager", "ExitResult");
            }
        }
    }

    /// <summary>
    /// price is the unit price and name the unit name, both passed through unchanged; Config.PayUrl
    /// is the callback URL, and the outcome is reported to PayResult.
    /// </summary>
    public static void doPay(int price, string name) 
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
            {
                // The count is always 1. PelvavoPayObject.orderNum is sent as callback info, so it
                // must already hold the order before this call.
                pay(jo.GetRawObject(), "SDKManager", price, name, 1, PelvavoPayObject.orderNum, Config.PayUrl, "PayResult");
                Debug.logger.Log("支付请求");
            }
        }
    }

    /// <summary>
    /// GlobalDataManager.roleData and pelvavoLoginObject must be set before this runs. Level and
    /// server id are sent as decimal strings, so level 12 becomes "12".
    /// </summary>
    public static void doSetRoleData() 
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer")) 
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity")) 
            {
                setRoleData(jo.GetRawObject(), GlobalDataManager.roleData.id, GlobalDataManager.roleData.roleName, GlobalDataManager.roleData.lv.ToString(), GlobalDataManager.pelvavoLoginObject.serverId.ToString(), GlobalDataManager.pelvavoLoginObject.serverName);
            }
        }
    }

    /// <summary>
    /// Sends the role as one JSON string under the given key. Only roleName, roleLevel and balance
    /// come from role data; every other field is a fixed literal. roleLevel is put as the raw
    /// value, while balance is converted to a string first.
    /// </summary>
    public static void doSetData(string key)
    {
        using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
        {
            using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
            {
                SFJSONObject json = new SFJSONObject();
                json.put("roleId", "1");
                json.put("roleName", GlobalDataManager.roleData.roleName);
                json.put("roleLevel", GlobalDataManager.roleData.lv);
                json.put("zoneId", "1");
                json.put("zoneName", "一区");
                json.put("balance", GlobalDataManager.roleData.moneyJewel.ToString());
                json.put("vip", "1");
                json.put("partyName", "无帮派");
                json.put("roleCTime", "0");
                json.put("roleLevelMTime", "0");
                setData(jo.GetRawObject(), key, json.ToString());
            }
        }
    }

    /// <summary>
    /// The "result" field picks the branch: "0" resets the game back to the login scene, "1"
    /// forwards the user's credentials, and "2" only logs. Any other value, or a missing field that
    /// reads as null, matches no branch and does nothing.
    /// </summary>
    void LoginResult(string result)
    {
        Debug.Log("登陆回调");
        SFJSONObject json = new SFJSONObject(result);
        string status = (string)json.get("result");
        string customParams = (string)json.get("customParams");
        if ("0" == status)
        {
            // This message is sent before Closed() below, while the connection is still open.
            SocketManager.GetInstance().SendMessage(3, 1, (short)-1);
            DestroyImmediate(GameObject.Find("GameManager"));
            DestroyImmediate(GameObject.Find("AudioManager"));
            GameObject go = GameObject.Find("ModelPool");
            // The pool's models are cleared through its ModelManager before the GameObject holding
            // it is destroyed.
            go.GetComponent<ModelManager>().clear();
            DestroyImmediate(go);
            SocketManager.GetInstance().Closed();
            GlobalDataManager.clearData();
            // The scene loads last, so it starts with the managers destroyed, the socket closed
            // and global data cleared; this object survives because of DontDestroyOnLoad.
            UnityEngine.SceneManagement.SceneManager.LoadScene("LoginSDK");
        }
        else if ("1" == status)
        {
            SFJSONObject user = (SFJSONObject)json.get("userinfo");
            if (user != null)
            {
                // id must be a numeric string, because long.Parse throws on anything else and the
                // rest of this branch is then skipped.
                long id = long.Parse((string)user.get("id"));
                string channelid = (string)user.get("channelid");
                string channeluserid = (string)user.get("channeluserid");
                string username = (string)user.get("username");
                string token = (string)user.get("token");
                string productcode = (string)user.get("productcode");
                Debug.Log("登陆sdk成功:" + id);

                // The three fields are joined with commas: channel "7", user "abc" and token "t1"
                // give "7,abc,t1".
                SDKManager.instance.loginPlatform(channelid + "," + channeluserid + "," + token);
            }
        }
        else if ("2" == status)
        {
            Debug.Log("登陆sdk失败");
        }
    }

    static DialogueTipsPanel.TipsCallBack ha;
    /// <summary>
    /// Status "0" quits only when data is "true". Status "1" asks the player to confirm first, and
    /// quitting happens only through the dialog's callback.
    /// </summary>
    void ExitResult(string result)
    {
        SFJSONObject json = new SFJSONObject(result);
        string status = (string)json.get("result");
        string data = (string)json.get("data");
        if ("0" == status)
        {
            if (data.Equals("true"))
            {
                Application.Quit();
            }
            else if (data.Equals("false"))
            {
                
            }
        }
        else if ("1" == status)
        {
            DialogueTipsPanel.instance.ShowPanel("提示", "你确定退出游戏吗?", (object o) =>
            {
                Application.Quit();
            }, string.Empty, string.Empty);
        }
    }

    /// <summary>
    /// Only logs the outcome; no game state changes here, whatever the status.
    /// </summary>
    void PayResult(string result)
    {
        Debug.logger.Log("支付回调");
        SFJSONObject json = new SFJSONObject(result);
        string status = (string)json.get("result");
        string data = (string)json.get("data");
        if ("0" == status)
        {
            Debug.Log("购买成功");
        }
        else if ("1" == status)
        {
            Debug.Log("购买失败");
        }
        else if ("2" == status)
        {
            Debug.Log("购买失败:PAY_ORDER_NO");
        }
    }
}
