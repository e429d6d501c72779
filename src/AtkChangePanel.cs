/*
 * A singleton popup, obtained lazily from TipsManager, that lists attribute changes or shows free
 * text and then hides itself. Each ShowPanel overload finishes any running tween on the transform,
 * grows the panel from a flattened Y scale to full size over 0.2 seconds, fills the content label
 * and activates the object. When that tween ends, TweenFinish waits 1.5 seconds and flattens the
 * panel again over 0.2 seconds, and ShowFinish then deactivates it. SetUpdate(true) lets these
 * tweens run independently of Time.timeScale.
 */
using DG.Tweening;
using UnityEngine;

public class AtkChangePanel : MonoBehaviour 
{
    private static AtkChangePanel _instance;
    /// <summary>
    /// Holds the latest tween; each show and TweenFinish reassign it.
    /// </summary>
    private Tween t; 

    public static AtkChangePanel instance
    {
        get
        {
            // TipsManager creates the panel on first access, and later calls reuse it until Unity
            // reports the component destroyed.
            if (_instance == null)
            {
                _instance = TipsManager.instance.AddAtkChangePanel();
            }
            return _instance;
        }
    }

    private UILabel Content
    {
        // The child is found again on every access, so a missing "TipsWidget/content" path makes
        // this throw.
        get { return transform.FindChild("TipsWidget/content").GetComponent<UILabel>(); }
    }

    void Awake () 
	{
        // The panel starts with a Y scale of 0, so the first show visibly opens it.
        transform.localScale = new Vector3(1,0,1);
	}

    void OnEnable()
    {

    }

    void Disable()
    {
        
    }

    public void Init()
    {
        // Awake does not set the depth and sorting order, so callers must call Init to get these
        // values.
        transform.GetComponent<UIPanel>().depth = 30;
        GetComponent<UIPanel>().sortingOrder = 40;
    }


    public void ShowPanel(BaseAttribute ba)
    {
        // DOComplete jumps any tween still running on this transform to its end state before the
        // open tween restarts.
        transform.DOComplete();
        t = transform.DOScale(Vector3.one, 0.2f).SetUpdate(true).OnComplete(TweenFinish);
        string str = string.Empty;

        // The power change is the current total minus the cached value. For example, a total of
        // 1520 against a cache of 1500 gives 20, shown as "+20".
        float value = BattleFormula.GetTotalAtk()- BattleFormula.SetAtkCacahe;

        // A zero change adds nothing, so only changed stats appear, one per line.
        str += SetAtk("战斗力", value);
        str += SetValue("生命值", ba.HP);
        str += SetValue("法力值", ba.MP);
        str += SetValue("暴击", ba.crit);
        str += SetValue("抗暴", ba.antiknock);
        str += SetValue("物理攻击", ba.physicalAttack);
        str += SetValue("物理防御", ba.physicalDefense);
        str += SetValue("法术攻击", ba.spellAttack);
        str += SetValue("法术防御", ba.spellDefense);
        str += SetValue("命中", ba.hit);
        str += SetValue("闪避", ba.dodge);
        str += SetValue("速度", ba.speed);

        Content.text = str;

        gameObject.SetActive(true);
    }

    string SetAtk(string _name, float _value)
    {
        // A plus sign is added by hand because a float converts to a string with a sign only when
        // negative. For example, 20 becomes ":+20". Zero returns an empty string.
        if (_value > 0)
        {
            return "[ED8A48FF]" + _name + ":+" + _value + "[-]\n";
        }
		if (_value < 0)
        {
            return "[ED8A48FF]" + _name + ":" + _value + "[-]\n";
        }
        return string.Empty;
    }

    string SetValue(string _name, float _value)
    {
        // This uses the same format as SetAtk, but positive and negative values get different NGUI
        // color tags, and "[-]" closes each tag.
        if (_value > 0)
        {
            return "[00EE00]" + _name + ":+" + _value + "[-]\n";
        }
        if (_value < 0)
        {
            return "[EE3B3B]" + _name + ":" + _value + "[-]\n";
        }
        return string.Empty;
    }

    public void ShowPanel(int curId, int nextId)
    {

        transform.DOComplete();
        t = transform.DOScale(Vector3.one, 0.2f).SetUpdate(true).OnComplete(TweenFinish);

        // Each stat shows next minus current. For example, HP going from 500 to 650 shows +150,
        // and 650 to 500 shows -150.
        BaseAttribute ba = GlobalDataManager.roleData.GetBaseAttribute(curId);
        BaseAttribute ba2 = GlobalDataManager.roleData.GetBaseAttribute(nextId);
        string str = string.Empty;

        float value = BattleFormula.GetTotalAtk() - BattleFormula.SetAtkCacahe;

        str += SetAtk("战斗力", value);
        str += SetValue("生命值", ba2.HP - ba.HP);
        str += SetValue("法力值", ba2.MP - ba.MP);
        str += SetValue("暴击", ba2.crit - ba.crit);
        str += SetValue("抗暴", ba2.antiknock - ba.antiknock);
        str += SetValue("物理攻击", ba2.physicalAttack - ba.physicalAttack);
        str += SetValue("物理防御", ba2.physicalDefense - ba.physicalDefense);
        str += SetValue("法术攻击", ba2.spellAttack - ba.spellAttack);
        str += SetValue("法术防御", ba2.spellDefense - ba.spellDefense);
        str += SetValue("命中", ba2.hit - ba.hit);
        str += SetValue("闪避", ba2.dodge - ba.dodge);
        str += SetValue("速度", ba2.speed - ba.speed);

        Content.text = str;

        gameObject.SetActive(true);
    }

    public void ShowPanel(string content)
    {
        transform.DOComplete();
        t =  transform.DOScale(Vector3.one, 0.2f).SetUpdate(true).OnComplete(TweenFinish);
        // A trailing newline is appended, as each attribute line in the other overloads also ends
        // with one.
        this.Content.text = content + "\n";
        gameObject.SetActive(true);
    }

    void TweenFinish()
    {
        // The hide tween waits 1.5 seconds and then collapses the panel in 0.2 seconds, so the
        // panel stays up about 1.9 seconds in all.
        t = transform.DOScale(new Vector3(1, 0, 1), 0.2f).SetUpdate(true).OnComplete(ShowFinish).SetDelay(1.5f);
    }


    void ShowFinish()
    {
        gameObject.SetActive(false);
    }



}
