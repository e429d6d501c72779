/*
 * A single-button notice dialog singleton supplied by TipsManager. Awake caches the labels and the
 * confirm button; OnEnable wires the confirm and mask clicks, and OnDisable removes them.
 * ShowPanel sets the content and an optional callback, then cycles the object inactive and active
 * so the handlers are registered again. Confirm hides the dialog and then invokes the callback
 * with no arguments, while the mask click only hides it.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class TipsPanel : MonoBehaviour
{
    /// <summary>
    /// This callback takes no arguments, unlike DialogueTipsPanel's callbacks, which receive the
    /// object name.
    /// </summary>
    public delegate void TipsCallBack();
    private static TipsPanel _instance;

    UILabel txt_title;
    UILabel txt_btnyes;
    UILabel content;

    GameObject btn_yes;

    public TipsCallBack tipsCallBack;

    public static TipsPanel instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = TipsManager.instance.TipsPanel();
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
        content = transform.FindChild("content").GetComponent<UILabel>();

        btn_yes = transform.FindChild("btn_yes").gameObject;


    }

    void OnEnable()
    {
        UIEventListener.Get(btn_yes).onClick = onClickYesBtn;
        UIEventListener.Get(transform.FindChild("mask").gameObject).onClick = onClickMask;
    }

    void OnDisable()
    {
        UIEventListener.Get(btn_yes).onClick -= onClickYesBtn;
        UIEventListener.Get(transform.FindChild("mask").gameObject).onClick -= onClickMask;
    }
    /// <summary>
    /// 显示
    /// </summary>
    /// <param name="_content"></param>
    /// <param name="call"></param>
    public void ShowPanel(string _content, TipsCallBack call = null)
    {
        // The previous callback is dropped so a stale one cannot fire, and passing a null call
        // leaves no callback.
        if (tipsCallBack != null)
        {
            tipsCallBack = null;
        }
        // Only the content label is written; the title and button labels keep their existing text.
        content.text = _content;
        tipsCallBack = call;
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
        gameObject.SetActive(false);
    }

    /// <summary>
    /// 点击确认按钮触发
    /// </summary>
    /// <param name="go"></param>
    void onClickYesBtn(GameObject go)
    {
        // The dialog is hidden before the callback runs, so the callback can call ShowPanel to
        // open a new notice.
        gameObject.SetActive(false);
        if (tipsCallBack != null)
        {
            tipsCallBack();
        }
    }
}
