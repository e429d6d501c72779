/*
 * Shows one task row and its go button, which jumps to the task's target UI when the task is
 * unfinished and its config jump id is not -1.
 */
using System;
using UnityEngine;
public class RoleTaskItem : MonoBehaviour
{
    public string Id;
    public bool success;
    public delegate void TaskGoCallBack(object o);
    public TaskGoCallBack taskGoCallBack;
    void OnEnable()
    {
        // Assignment makes BtnGoTo the only click handler each time the row is enabled.
        UIEventListener.Get(BtnGo).onClick = BtnGoTo;
    }
    void OnDisable()
    {
        UIEventListener.Get(BtnGo).onClick -= BtnGoTo;
    }

    public void InitInfo(RoleTask info)
    {
        Id = info.id;
        success = info.success;
        Describe.text = info.desc;
        Progress.text = info.process;
        int route=int.Parse(ConfigDataHelper.GetInstance().GetValue("occupationTaskTemplate", Id, "跳转Id"));
        // Done tasks and jump id -1 hide the button; the same test is repeated on click.
        if (info.success || route == -1)
        {
            BtnGo.SetActive(false);
        }
        else
        {
            BtnGo.SetActive(true);
        }
    }
    private void BtnGoTo(GameObject go)
    {
        int route = int.Parse(ConfigDataHelper.GetInstance().GetValue("occupationTaskTemplate", Id, "跳转Id"));
        if(!success&&route!=-1)
        {
            // The role panel is told to hide before the jump is made.
            MessageCenter.GetInstance().PostEvent("RolePanelHide", null);
            GotoUitl.skip(route);
        }
    }
    #region Widget

    /// <summary>
    /// Each access does a fresh FindChild lookup.
    /// </summary>
    public UILabel Describe { get { return this.transform.FindChild("describe").GetComponent<UILabel>(); } }
    public UILabel Progress { get { return this.transform.FindChild("progress").GetComponent<UILabel>(); } }
    public GameObject BtnGo { get { return this.transform.FindChild("go").gameObject; } }
    public UILabel BtnGoTxt { get { return this.transform.FindChild("go/Label").GetComponent<UILabel>(); } }
    #endregion
}
