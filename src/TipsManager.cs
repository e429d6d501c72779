/*
 * Creates tip and popup panels under the scene object named "UI Root", through a singleton that
 * survives scene loads. Some panels come from Resources under UIWidget/Tips and get their
 * component added only if the prefab lacks it. The others come from asset bundles through
 * ResouceHelper.AddUIWidget, which attaches the component. Each call creates a new panel, and most
 * are returned inactive, some after Init.
 */
using UnityEngine;

public class TipsManager : MonoBehaviour {

    public static TipsManager instance;
    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public static GameObject Root
    {
        get
        {
            // Looked up by name on every access; returns null when no active object has that name.
            return GameObject.Find("UI Root");
        }
    }

    public FeedBackPanel AddFeedBackPanel()
    {
        GameObject go = Instantiate(Resources.Load("UIWidget/Tips/FeedBackPanel")) as GameObject;
        go.transform.parent = TipsManager.Root.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        if (!go.GetComponent<FeedBackPanel>())
        go.AddComponent<FeedBackPanel>();
        // FeedBackPanel is initialised here, while DialogueTipsPanel and TipsPanel are returned
        // without Init.
        go.GetComponent<FeedBackPanel>().Init();
        go.SetActive(false);
        return go.GetComponent<FeedBackPanel>();
    }
    public OnlineTips AddOnlineTips()
    {
        // Loaded from bundle "prefab_onlinetips"; DLLManager attaches OnlineTips before Init runs.
        GameObject go = ResouceHelper.AddUIWidget(Root, "OnlineTips", typeof(OnlineTips));
        go.GetComponent<OnlineTips>().Init();
        go.SetActive(false);
        return go.GetComponent<OnlineTips>();
    }

    public AtkChangePanel AddAtkChangePanel()
    {
        GameObject go = ResouceHelper.AddUIWidget(Root, "AtkChangePanel", typeof(AtkChangePanel));
        go.transform.localPosition = Vector3.zero;
        // Starts with zero y scale, so the panel stays flattened until something scales it up.
        go.transform.localScale = new Vector3(1, 0, 1);
        go.GetComponent<AtkChangePanel>().Init();
        go.SetActive(false);
        return go.GetComponent<AtkChangePanel>();

    }

    public DialogueTipsPanel DialogueTipsPanel()
    {
        GameObject go = Instantiate(Resources.Load("UIWidget/Tips/DialogueTipsPanel")) as GameObject;
        go.transform.parent = TipsManager.Root.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        if (!go.GetComponent<DialogueTipsPanel>())
            go.AddComponent<DialogueTipsPanel>();
        go.SetActive(false);
        return go.GetComponent<DialogueTipsPanel>();
    }
    public TipsPanel TipsPanel()
    {
        GameObject go = Instantiate(Resources.Load("UIWidget/Tips/TipsPanel")) as GameObject;
        go.transform.parent = Root.transform;
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        if (!go.GetComponent<TipsPanel>())
        {
            go.AddComponent<TipsPanel>();
        }
        go.SetActive(false);
        return go.GetComponent<TipsPanel>();
    }
    public FastEquipPanel AddFastEquipPanel()
    {
        GameObject go = ResouceHelper.AddUIWidget(Root, "FastEquipPanel", typeof(FastEquipPanel));
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.GetComponent<FastEquipPanel>().Init();
        go.SetActive(false);
        return go.GetComponent<FastEquipPanel>();
    }
    public NewPetPackagePanel AddNewPetReward(GameObject father)
    {
        GameObject go = ResouceHelper.AddUIWidget(father, "NewPetPackagePanel", typeof(NewPetPackagePanel));
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.GetComponent<NewPetPackagePanel>().Init();
        // Unlike the others, this panel is returned active and is placed under the given parent
        // instead of Root.
        go.SetActive(true);
        return go.GetComponent<NewPetPackagePanel>();
    }
    public ZhuanZhiPanel AddZhuanZhiPanel()
    {
        GameObject go = ResouceHelper.AddUIWidget(Root, "ZhuanZhiPanel", typeof(ZhuanZhiPanel));
        go.transform.localPosition = Vector3.zero;
        go.transform.localScale = Vector3.one;
        go.GetComponent<ZhuanZhiPanel>().Init();
        // There is no SetActive call here, so the panel keeps the active state its prefab has.
        return go.GetComponent<ZhuanZhiPanel>();
    }
}
