/*
 * Shows an icon, a level label and a description for a top slot; each panel calls its own
 * initializer, and the initializers differ only in how the level is formatted and when it is
 * hidden.
 */
using UnityEngine;

public class QiangHuaTopItem : MonoBehaviour
{
    UISprite icon;
    UILabel lv;
    UILabel desc;

    void Awake()
    {
        icon = transform.FindChild("icon").GetComponent<UISprite>();
        lv = transform.FindChild("lv").GetComponent<UILabel>();
        desc = transform.FindChild("desc").GetComponent<UILabel>();
    }

    public void SQInit(string _icon, int _lv, string _desc = "")
    {
        icon.spriteName = _icon;
        // Blank at level 0 or above the role's maximum level; otherwise shown with a plus prefix.
        if (_lv == 0 || _lv>GlobalDataManager.roleData.maxLv)
        {
            lv.text = string.Empty;
        }
        else
        {
            lv.text = "+" + _lv;
        }
        desc.text = _desc;
    }

    public void SJInit(string _icon, int _lv, string _desc = "")
    {
        icon.spriteName = _icon;
        // Blank at zero or negative levels.
        if (_lv <= 0)
        {
            lv.text = string.Empty;
        }
        else
        {
            lv.text = _lv + "级";
        }
        desc.text = _desc;
    }

    public void ZFInit(string _icon, int _lv, string _desc = "")
    {
        icon.spriteName = _icon;
        // Blank at level 0 or above 12.
        if (_lv == 0 || _lv > 12)
        {
            lv.text = string.Empty;
        }
        else
        {
            lv.text = _lv + "阶";
        }
        desc.text = _desc;
    }
}
