/*
 * A MonoBehaviour base for panels that animate in and out with DOTween. SetAnimationStart sets the
 * transform to scale zero or to an offset of 1280 units left, right, above or below, tweens it in,
 * and remembers the type in animType. SetAnimationEnd reads animType to play the matching exit
 * tween and deactivates the object when that tween completes. With b false, the exit hides the
 * object at once and the entry does nothing.
 */
using DG.Tweening;
using UnityEngine;

public class MoTest : MonoBehaviour 
{
    /// <summary>
    /// Only SetAnimationStart writes this field, so calling SetAnimationEnd first uses the enum's
    /// default value.
    /// </summary>
    protected AnimType animType;
    void Awake()
    {

    }

    protected virtual void OnEnable()
    {

    }
    protected virtual void OnDisable()
    {

    }

    protected virtual void SetAnimationStart( AnimType _animType = AnimType.Scale, float timer = 0.3f, bool b = true)
    {
        if (b)
        {
            animType = _animType;
            switch (_animType)
            {
                case AnimType.Scale:
                    transform.localScale = Vector3.zero;
                    transform.DOScale(Vector3.one, timer);
                    break;
                case AnimType.LeftMove:
                    transform.localPosition = new Vector3(-1280, 0, 0);
                    // The move tweens end at Vector3.one, one unit off the origin on each axis,
                    // rather than at zero.
                    transform.DOLocalMove(Vector3.one, timer);
                    break;
                case AnimType.RightMove:
                    transform.localPosition = new Vector3(1280, 0, 0);
                    transform.DOLocalMove(Vector3.one, timer);
                    break;
                case AnimType.TopMove:
                    transform.localPosition = new Vector3(0, 1280, 0);
                    transform.DOLocalMove(Vector3.one, timer);
                    break;
                case AnimType.BottomMove:
                    transform.localPosition = new Vector3(0, -1280, 0);
                    transform.DOLocalMove(Vector3.one, timer);
                    break;
            }


        }
    }

    protected virtual void SetAnimationEnd(float timer = 0.3f, bool b = true)
    {
        if (b)
        {
            Tween t = null;
            switch (animType)
            {
                case AnimType.Scale:
                    t = transform.DOScale(Vector3.zero, timer);
                    break;
                case AnimType.LeftMove:
                    t = transform.DOLocalMove(new Vector3(-1280, 0, 0), timer);
                    break;
                case AnimType.RightMove:
                    t = transform.DOLocalMove(new Vector3(1280, 0, 0), timer);
                    break;
                case AnimType.TopMove:
                    t = transform.DOLocalMove(new Vector3(0, 1280, 0), timer);
                    break;
                case AnimType.BottomMove:
                    t = transform.DOLocalMove(new Vector3(0, -1280, 0), timer);
                    break;
            }
            // Hide runs on completion, so the object stays active until the exit tween, 0.3
            // seconds by default, finishes.
            t.OnComplete(Hide);
        }
        else
        {
            Hide();
        }
    }

    void Hide()
    {
        gameObject.SetActive(false);
    }
}
