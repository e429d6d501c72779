/*
 * A floating text toast singleton supplied by TipsManager and animated by the NGUI scale, alpha
 * and position tweens on its TipsWidget child. Show rewinds all three tweens, sets the alpha and
 * position durations to the requested time, plays them forward, sets the text and activates the
 * object. Awake registers MoveFinish on the position tween, so the toast deactivates when its
 * movement ends.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class FeedBackPanel : MonoBehaviour
{
    private static FeedBackPanel _instance;
    public static FeedBackPanel instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = TipsManager.instance.AddFeedBackPanel();
            }
            return _instance;
        }
    }

    /// <summary>
    /// Each of these properties finds the child again and fetches the component on every access.
    /// </summary>
    private UILabel Content
    {
        get { return transform.FindChild("TipsWidget/content").GetComponent<UILabel>(); }
    }

    private TweenScale TScale
    {
        get { return transform.FindChild("TipsWidget").GetComponent<TweenScale>(); }
    }

    private TweenAlpha TAlpha
    {
        get { return transform.FindChild("TipsWidget").GetComponent<TweenAlpha>(); }
    }

    private TweenPosition Tposition
    {
        get { return transform.FindChild("TipsWidget").GetComponent<TweenPosition>(); }
    }

    public void Init()
    {
        transform.GetComponent<UIPanel>().depth = 30;
        GetComponent<UIPanel>().sortingOrder = 40;
    }

    void Awake()
    {
        // This callback is registered once; Show only rewinds and replays the tweens, so the toast
        // hides only when the position tween finishes.
        Tposition.AddOnFinished(MoveFinish);

    }

    void Destory()
    {

    }
    /// <summary>
    /// 普通文字弹出提示
    /// </summary>
    /// <param name="time">文字消失的时间(默认1秒)</param>
    /// <param name="str"></param>
    public void ShowPanel(string str, float _timer = 1)
    {
        Show(str, _timer);
    }
    /// <summary>
    /// 语言表类型的文字提示
    /// </summary>
    /// <param name="info"></param>
    public void ShowPanel(com.talneria.game.logic.messages.LanguageMessage.Language info, float _timer = 1)
    {
        // A null message shows nothing. Otherwise StringUtil resolves the text from the language
        // id and its script arguments, and an empty result is logged instead of shown.
        if (info ==null)
        {
            return;
        }
        int id = info.id;
        string[] str = info.script.ToArray();
        string readstr = StringUtil.readSeverLanguage(id, str);
        if (readstr == string.Empty)
        {
            Debug.LogError("服务器消息语言为空id:" + id);
        }
        else
        {
            Show(readstr, _timer);
        }
    }

    void Show(string str,float timer)
    {
        TScale.ResetToBeginning();
        TAlpha.ResetToBeginning();
        Tposition.ResetToBeginning();

        // Only the fade and the movement take the timer, which defaults to 1 second; the scale
        // tween keeps its own duration.
        TAlpha.duration = timer;
        Tposition.duration = timer;
        TScale.PlayForward();
        TAlpha.PlayForward();
        Tposition.PlayForward();
        Content.text = str;
        gameObject.SetActive(true);
    }

    /// <summary>
    /// 移动结束隐藏预设件
    /// </summary>
    public void MoveFinish()
    {
        gameObject.SetActive(false);
    }
}
