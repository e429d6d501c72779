/*
 * Runs the login screen. Start asks the platform SDK to log in and loads config data, and the
 * platform success event reveals the enter button. Pressing it connects the game socket, a login
 * packet is sent once the connection is made, and the server reply either re-arms the button or
 * hides it. noticeInGameEvent shows the loading view and LoadingFinshedEvent switches to the Game
 * scene. Listeners are added in OnEnable and removed in OnDisable.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class LoginSDKPanel : MonoBehaviour
{
    private GameObject btn_enterGame;
    private GameObject loading;

    private void Awake()
    {
        UIMessageCenter.receviceSeverData = false;
        btn_enterGame = transform.FindChild("btn_enterGame").gameObject;
        loading = transform.FindChild("loading").gameObject;
        // Both stay hidden until loginPlatformSuccess shows the button and noticeInGameEvent shows
        // the loading view.
        btn_enterGame.SetActive(false);
        loading.SetActive(false);
    }
    IEnumerator Start()
    {
        AndroidManager.doLogin();
        // DropOutData.init runs only after the config coroutine finishes, so config data is loaded
        // by then.
        yield return ConfigDataHelper.GetInstance().LoadConfigData();
        DropOutData.init();
    }

    private void OnEnable()
    {
        Debug.Log("LoginSDKPanel.OnEnable");
        // Replies registered under ids 2 and 1, the same pair loginGame sends with, are routed to
        // ReceiveMessage.
        MessageCenter.GetInstance().addObsever(2, 1, ReceiveMessage);
        // Assignment replaces any click handler already set, while OnDisable removes this one with
        // -=.
        UIEventListener.Get(btn_enterGame).onClick = connectGame;
        MessageCenter.GetInstance().AddEventListener("LoadingFinshedEvent", loadingFinsh);
        MessageCenter.GetInstance().AddEventListener("noticeInGameEvent", startLoading);
        MessageCenter.GetInstance().AddEventListener("loginPlatformSuccess", loginPlatformSuccess);
    }

    private void OnDisable()
    {
        MessageCenter.GetInstance().removeObserver(2, 1, ReceiveMessage);
        UIEventListener.Get(btn_enterGame).onClick -= connectGame;
        MessageCenter.GetInstance().RemoveEventListener("LoadingFinshedEvent", loadingFinsh);
        MessageCenter.GetInstance().RemoveEventListener("noticeInGameEvent", startLoading);
        MessageCenter.GetInstance().RemoveEventListener("loginPlatformSuccess", loginPlatformSuccess);
    }

    void loginPlatformSuccess(object o)
    {
        Debug.Log("显示按钮");
        // Server 1 is set as current here; SDKManager.addOrder later sends this serverId with each
        // order.
        GlobalDataManager.pelvavoLoginObject.serverId = 1;
        GlobalDataManager.pelvavoLoginObject.serverName = "一区";
        btn_enterGame.SetActive(true);
    }

    public void startLoading(object obj)
    {
        loading.SetActive(true);
        // A new LoadingManager is added each time this event arrives.
        loading.AddComponent<LoadingManager>();
    }

    public void loadingFinsh(object obj)
    {
        // Both listeners are removed before the scene load, so a repeated event cannot start a
        // second load.
        MessageCenter.GetInstance().RemoveEventListener("LoadingFinshedEvent", loadingFinsh);
        MessageCenter.GetInstance().RemoveEventListener("noticeInGameEvent", startLoading);
        UnityEngine.SceneManagement.SceneManager.LoadScene("Game");
    }

    public void connectGame(GameObject obj)
    {
        Debug.Log("connectGame");
        // Both socket results are subscribed for each attempt, and whichever fires first removes
        // both.
        MessageCenter.GetInstance().AddEventListener("Socket_ConnectSuccess", ConnectSuccessCallback);
        MessageCenter.GetInstance().AddEventListener("Socket_ConnectFail", ConnectFailCallback);

        //连接并开始处理登录游戏。
        SocketManager.GetInstance().CurrIP = Config.gameIp;
        SocketManager.GetInstance().CurrPORT = Config.gamePort;
        SocketManager.GetInstance().Connect();
        Debug.Log("开始连接");
        // The button stays visible but does nothing until a connect failure or a failed login
        // assigns the handler again, so repeated presses are ignored.
        UIEventListener.Get(btn_enterGame).onClick -= connectGame;
    }

    public void ConnectSuccessCallback(object obj)
    {
        Debug.Log("连接成功");
        MessageCenter.GetInstance().RemoveEventListener("Socket_ConnectSuccess", ConnectSuccessCallback);
        MessageCenter.GetInstance().RemoveEventListener("Socket_ConnectFail", ConnectFailCallback);
        loginGame();
    }

    public void ConnectFailCallback(object obj)
    {
        Debug.Log("收到连接失败事件");
        MessageCenter.GetInstance().RemoveEventListener("Socket_ConnectSuccess", ConnectSuccessCallback);
        MessageCenter.GetInstance().RemoveEventListener("Socket_ConnectFail", ConnectFailCallback);
        FeedBackPanel.instance.ShowPanel("连接服务器失败");
        UIEventListener.Get(btn_enterGame).onClick = connectGame;
    }

    public void loginGame()
    {
        // The body holds channel id, user id and sign code as UTF-8 strings, then the byte 1; the
        // three strings were stored by SDKManager after the platform login.
        ByteBuffer buffer = ByteBuffer.Allocate(512);
        buffer.WriteUTF8String(GlobalDataManager.pelvavoLoginObject.channelId);
        buffer.WriteUTF8String(GlobalDataManager.pelvavoLoginObject.userId);
        buffer.WriteUTF8String(GlobalDataManager.pelvavoLoginObject.signCode);
        buffer.WriteByte(1);
        SocketManager.GetInstance().SendMessage(2, 1, buffer.ToArray(), 2);
        Debug.Log("开始登陆");
    }

    void ReceiveMessage(SocketMessage msg)
    {
        ByteBuffer buffer = ByteBuffer.Allocate(msg.data);
        // The reply starts with a bool. On failure an int error code follows and the button is
        // armed for another try; on success the button is hidden.
        bool result = buffer.ReadBool();
        if (result == false)
        {
            Debug.Log("登陆失败,编码" + buffer.ReadInt());
            UIEventListener.Get(btn_enterGame).onClick = connectGame;
        }
        else
        {
            Debug.Log("登陆成功");
            btn_enterGame.SetActive(false);
        }
    }

}

public class PelvavoLoginObject
{
    /// <summary>
    /// A repeated login uses message id 5 but expects reply id 2, the same as the first login.
    /// </summary>
    public static readonly short CM_SYNC_PLAYER_LOGGING_REPEAT = 5;
    public static readonly short SM_SYNC_PLAYER_LOGGING = 2;

    public string userId { get; set; }
    public string playerId { get; set; }
    public string signCode { get; set; }
    public long loginTime { get; set; }
    public string channelId { get; set; }

    public int serverId { get; set; }

    public string serverName { get; set; }

    public string toString()
    {
        return "userId:" + userId + " playerId:" + playerId + " signCode:" + signCode + " loginTime:" + loginTime + " channelId:" + channelId;
    }

    /// <summary>
    /// Sends the same three strings as loginGame, without the trailing byte, under the repeat id.
    /// </summary>
    public void reconctLogin()
    {
        ByteBuffer buffer = ByteBuffer.Allocate(512);
        buffer.WriteUTF8String(channelId);
        buffer.WriteUTF8String(userId);
        buffer.WriteUTF8String(signCode);
        SocketManager.GetInstance().SendMessage(CM_SYNC_PLAYER_LOGGING_REPEAT, 1, buffer.ToArray(), SM_SYNC_PLAYER_LOGGING);
    }
}
