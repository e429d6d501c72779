// Stand-in for NGUI: the widgets (UIRect, UIWidget, UISprite, UITexture, UILabel, UIPanel, UIRoot, UIAtlas). They hold
// their values (text, sprite, colour, alpha, depth, size, fill, clipping); nothing is drawn.
using System;
using System.Collections.Generic;
using UnityEngine;

public abstract class UIRect : MonoBehaviour
{
    public GameObject cachedGameObject { get { return gameObject; } }
    public Transform cachedTransform { get { return transform; } }
    public UIRoot root { get { return NGUITools.FindInParents<UIRoot>(transform); } }
    public abstract float alpha { get; set; }
    public virtual void Invalidate(bool includeChildren) { }
}

public class UIWidget : UIRect
{
    public enum Pivot { TopLeft, Top, Bottom }

    public Color color = Color.white;
    public int depth;
    public int width = 100;
    public int height = 100;

    public override float alpha { get { return color.a; } set { color.a = value; } }
    public bool isVisible { get { return gameObject.activeInHierarchy && enabled && alpha > 0.001f; } }
    public virtual void MakePixelPerfect() { }

    // The player's drag of a row of a scroll view that centres on its rows.
    internal override bool StandInDrag(GameObject onto) { return UICenterOnChild.Drag(transform, onto); }
}

public class UIBasicSprite : UIWidget
{
    float mFillAmount = 1f;
    public float fillAmount { get { return mFillAmount; } set { mFillAmount = Mathf.Clamp01(value); } }
}

public class UISprite : UIBasicSprite
{
    public UIAtlas atlas;
    public string spriteName;
    internal override string StandInShow() { return spriteName ?? ""; }
}

public class UITexture : UIBasicSprite { }

public class UILabel : UIWidget
{
    public enum Effect { None, Outline }

    string mText = "";
    public string text { get { return mText; } set { mText = value ?? ""; } }
    public int fontSize = 16;
    public Font trueTypeFont;
    public Effect effectStyle = Effect.None;
    public Color effectColor = Color.black;
    public bool applyGradient;
    public Color gradientTop = Color.white;
    public Color gradientBottom = new Color(0.7f, 0.7f, 0.7f);
    // A label of the (unwritten) prefab art carries its dynamic font.
    void Awake() { if (gameObject.isPlaceholder && trueTypeFont == null) trueTypeFont = new Font(); }
    internal override string StandInShow() { return mText; }
}

public class UISpriteData
{
    public string name = "Sprite";
    public int x, y, width, height;
}

public class UIAtlas : MonoBehaviour
{
    public List<UISpriteData> spriteList = new List<UISpriteData>();
    public UISpriteData GetSprite(string name)
    {
        return string.IsNullOrEmpty(name) ? null : spriteList.Find(s => s.name == name);
    }
}

public class UIPanel : UIRect
{
    public delegate void OnClippingMoved(UIPanel panel);

    public OnClippingMoved onClipMove;
    float mAlpha = 1f;
    public int sortingOrder;
    public Texture2D clipTexture;
    public Vector4 baseClipRegion = new Vector4(0f, 0f, 300f, 200f);
    public Vector2 clipOffset;
    public int depth;

    public override float alpha { get { return mAlpha; } set { mAlpha = Mathf.Clamp01(value); } }
    public float width { get { return GetViewSize().x; } }
    public float height { get { return GetViewSize().y; } }
    public Vector2 GetViewSize() { return new Vector2(baseClipRegion.z, baseClipRegion.w); }
    public void SetRect(float x, float y, float width, float height) { baseClipRegion = new Vector4(x, y, width, height); }
    // The centre of the visible area, in the panel's local space.
    internal Vector2 ViewCenter { get { return new Vector2(baseClipRegion.x + clipOffset.x, baseClipRegion.y + clipOffset.y); } }
}

public class UIRoot : MonoBehaviour
{
    public int activeHeight { get { return 720; } }
}

// Stand-in for the community NGUI particle clipping script; the game only holds it in a field.
public class ParticleSystemClipper : MonoBehaviour { }
