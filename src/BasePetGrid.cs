/*
 * Base behaviour for a pet portrait grid. Unity's Awake, OnEnable and OnDisable only forward to
 * virtual hooks, so subclasses extend setup by overriding those hooks. The awake hook caches the
 * star sprites, icon and outline from named children. The enable hook routes clicks on the grid to
 * the overridable OnClickGrid.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 宠物的头像
/// </summary>
public class BasePetGrid : MonoBehaviour
{
    protected List<UISprite> stars;
    protected UISpriteSelf icon;
    protected UISpriteSelf outline;
    protected Transform starParent;
    void Awake()
    {
        OnGridAwake();
    }

    void OnEnable()
    {
        OnGridEnable();
    }

    void OnDisable()
    {
        OnGridDisable();
    }

    /// <summary>
    /// Subclasses that override this must call the base version, or stars, icon, outline and
    /// starParent stay null for SetIconGray and ShowStar.
    /// </summary>
    protected virtual void OnGridAwake()
    {
        stars = new List<UISprite>();
        starParent = transform.FindChild("stars");
        for (int i = 0; i < starParent.childCount; i++)
        {
            stars.Add(starParent.GetChild(i).GetComponent<UISprite>());
        }
        icon = transform.FindChild("icon").GetComponent<UISpriteSelf>();
        outline = transform.FindChild("outline").GetComponent<UISpriteSelf>();
    }

    protected virtual void OnGridEnable()
    {
        UIEventListener.Get(this.gameObject).onClick = OnClickGrid;
    }

    protected virtual void OnGridDisable()
    {

    }

    /// <summary>
    /// 灰白显示icon
    /// </summary>
    /// <param name="isYn"></param>
    protected void SetIconGray(bool isYn)
    {
        icon.SetGray(isYn);
    }

    /// <summary>
    /// 显示宠物星级
    /// </summary>
    /// <param name="pet"></param>
    protected void ShowStar(PetInfo pet)
    {
        if (!starParent.gameObject.activeSelf)
            starParent.gameObject.SetActive(true);

        // Only the first GetMaxStarByEvolution() star children stay active; the rest are hidden.
        for (int i = 0; i < stars.Count; i++)
            stars[i].gameObject.SetActive(i < pet.GetMaxStarByEvolution());
        for (int i = 0; i < pet.GetMaxStarByEvolution(); i++)
        {
            // Stars past the child count wrap around: with 5 star children and a maximum of 7,
            // stars 5 and 6 redraw slots 0 and 1.
            int index = i % stars.Count;
            MineUtil.SetSprite(stars[index], "atlaes_newpublic|NewPublicAtlas", pet.GetStarIconName(i, pet.starLevel));
        }
    }

    protected virtual void OnClickGrid(GameObject go)
    {
    }

}
