/*
 * Shows scrolling notices one at a time from a shared queue in a banner label. While the panel is
 * enabled, a coroutine takes the front entry of GlobalDataManager.noticeData. It sizes a position
 * tween from the text length and waits for the tween's full duration before taking the next entry.
 * When the queue is empty, the banner background is hidden but the label runs its previous text
 * again. Disabling the panel stops the loop.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using DG.Tweening;

/// <summary>
/// The notice queue is first in, first out: setText always takes entry 0 and removes it.
/// </summary>
public class NoticeData
{
    public List<string> data = new List<string>();
}


/// <summary>
/// 滚动公告
/// </summary>
public class RollNoticePanel : MonoBehaviour
{

    UILabel uiLabel;
    UISprite bg;

    /// <summary>
    /// 设置标志,用来判断公告滚动是否已经结束
    /// </summary>
    bool isRunning = false;

    TweenPosition tweenPosition;

    Coroutine rollCoroutine;

    /// <summary>
    /// 每秒滚动像素数
    /// </summary>
    float rollSpeed = 100f;

    /// <summary>
    /// 每个字符的宽度
    /// </summary>
    float fontPx = 25f;

    /// <summary>
    /// 固定时间
    /// </summary>
    short fixDuration = 5;

    void Awake()
    {
        // These values place the banner at depth 50 and sorting order 60, above panels that use
        // lower values.
        gameObject.GetComponent<UIPanel>().depth = 50;
        gameObject.GetComponent<UIPanel>().sortingOrder = 60;
        bg = transform.FindChild("Bg").GetComponent<UISprite>();
        uiLabel = bg.transform.FindChild("text").GetComponent<UILabel>();
        tweenPosition = uiLabel.GetComponent<TweenPosition>();
    }

    void OnEnable()
    {
        isRunning = true;
        if(uiLabel==null)
        {
            uiLabel = GetComponent<UILabel>();
        }
        rollCoroutine = StartCoroutine(setText());
    }

    void OnDisable()
    {
        isRunning = false;
        if (rollCoroutine != null)
        {
            StopCoroutine(rollCoroutine);
            rollCoroutine = null;
        }
    }
    /// <summary>
    /// Matches any bracketed run with no closing bracket inside it, such as "[b]", so markup does
    /// not count toward the scroll length.
    /// </summary>
    Regex r = new Regex("\\[[^]]*\\]");
    public IEnumerator setText()
    {
        while (isRunning)
        {
            if (GlobalDataManager.noticeData.data.Count > 0)
            {
                uiLabel.text = GlobalDataManager.noticeData.data[0];
                GlobalDataManager.noticeData.data.RemoveAt(0);
                bg.alpha = 1;
            }
            else
            {
                // The label keeps its last text, so with an empty queue the old notice scrolls
                // again behind a hidden background.
                bg.alpha = 0;
            }
            string uiText=uiLabel.text;
            
            string rollText=r.Replace(uiText, string.Empty);

            // For the text "[b]Hi[/b]", the stripped text is "Hi", which is 2 characters: the
            // distance is 50 px and the roll time is 0.5 s. The tween then runs 5.5 s, moving from
            // x 310 to x -360.
            float distance = fontPx * rollText.Length;
            float rollTime = distance / rollSpeed; //滚动需要时间
            //滚动过程执行协程
            tweenPosition.ResetToBeginning();
            tweenPosition.duration = fixDuration + rollTime;
            tweenPosition.from = new Vector3(310, 0);
            tweenPosition.to = new Vector3(-310 - distance, 0);
            tweenPosition.PlayForward();
            // Waiting the same time as the tween duration means each notice finishes before the
            // next one starts.
            yield return new WaitForSeconds(fixDuration + rollTime);
        }

    }

}
