/*
 * Wraps an item slot whose child objects named outline, icon, num and baidi hold the frame,
 * picture, count label and empty background. Each property looks its child up again on every
 * access. SetNull and SetPackNull show an empty slot in two ways: one keeps a quality frame, the
 * other swaps it for the background.
 */
using UnityEngine;

public class BaseItemGrid : MonoBehaviour
{
    #region 属性
    public UISprite Back
    {
        get
        {
            return this.transform.GetComponent<UISprite>();
        }
    }

    public UISprite Outline
    {
        get
        {
            // FindChild returns null when the named child is missing, so a slot without it throws
            // NullReferenceException here.
            return this.transform.FindChild("outline").GetComponent<UISprite>();
        }
    }

    public UISprite Icon
    {
        get
        {
            return this.transform.FindChild("icon").GetComponent<UISprite>();
        }
    }

    public UILabel Num
    {
        get
        {
            return this.transform.FindChild("num").GetComponent<UILabel>();
        }
    }

    public GameObject BaiDi
    {
        get
        {
            return this.transform.FindChild("baidi").gameObject;
        }
    }
    #endregion

    #region 函数
    public void SetOutLine(int quality)
    {
        Outline.spriteName = ItemConst.GetItemQuality(quality);
    }

    /// <summary>
    /// Keeps a quality-1 frame and hides the icon object; SetPackNull instead clears the icon
    /// sprite name and shows baidi.
    /// </summary>
    public virtual void SetNull()
    {
        Outline.spriteName = ItemConst.GetItemQuality(1);
        Icon.gameObject.SetActive(false);

        Num.text = string.Empty;
        Num.gameObject.SetActive(false);

        ResouceHelper.RemovePoint(gameObject);
    }

    public virtual void SetPackNull()
    {
        Outline.gameObject.SetActive(false);
        BaiDi.SetActive(true);
        Icon.spriteName = string.Empty;
        Num.gameObject.SetActive(false);

        ResouceHelper.RemovePoint(gameObject);
    }
    #endregion
}
