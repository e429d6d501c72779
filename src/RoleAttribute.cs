/*
 * Fills the role attribute panel. Each write-only property finds a child by path and sets its
 * text, or its slider, when assigned. Enabling the panel subscribes to "UpdateRoleAttribute" and
 * starts a refresh at once. Each refresh waits one frame, then reads total attack, attributes,
 * occupation, level and exp from GlobalDataManager and assigns each property.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class RoleAttribute : MonoBehaviour
{
    /// <summary>
    /// Each setter looks up its child on every assignment, so each named child and its "Label" must
    /// exist under this object.
    /// </summary>
    private float Atk
    {
        set
        {
            transform.FindChild("Atk/Label").GetComponent<UILabel>().text = value.ToString();
        }
    }
    private string Occupation
    {
        set
        {
            transform.FindChild("Occupation/Label").GetComponent<UILabel>().text = value;
        }
    }
    private int LV
    {
        set
        {
            // The level is inserted into client language entry 10036.
            transform.FindChild("LV/Label").GetComponent<UILabel>().text = StringUtil.readClientLanguage(10036,new object[]{value});
        }
    }
    private float Exp
    {
        set
        {
            // From level 99 on, the bar shows text entry 10037 and is full. Below that it shows
            // exp against the current level's "经验值", and a float value makes the bar fill a float
            // division: 300 of 1200 gives 0.25.
            if (GlobalDataManager.roleData.lv >= 99)
            {
                transform.FindChild("Exp/Label").GetComponent<UILabel>().text = StringUtil.readClientLanguage(10037);
                transform.FindChild("Exp").GetComponent<UISlider>().value = 1;
            }
            else
            {
                int LvExp = int.Parse(ConfigDataHelper.GetInstance().GetValue("roleLvTemplate", GlobalDataManager.roleData.lv.ToString(), "经验值"));
                transform.FindChild("Exp/Label").GetComponent<UILabel>().text = value + " / " + LvExp;
                transform.FindChild("Exp").GetComponent<UISlider>().value = value / LvExp;
            }
        }
    }
    private float HP
    {
        set
        {
            transform.FindChild("HP/Label").GetComponent<UILabel>().text = value.ToString();
        }
    }
    private float MP
    {
        set
        {
            transform.FindChild("MP/Label").GetComponent<UILabel>().text = value.ToString();
        }
    }
    private string AttackName
    {
        set
        {
            // Sets the caption on "Attack" itself, while Attack sets the number on "Attack/Label".
            transform.FindChild("Attack").GetComponent<UILabel>().text = value.ToString();
        }
    }
    private float Attack
    {
        set
        {
            transform.FindChild("Attack/Label").GetComponent<UILabel>().text = value.ToString();
        }
    }
    private float physicalDefense
    {
        set
        {
           transform.FindChild("physicalDefense/Label").GetComponent<UILabel>().text = value.ToString();
        }
    }
    private float spellDefense
    {
        set
        {
            transform.FindChild("spellDefense/Label").GetComponent<UILabel>().text = value.ToString();
        }
    }
    private float crit
    {
        set
        {
            transform.FindChild("crit/Label").GetComponent<UILabel>().text = value.ToString();
        }
    }
    private float antiknock
    {
        set
        {
            transform.FindChild("antiknock/Label").GetComponent<UILabel>().text = value.ToString();
        }
    }
    private float hit
    {
        set
        {
            transform.FindChild("hit/Label").GetComponent<UILabel>().text = value.ToString();
        }
    }
    private float dodge
    {
        set
        {
            transform.FindChild("dodge/Label").GetComponent<UILabel>().text = value.ToString();
        }
    }
    private float speed
    {
        set
        {
            transform.FindChild("speed/Label").GetComponent<UILabel>().text = value.ToString();
        }
    }

    void OnEnable()
    {
        MessageCenter.GetInstance().AddEventListener("UpdateRoleAttribute", UpdateData);
       // Refreshes right away as well as on each later event, so the panel shows current data when
       // opened.
       StartCoroutine(UpdateData());
    }
    void OnDisable()
    {
        MessageCenter.GetInstance().RemoveEventListener("UpdateRoleAttribute", UpdateData);
    }

    /// <summary>
    /// Adapts the event callback signature to start the coroutine overload.
    /// </summary>
    void UpdateData(object o)
    {
        StartCoroutine(UpdateData());
    }
    IEnumerator UpdateData()
    {
        // Defers every read and label write by one frame.
        yield return 0;
        Atk = BattleFormula.GetTotalAtk();
        BaseAttribute ba = GlobalDataManager.roleData.GetRoleAttribute();
        Occupation = GlobalDataManager.roleData.OccupationName;
        LV = GlobalDataManager.roleData.lv;
        Exp = GlobalDataManager.roleData.exp;
        HP = ba.HP;
        MP = ba.MP;
        crit = ba.crit;
        antiknock = ba.antiknock;
        physicalDefense = ba.physicalDefense;
        // OccupationType 1 shows spell attack under caption 10034, and every other type shows
        // physical attack under caption 10035.
        if (GlobalDataManager.roleData.OccupationType == 1)
        {
            AttackName = StringUtil.readClientLanguage(10034);
            Attack = ba.spellAttack;
        }
        else
        {
            AttackName = StringUtil.readClientLanguage(10035);
            Attack = ba.physicalAttack;
        }
        spellDefense = ba.spellDefense;
        hit = ba.hit;
        dodge = ba.dodge;
        speed = ba.speed;
    }
}
