/*
 * Builds and drives the widget shown over a combat unit: a health slider, a chant slider and a
 * speech bubble, all children of one instantiated AIWidget. init must run before the other
 * methods, because it creates the widget and caches these parts. Hit, crit, miss and buff text is
 * spawned under the widget and animated by BloodTips, which scales it up and back, moves it upward
 * and destroys it.
 */
using UnityEngine;
using DG.Tweening;

public class BloodFollow : MonoBehaviour
{
    private Transform blood;
    private UISlider bloodSlider;
    private UISlider chantSlider;
    /// <summary>
    /// Gap added above the renderer's top edge when the bar is placed for a non-enemy unit.
    /// </summary>
    private float offset = 0.2f;
    private GameObject dialogue;

    /// <summary>
    /// 自身血条添加
    /// </summary>
    /// <param name="scale"></param>
    public void init(float scale = 0.01f)
    {
        GameObject obj = GameObject.Instantiate(ResouceHelper.loadUIWidgetObject("AIWidget")) as GameObject;
        blood = obj.transform;
        // Parenting to the unit makes the bar follow it; the default scale of 0.01 turns 100
        // widget units into 1 world unit.
        blood.parent = transform;
        blood.localScale = Vector3.one * scale;
        // Enemies use a fixed local height looked up per AIid from the fight pool. Other units sit
        // offset above their renderer bounds, so a bounds max y of 1.5 gives world y 1.7. The same
        // object needs an IAIBase, and for non-enemies a Renderer too.
        if (GetComponent<IAIBase>().aiType == AIType.Enemy)
        {
            blood.localPosition = (Vector2)new Vector2(0,FightManager.instance.pool.getBloodHeight(GetComponent<IAIBase>().AIid));
        }
        else
        {
            Bounds bounds = GetComponent<Renderer>().bounds;
            float y = bounds.max.y + offset;
            blood.position = (Vector2)new Vector2(transform.position.x, y);
        }
        blood.gameObject.layer = LayerMask.NameToLayer("Default");
        bloodSlider = obj.transform.FindChild("blood").GetComponent<UISlider>();
        chantSlider = obj.transform.FindChild("chant").GetComponent<UISlider>();
        // The chant bar and the dialogue start hidden; ChantSliderVisible and updateDialogue show
        // them later.
        chantSlider.gameObject.SetActive(false);
        dialogue = obj.transform.FindChild("dialogue").gameObject;
        dialogue.SetActive(false);      
    }

    public void ChantSliderVisible(bool flag)
    {
        chantSlider.gameObject.SetActive(flag);
    }

    public void updateChantValue(float value)
    {
        chantSlider.value = value;
    }

    /// <summary>
    /// The value goes straight to the NGUI slider, which expects a fill between 0 and 1.
    /// </summary>
    public void updateBloodValue(float value)
    {
        bloodSlider.value = value;
    }

    /// <summary>
    /// When flag is false, content is ignored and the bubble is only hidden; when it is true, the
    /// label is found by name on every call.
    /// </summary>
    public void updateDialogue(bool flag,string content = "")
    {
        if (flag)
        {
            dialogue.SetActive(true);
            dialogue.transform.FindChild("content").GetComponent<UILabel>().text = content;
        }
        else
            dialogue.SetActive(false);
    }

    /// <summary>
    /// 施放飘血效果
    /// </summary>
    public void piao(string text, string msgId,Color color)
    {
        GameObject go = null;
        switch (msgId)
        {
            case "HIT":
                {
                    go = Resources.Load("Fight/NormalNum") as GameObject;
                    go = Instantiate(go) as GameObject;
                    go.AddComponent<BloodTips>();
                    go.transform.parent = blood;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    go.GetComponent<UILabel>().text = text;
                }
                break;
            case "CRIT":
                {
                    go = Resources.Load("Fight/CirtNum") as GameObject;
                    go = Instantiate(go) as GameObject;
                    go.AddComponent<BloodTips>();
                    go.transform.parent = blood;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                    go.GetComponent<UILabel>().text = text;
                }
                break;
            case "MISS":
                {
                    go = Resources.Load("Fight/MISS") as GameObject;
                    go = Instantiate(go) as GameObject;
                    go.AddComponent<BloodTips>();
                    go.transform.parent = blood;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                }
                break;
            case "BUFF":
                {
                    go = Resources.Load("Fight/BuffNum") as GameObject;
                    go = Instantiate(go) as GameObject;
                    go.AddComponent<BloodTips>();

                    go.GetComponent<UILabel>().text = text;
                    go.GetComponent<UILabel>().color = color;
                    go.transform.parent = blood;
                    go.transform.localPosition = Vector3.zero;
                    go.transform.localScale = Vector3.one;
                }
                break;
        }
        go.GetComponent<BloodTips>().StartTips();
    }

}

public class BloodTips : MonoBehaviour
{
    /// <summary>
    /// Scale goes to 2 over 0.4s and back to 1 over 0.4s. A move inserted at time 0 raises the
    /// label to local y 150 over 0.8s, and the object is destroyed after 0.6s.
    /// </summary>
    public void StartTips()
    {
        gameObject.SetActive(true);
        Sequence sequence = DOTween.Sequence();
        sequence.Append(transform.DOScale(2, 0.4f));
        sequence.Append(transform.DOScale(1, 0.4f));
        sequence.Insert(0, transform.DOLocalMoveY(150, 0.8f));
        sequence.PlayForward();
        Destroy(gameObject, 0.6f);
    }
}
