using UnityEngine;

/// <summary>
/// UISprite that can be shown greyed out, for an icon or a button whose action is not available.
/// Clicks are left alone: the callers remove handlers or switch colliders themselves.
/// </summary>
public class UISpriteSelf : UISprite
{
    private Color normalColor = Color.white;
    private bool isGray;

    public void SetGray(bool gray)
    {
        if (gray == isGray)
            return;
        if (gray)
            normalColor = color;
        color = gray ? new Color(0.5f, 0.5f, 0.5f, normalColor.a) : normalColor;
        isGray = gray;
    }

    /// <summary>
    /// Both callers pass true when the action is not available (RoleProfression: no job change due;
    /// FriendSendGiftPanel: free gift used) and still handle the click, so true shows the grey look.
    /// </summary>
    public void SetEnabled(bool disabled)
    {
        SetGray(disabled);
    }
}
