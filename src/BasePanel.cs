/*
 * Base behaviour for UI panels: Unity's Awake caches the UIPanel, resets the scale and runs the
 * InitComponent hook and then the OnPanelAwake hook, and Start runs OnPanelStart. OnEnable and
 * OnDisable run their hooks only once isInitFinsh is true, and nothing in this class sets it. show
 * gives the panel and every nested UIPanel a depth and sorting order from the layer, activates the
 * object and, for SkinPanel types, adds a mask that closes the panel on click. hide undoes the
 * activation and detaches the mask handler.
 */
using UnityEngine;

public class BasePanel : MonoBehaviour {

    /// <summary>
    /// 显示的时间
    /// </summary>
    public float showTime
    {
        get;
        set;
    }
    /// <summary>
    /// UIPanel组件
    /// </summary>
    private UIPanel panel;
    /// <summary>
    /// 当前面板类型
    /// </summary>
    public PanelType panelType
    {
        get;
        set;
    }
    /// <summary>
    /// 是否显示中
    /// </summary>
    public bool isShowing;

    /// <summary>
    /// Created on the first show of a SkinPanel and reused after that.
    /// </summary>
    private GameObject mask;
    /// <summary>
    /// 是否初始化完成
    /// </summary>
    public bool isInitFinsh
    {
        get;
        set;
    }
    /// <summary>
    /// 当前面板名称
    /// </summary>
    public PanelName panelName
    {
        get;
        set;
    }
    public void Awake()
    {
        panel = GetComponent<UIPanel>();
        transform.localScale = Vector3.one;
        InitComponent();
        OnPanelAwake();
    }

    public void Start()
    {
        OnPanelStart();
    }
    public void OnEnable()
    {
        if (!isInitFinsh) return;
        OnPanelEnable();
    }
    public void OnDisable()
    {
        if (!isInitFinsh) return;
        OnPanelDisable();
    }

    protected virtual void InitComponent()
    {

    }
    /// <summary>
    /// 显示方法
    /// </summary>
    protected virtual void OnPanelEnable()
    {

    }
    /// <summary>
    /// 关闭方法
    /// </summary>
    protected virtual void OnPanelDisable()
    {

    }
    /// <summary>
    /// 开始调用
    /// </summary>
    protected virtual void OnPanelStart()
    {

    }
    /// <summary>
    /// 初始化完成
    /// </summary>
    protected virtual void OnPanelAwake()
    {

    }

    public void show(PanelType pType, PanelLayer layer)
    {
        // Awake does not run on an object that has never been active, so the panel may still be
        // unset here.
        if (panel == null)
        {
            panel = GetComponent<UIPanel>();
        }
        panelType = pType;
        // If the layer's value is 100, the root gets depth 100 and sorting order 110, and the i-th
        // panel found below gets depth 101+i and sorting order 111+i.
        panel.depth = (int)layer;
        panel.sortingOrder = panel.depth + 10;
        UIPanel[] panels = transform.GetComponentsInChildren<UIPanel>(true);
        for (int i = 0; i < panels.Length; i++)
        {
            panels[i].sortingOrder = panel.sortingOrder + i + 1;
            panels[i].depth = panel.depth + i + 1;
        }
        // Scroll views count from their own index 0, so their depths can repeat ones set in the
        // loop above.
        UIScrollView[] y = transform.GetComponentsInChildren<UIScrollView>(true);
        for (int i = 0; i < y.Length; i++)
        {
            y[i].GetComponent<UIPanel>().depth = panel.depth + i + 1;
        }
        showTime = Time.time;
        this.gameObject.transform.localPosition = Vector3.zero;
        this.gameObject.SetActive(true);
        isShowing = true;
        if (panelType == PanelType.SkinPanel)
        {
            if (mask == null)
            {
                mask = ResouceHelper.AddChild(gameObject, UIManager.instance.mask);
                mask.name = "mask";
                // Depth -100 keeps the mask behind the panel's other widgets.
                mask.GetComponent<UITexture>().depth = -100;
            }
            // Added on every show and removed once per hide, so paired calls keep a single
            // subscription.
            UIEventListener.Get(mask).onClick += onClickMask;
        }
    }

    public void hide()
    {
        this.gameObject.SetActive(false);
        isShowing = false;
        if (panelType == PanelType.SkinPanel)
        {
            UIManager.instance.hideSkinPanel(panelName);
        }
        if (mask != null)
        {
            UIEventListener.Get(mask).onClick -= onClickMask;
        }
    }

    private void onClickMask(GameObject go)
    {
        hide();
    }
}
