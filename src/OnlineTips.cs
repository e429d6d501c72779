/*
 * A floating text toast singleton supplied by TipsManager, animated by the NGUI scale, alpha and
 * position tweens on its TipsWidget child, and hidden by MoveFinish when the position tween ends.
 * The reward overload formats the experience and gold from an online reward notification into one
 * line and shows it for 1 second.
 */
using com.talneria.game.logic.messages;
using CheckpointMessage = com.talneria.game.logic.messages.CheckpointMessage;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class OnlineTips : MonoBehaviour
{
    
    private static OnlineTips _instance;
    public static OnlineTips instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = TipsManager.instance.AddOnlineTips();
            }
            return _instance;
        }
    }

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
        // This callback is registered once in Awake and is the only place the toast deactivates
        // itself.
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
    /// 离线时间奖励提示
    /// </summary>
    /// <param name="info"></param>
    public void ShowPanel(CheckpointMessage.SmNotifyOnlineReward smNotifyOnlineReward)
    {
        // For example, exp 200 and gold 50 give one line with "*200" and "*50", separated by two
        // spaces.
        string str = "获得经验*" + smNotifyOnlineReward.exp + "  金币*" + smNotifyOnlineReward.gold;

        ShowPanel(str, 1);
    }

    void Show(string str, float timer)
    {
        // Rewinding all three tweens before replaying them makes a new message restart the
        // animation, even while an earlier one is still playing.
        TScale.ResetToBeginning();
        TAlpha.ResetToBeginning();
        Tposition.ResetToBeginning();

        // The timer drives the fade and the movement, and the scale keeps its configured duration.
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
