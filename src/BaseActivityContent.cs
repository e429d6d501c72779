using UnityEngine;

public class BaseActivityContent : MonoBehaviour
{
    public BaseActivityContent()
    {

    }

    /// <summary>
    /// Subscribes to "ActivityUpdate" while enabled. Subclasses override the hooks rather than
    /// OnEnable and OnDisable.
    /// </summary>
    public void OnEnable()
    {
        MessageCenter.GetInstance().AddEventListener("ActivityUpdate", updateCallBack);
        OnActivityEnable();
    }

    /// <summary>
    /// Unsubscribes before running the subclass hook.
    /// </summary>
    public void OnDisable()
    {
        MessageCenter.GetInstance().RemoveEventListener("ActivityUpdate", updateCallBack);
        OnActivityDisable();
    }

    public virtual void updateCallBack(object obj)
    {
    }
    public virtual void OnActivityEnable()
    {

    }

    public virtual void OnActivityDisable() { 
    
    }

}
