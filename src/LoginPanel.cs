/*
 * Drives a login screen. Awake finds the child widgets. Start fills the account field from local
 * storage and loads config and drop data. OnEnable subscribes to the login reply and to the
 * loading events. A button click reads the host from the popup and opens the socket; on a
 * connect-success event, loginGame sends the account. ReceiveMessage then either shows a failure
 * code or saves the account and hides the form. "noticeInGameEvent" shows the loading overlay, and
 * "LoadingFinshedEvent" unsubscribes and loads the Game scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LoginPanel : MonoBehaviour
{

    [HideInInspector]public GameObject loginButton;

    [HideInInspector]
    public UIInput inputText;

    [HideInInspector]
    public UIPopupList popUp;

    [HideInInspector]
    public UILabel tips;

    [HideInInspector]
    public static bool finished=false;

    [HideInInspector]
    public GameObject loading;
    /// <summary>
    /// Selects the flow: 1 uses the popup address and the 397 reply message, 3 skips the socket and
    /// goes straight to loading, and any other value listens on message 2.
    /// </summary>
    int serverType = 1;

    public void Awake()
    {
        // Cleared before any login reply can arrive.
        UIMessageCenter.receviceSeverData = false;
        loginButton = transform.FindChild("LoginBtn").gameObject;
        inputText = transform.GetComponentInChildren<UIInput>();
        popUp = transform.GetComponentInChildren<UIPopupList>();
        tips = transform.FindChild("Tips").GetComponent<UILabel>();
        loading = this.transform.FindChild("loading").gameObject;
        loading.SetActive(false);
    }

    IEnumerator Start()
    {
        // Filled before the config load is awaited, so the saved account appears at once.
        inputText.value = LocalSaveUtil.ReadAccount();
        yield return ConfigDataHelper.GetInstance().LoadConfigData();
        DropOutData.init();
        Debug.Log("初始化掉落池");
    }

    void OnEnable()
    {
        tips.text = string.Empty;
        if(serverType==1)
        {
            MessageCenter.GetInstance().addObsever(397, 1, new DeelMessage(ReceiveMessage));
        }
        else
        {
            MessageCenter.GetInstance().addObsever(2, 1, new DeelMessage(ReceiveMessage));
        }
       
        // Paired with the removal in OnDisable, so enabling the panel again does not add a second
        // click handler.
        UIEventListener.Get(loginButton).onClick += connectGame;
        MessageCenter.GetInstance().AddEventListener("LoadingFinshedEvent", loadingFinsh);
        MessageCenter.GetInstance().AddEventListener("noticeInGameEvent", startLoading);
    }
    public void startLoading(object obj)
    {
        loading.SetActive(true);
        // A fresh LoadingManager is added each time this event fires.
        loading.AddComponent<LoadingManager>();
    }

    public void loadingFinsh(object obj)
    {
        // Both listeners are removed before the scene change, so no handler is left pointing at
        // this panel.
        MessageCenter.GetInstance().RemoveEventListener("LoadingFinshedEvent", loadingFinsh);
        MessageCenter.GetInstance().RemoveEventListener("noticeInGameEvent", startLoading);
        SceneManager.LoadScene("Game");
    }

    void OnDisable()
    {
        if(serverType==1)
        {
            MessageCenter.GetInstance().removeObserver(397, 1, new DeelMessage(ReceiveMessage));
        }
        else
        {
            MessageCenter.GetInstance().removeObserver(2, 1, new DeelMessage(ReceiveMessage));
        }
        UIEventListener.Get(loginButton).onClick -= connectGame;
    }

    public void connectGame(GameObject obj)
    {
        Debug.Log("connectGame");
        // Registered before Connect so that a success or failure raised during the connect is
        // still caught.
        MessageCenter.GetInstance().AddEventListener("Socket_ConnectSuccess", ConnectSuccessCallback);
        MessageCenter.GetInstance().AddEventListener("Socket_ConnectFail", ConnectFailCallback);
        if (serverType==1)
        {
            string addr = popUp.value;
            string[] temp = addr.Split(':');
            string ip = temp[1];
            string port = temp[2];
            Debug.Log("服务器Ip：" + ip + "  服务器port：" + port);
            SocketManager.GetInstance().CurrIP = ip;
            SocketManager.GetInstance().CurrPORT = int.Parse(port);
        }
        else if(serverType==3)
        {
            Debug.Log("登陆成功");
            inputText.gameObject.SetActive(false);
            popUp.gameObject.SetActive(false);
            loginButton.SetActive(false);
            tips.gameObject.SetActive(false);
            loading.SetActive(true);
            loading.AddComponent<LoadingManager>();
            return;
        }
        SocketManager.GetInstance().Connect();
        Debug.Log("开始连接");
        // The button is disabled so repeated clicks cannot start a second connect.
        loginButton.GetComponent<UIButton>().enabled = false;
    }

    public void ConnectSuccessCallback(object obj)
    {
        Debug.Log("连接成功");
        // Both callbacks unsubscribe each other, so whichever outcome fires first ends the
        // attempt, and the next click registers them again.
        MessageCenter.GetInstance().RemoveEventListener("Socket_ConnectSuccess", ConnectSuccessCallback);
        MessageCenter.GetInstance().RemoveEventListener("Socket_ConnectFail", ConnectFailCallback);
        loginGame();

    }

    public void ConnectFailCallback(object obj)
    {
        Debug.Log("收到连接失败事件");
        MessageCenter.GetInstance().RemoveEventListener("Socket_ConnectSuccess", ConnectSuccessCallback);
        MessageCenter.GetInstance().RemoveEventListener("Socket_ConnectFail", ConnectFailCallback);
        tips.text = "连接服务器失败";

    }

    public void loginGame()
    {

        ByteBuffer buffer = ByteBuffer.Allocate(512);
        if (serverType == 1)
        {
            string account = inputText.value;
            // An empty account stops here with a tip, and nothing is sent.
            if (account == string.Empty)
            {
                tips.text = "账号不能为空";
                return;
            }
            GlobalDataManager.account = account;
            buffer.WriteUTF8String(GlobalDataManager.account);
            SocketManager.GetInstance().SendMessage(397, 1, buffer.ToArray(), 397);
        }
       
        Debug.Log("开始登陆");

    }


    void ReceiveMessage(SocketMessage msg)
    {
        ByteBuffer buffer = ByteBuffer.Allocate(msg.data);
        // The reply begins with a success flag; an int code follows it only when the flag is
        // false.
        bool login = buffer.ReadBool();
        if (!login)
        {
            tips.text = "登陆失败,编码" + buffer.ReadInt();
        }
        else
        {
            Debug.Log("登陆成功");
            // The account is saved only after the server accepts it, and Start reads it back on
            // the next launch.
            LocalSaveUtil.SaveAccount(inputText.value);
            if(serverType==1)
            {
                inputText.gameObject.SetActive(false);
                popUp.gameObject.SetActive(false);
                loginButton.SetActive(false);
            }
            else
            {
                loginButton.SetActive(false);
            }
            
            tips.gameObject.SetActive(false);
        }
    }


   
}
