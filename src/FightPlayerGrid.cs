/*
 * Shows the player role's icon sprite and level, read from GlobalDataManager.roleData when
 * UpdateData is called.
 */
using UnityEngine;

public class FightPlayerGrid : MonoBehaviour
{
    public UISprite icon;
    public UILabel lv;
    void Awake()
    {
        icon = transform.FindChild("icon").GetComponent<UISprite>();
        lv = transform.FindChild("lv").GetComponent<UILabel>();
    }

    public void UpdateData()
    {
        icon.spriteName = GlobalDataManager.roleData.Icon;
        lv.text = GlobalDataManager.roleData.lv.ToString();
    }
}
