/*
 * A confirm/cancel dialog singleton supplied by TipsManager. Awake caches the title, content and
 * button labels and the button objects by child path. OnEnable wires click handlers for both
 * buttons and the mask, and OnDisable removes them. ShowPanel fills the texts, stores the confirm
 * callback and cycles the object off and on so that OnEnable runs again. Each click first hides
 * the dialog; the confirm and cancel clicks then pass the GameObject's name to their callbacks.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class DialogueTipsPanel : MonoBehaviour 
{
    private static DialogueTipsPanel _instance;
    /// <summary>
    /// Both delegate types receive the panel GameObject's name as their argument.
    /// </summary>
    public delegate void TipsCallBack(object obj);
    public delegate void TipsNoCallBack(object obj);

    UILabel txt_title;
    UILabel txt_btnyes;
    UILabel txt_btnno;
    UILabel content;

    GameObject btn_yes;
    GameObject btn_no;

    public TipsCallBack tipsCallBack;
    /// <summary>
    /// ShowPanel clears this field and takes no cancel callback, so a cancel handler only fires if
    /// it is assigned after ShowPanel.
    /// </summary>
    public TipsNoCallBack tipsNoCallBack;

    public static DialogueTipsPanel instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = TipsManager.instance.DialogueTipsPanel();
            }
            return _instance;
        }
    }

    void Awake()
    {
        transform.GetComponent<UIPanel>().depth = 30;
        GetComponent<UIPanel>().sortingOrder = 40;
        txt_title = transform.FindChild("txt_title").GetComponent<UILabel>();
        txt_btnyes = transform.FindChild("btn_yes/txt_value").GetComponent<UILabel>();
        txt_btnno = transform.FindChild("btn_no/txt_value").GetComponent<UILabel>();
        content = transform.FindChild("content").GetComponent<UILabel>();

        btn_yes = transform.FindChild("btn_yes").gameObject;
        btn_no = transform.FindChild("btn_no").gameObject;

    }

    void OnEnable()
    {
        // Plain assignment replaces any other onClick listener on these objects; OnDisable removes
        // these with -=.
        UIEventListener.Get(btn_yes).onClick = onClickYesBtn;
        UIEventListener.Get(btn_no).onClick = onClickNoBtn;
        UIEventListener.Get(transform.FindChild("mask").gameObject).onClick = onClickMask;
    }

    void OnDisable()
    {
        UIEventListener.Get(btn_yes).onClick -= onClickYesBtn;
        UIEventListener.Get(btn_no).onClick -= onClickNoBtn;
        UIEventListener.Get(transform.FindChild("mask").gameObject).onClick -= onClickMask;
    }
    //  buttonnoText = ""; 取消
    //  buttonyesText = ""; 确定
    public void ShowPanel(string _title, string _content, TipsCallBack call,string buttonYesText ="", string buttonNoText = "")
    {
        // Both callbacks are reset so that a callback from an earlier dialog cannot fire for this
        // one.
        if (tipsCallBack != null)
        {
            tipsCallBack = null;
        }
        if (tipsNoCallBack != null)
        {
            tipsNoCallBack = null;
        }

        // Null or empty button texts fall back to the default labels.
        if (!string.IsNullOrEmpty(buttonYesText))
        {
            txt_btnyes.text = buttonYesText;
        }
        else
        {
            txt_btnyes.text = "确认";
        }
        if (!string.IsNullOrEmpty(buttonNoText))
        {
            txt_btnno.text = buttonNoText;
        }
        else
        {
            txt_btnno.text = "取消";
        }
        txt_title.text = _title;
        content.text = _content;
        tipsCallBack = call;
        // Deactivating first means SetActive(true) triggers OnDisable and then OnEnable, which
        // re-registers the click handlers even if the dialog was already open.
        if (gameObject.activeSelf)
        {
            gameObject.SetActive(false);
        }
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 点击mask时触发
    /// </summary>
    /// <param name="go"></param>
    void onClickMask(GameObject go)
    {
        // A mask click closes the dialog without calling either callback.
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击确认按钮触发
    /// </summary>
    /// <param name="go"></param>
    void onClickYesBtn(GameObject go)
    {
        // The dialog is hidden before the callback runs, so a callback that calls ShowPanel again
        // reopens it with new content.
        gameObject.SetActive(false);
        if (tipsCallBack != null)
        {
            tipsCallBack(gameObject.name);
        }
    }

    /// <summary>
    /// 点击取消按钮触发
    /// </summary>
    /// <param name="go"></param>
    void onClickNoBtn(GameObject go)
    {
        gameObject.SetActive(false);

        if (tipsNoCallBack != null)
        {
            tipsNoCallBack(gameObject.name);
        }
    }
}
