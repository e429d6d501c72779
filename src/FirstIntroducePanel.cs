/*
 * Plays a one-time introduction panel in which a character slides in, four tip bubbles with
 * configured text pop up one after another, and a start button flies in last. Awake caches the
 * children, fills the labels from the StoryTemplate config and hides everything, and Start
 * launches the coroutine that animates each piece in order. Only after the whole animation ends
 * does the start button get a click handler, which posts "finishGuideEvent" and destroys the
 * panel.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
public class FirstIntroducePanel : MonoBehaviour
{
    private Transform role;
    private Transform tip1;
    private Transform tip2;
    private Transform tip3;
    private Transform tip4;
    private Transform tipLabel1;
    private Transform tipLabel2;
    private Transform tipLabel3;
    private Transform tipLabel4;
    private Transform StartTip;
    public void Awake()
    {
        // Each child is looked up by its exact name, so renaming one in the prefab leaves its
        // field null and Awake fails at its first use.
        role = transform.FindChild("role");
        tip1 = transform.FindChild("tip1");
        tip2 = transform.FindChild("tip2");
        tip3 = transform.FindChild("tip3");
        tip4 = transform.FindChild("tip4");
        tipLabel1 = transform.FindChild("tipLabel1");
        tipLabel2 = transform.FindChild("tipLabel2");
        tipLabel3 = transform.FindChild("tipLabel3");
        tipLabel4 = transform.FindChild("tipLabel4");
        StartTip = transform.FindChild("StartTip");
        // Config rows 1000 to 1003 feed the four tip labels in order.
        tipLabel1.GetComponent<UILabel>().text = ConfigDataHelper.GetInstance().GetValue("StoryTemplate", "1000", "内容");
        tipLabel2.GetComponent<UILabel>().text = ConfigDataHelper.GetInstance().GetValue("StoryTemplate", "1001", "内容");
        tipLabel3.GetComponent<UILabel>().text = ConfigDataHelper.GetInstance().GetValue("StoryTemplate", "1002", "内容");
        tipLabel4.GetComponent<UILabel>().text = ConfigDataHelper.GetInstance().GetValue("StoryTemplate", "1003", "内容");

        // Parking the pieces at (10000, 10000) and shrinking the labels to zero keeps them
        // invisible until the coroutine places and grows each one.
        Vector2 temp = new Vector2(10000, 10000);
        role.localPosition = temp;
        tip1.localPosition = temp;
        tip2.localPosition = temp;
        tip3.localPosition = temp;
        tip4.localPosition = temp;
        tipLabel1.localScale = Vector2.zero;
        tipLabel2.localScale = Vector2.zero;
        tipLabel3.localScale = Vector2.zero;
        tipLabel4.localScale = Vector2.zero;
        StartTip.localPosition = temp;

    }
    void Start()
    {
        StartCoroutine(tween());
    }
    IEnumerator tween()
    {
        // The role starts off-screen at x = -1000 and slides to x = -416 over 0.5 s, and the wait
        // below lets that slide finish before the first tip.
        role.localPosition = new Vector2(-1000, 0);
        role.DOLocalMoveX(-416, 0.5f);
        yield return new WaitForSeconds(0.5f);
        tip1.localScale = Vector2.one * 0.5f;
        tip1.localPosition = new Vector2(-50, 200);
        tipLabel1.localScale = Vector2.zero;
        Sequence sq1 = DOTween.Sequence();
        sq1.Append(tip1.DOScale(1, 0.3f));
        sq1.Append(tipLabel1.DOScale(1, 0.3f));
        // Insert at time 0 runs the move alongside the bubble's 0.3 s growth, and the label grows
        // in the following 0.3 s, so the sequence lasts 0.6 s, matching the wait.
        sq1.Insert(0, tip1.DOLocalMove(new Vector2(170, 229), 0.3f));
        sq1.PlayForward();
        yield return new WaitForSeconds(0.6f);

        tip2.localScale = Vector2.one * 0.5f;
        tip2.localPosition = new Vector2(-90, 62);
        tipLabel2.localScale = Vector2.zero;
        Sequence sq2 = DOTween.Sequence();
        // Tips 2 and 3 overshoot to 1.2 scale. Their 0.6 s sequence plus the 1.2 s wait holds them
        // enlarged for about 0.6 s before sq22 shrinks bubble and label together back to 1 in 0.3
        // s.
        sq2.Append(tip2.DOScale(1.2f, 0.3f));
        sq2.Append(tipLabel2.DOScale(1.2f, 0.3f));
        sq2.Insert(0, tip2.DOLocalMove(new Vector2(55, 84), 0.3f));
        sq2.PlayForward();
        yield return new WaitForSeconds(1.2f);
        Sequence sq22 = DOTween.Sequence();   
        sq22.Append(tip2.DOScale(1, 0.3f));
        sq22.Insert(0,tipLabel2.DOScale(1, 0.3f));
        sq22.PlayForward();
        yield return new WaitForSeconds(0.3f);

        tip3.localScale = Vector2.one * 0.5f;
        tip3.localPosition = new Vector2(-184, -22);
        tipLabel3.localScale = Vector2.zero;
        Sequence sq3 = DOTween.Sequence();
        sq3.Append(tip3.DOScale(1.2f, 0.3f));
        sq3.Append(tipLabel3.DOScale(1.2f, 0.3f));
        sq3.Insert(0, tip3.DOLocalMove(new Vector2(170, -65), 0.3f));
        sq3.PlayForward();
        yield return new WaitForSeconds(1.2f);
        Sequence sq33 = DOTween.Sequence();
        sq33.Append(tip3.DOScale(1, 0.3f));
        sq33.Insert(0,tipLabel3.DOScale(1, 0.3f));
        sq33.PlayForward();
        yield return new WaitForSeconds(0.3f);

        tip4.localScale = Vector2.one * 0.5f;
        tip4.localPosition = new Vector2(-168, -115);
        tipLabel4.localScale = Vector2.zero;
        Sequence sq4 = DOTween.Sequence();
        sq4.Append(tip4.DOScale(1f, 0.3f));
        sq4.Append(tipLabel4.DOScale(1f, 0.3f));
        sq4.Insert(0, tip4.DOLocalMove(new Vector2(55, -212), 0.3f));
        sq4.PlayForward();
        yield return new WaitForSeconds(0.6f);

        // The button enters from x = 800 at 1.3 scale, slides to x = 455, then shrinks to normal
        // size, 0.6 s in all.
        StartTip.localPosition = new Vector2(800, -295);
        StartTip.localScale = Vector2.one * 1.3f;
        Sequence sq5 = DOTween.Sequence();
        sq5.Append(StartTip.DOLocalMoveX(455, 0.3f));
        sq5.Append(StartTip.DOScale(1, 0.3f));
        sq5.PlayForward();
        yield return new WaitForSeconds(0.6f);
        // The click handler is attached only here, so clicks during the animation do nothing.
        UIEventListener.Get(StartTip.gameObject).onClick = onClickStart;

    }

    void onClickStart(GameObject go)
    {
        // Other code is notified before the panel removes itself, and no payload is sent.
        MessageCenter.GetInstance().PostEvent("finishGuideEvent", null);
        Destroy(gameObject);
    }
}
