/*
 * Plays a transformation effect that swaps a current role or pet model for its next form. A Show
 * method stores the target and places the current model under "point". Enabling the panel starts
 * SetUV, which runs every 0.02 seconds to scroll a light texture. Past a threshold, SetUV hides
 * the first effect group, shows "huo" and swaps the model. A little later it stops, enables
 * click-to-close and fires showCallBack. Disabling the panel returns both models to ModelManager,
 * cancels SetUV and fires closeCallBack.
 */
using UnityEngine;
using DG.Tweening;

public class ZhuanZhiPanel : MonoBehaviour
{
    private static ZhuanZhiPanel _instance;

    private GameObject curModel;
    private GameObject nextModel;
    /// <summary>
    /// SetUV raises offsetX from minValue in steps of 0.02: about 60 steps reach 6.2 and trigger
    /// the swap, and about 50 more pass 7.2 and end the sequence.
    /// </summary>
    private float minValue = 5f;
    private float maxValue = 6.2f;
    private float offsetX;
    public ShowCallBack showCallBack;
    public ShowCallBack closeCallBack;

    private GameObject collider = null;

    private Transform qian = null;
    private Transform huo = null;
    private Transform point = null;

    private MeshRenderer xuan1 = null;
    private MeshRenderer xuan2 = null;

    /// <summary>
    /// Layer order on screen: panel 13 (from Init), light strips 14, particles 16, pet model 17 or
    /// role model 18 by default, and the "bai" particles 20.
    /// </summary>
    private int xuanOrder = 14;
    private int phyOrder = 16;

    private ParticleSystem[] qianPhy = null;
    private ParticleSystem[] huoPhy = null;

    /// <summary>
    /// Created on first access through TipsManager; nothing else shown here assigns _instance.
    /// </summary>
    public static ZhuanZhiPanel instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = TipsManager.instance.AddZhuanZhiPanel();
            }
            
            return _instance;
        }
    }

    void Awake()
    {
        collider = transform.FindChild("Collider").gameObject;

        qian = transform.FindChild("ef-zhuanzhi-ok/qian");
        huo = transform.FindChild("ef-zhuanzhi-ok/huo");
        point = transform.FindChild("ef-zhuanzhi-ok/point");

        xuan1 = transform.FindChild("ef-zhuanzhi-ok/qian/xuan-xiao-1").GetComponent<MeshRenderer>();
        xuan2 = transform.FindChild("ef-zhuanzhi-ok/qian/xuan-xian-2").GetComponent<MeshRenderer>();
        qianPhy = qian.GetComponentsInChildren<ParticleSystem>();
        huoPhy = huo.GetComponentsInChildren<ParticleSystem>();
        for (int i = 0; i < qianPhy.Length; i++)
        {
            // In the Windows editor only, the shared particle materials are switched to the
            // "Particles/Additive" shader; since the materials are shared, every user of them is
            // affected.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                qianPhy[i].GetComponent<Renderer>().sharedMaterial.shader = Shader.Find("Particles/Additive");
            }
            qianPhy[i].GetComponent<Renderer>().sortingOrder = phyOrder;
        }
        for (int i = 0; i < huoPhy.Length; i++)
        {
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                huoPhy[i].GetComponent<Renderer>().sharedMaterial.shader = Shader.Find("Particles/Additive");
            }
            // Particles named "bai" draw four orders above the rest, at 20.
            if (huoPhy[i].transform.name == "bai")
            {
                huoPhy[i].GetComponent<Renderer>().sortingOrder = phyOrder + 4;
            }
            else
            {
                huoPhy[i].GetComponent<Renderer>().sortingOrder = phyOrder;
            }
        }
        if (Application.platform == RuntimePlatform.WindowsEditor)
        {
            xuan1.sharedMaterial.shader = Shader.Find("Particles/Additive");
            xuan2.sharedMaterial.shader = Shader.Find("Particles/Additive");
        }
    }

    private void OnEnable()
    {
        InitData();
    }

    /// <summary>
    /// Also runs when ClosePanel hides the panel, so cleanup and closeCallBack happen on every
    /// close.
    /// </summary>
    private void OnDisable()
    {
        UIEventListener.Get(collider).onClick -= ClosePanel;
        if (curModel != null)
        {
            ModelManager.instance.PushModel(curModel);
            curModel = null;
        }

        if (nextModel != null)
        {
            ModelManager.instance.PushModel(nextModel);
            nextModel = null;
        }

        if (IsInvoking("SetUV"))
        {
            CancelInvoke("SetUV");
        }
        if (closeCallBack != null)
        {
            closeCallBack();
        }
    }

    //处理渲染排序
    public void Init()
    {
        // Gives the panel depth 30 and sorting order 13, below the orders that Awake and InitData
        // give to its effects.
        transform.GetComponent<UIPanel>().depth = 30;
        GetComponent<UIPanel>().sortingOrder = 13;
    }

    private void InitData()
    {
        // InitData runs only from OnEnable. Calling a Show method on a panel that is already
        // active therefore swaps the models without restarting the sweep.
        gameObject.SetActive(true);
        offsetX = minValue;
        qian.gameObject.SetActive(true);
        point.gameObject.SetActive(true);
        huo.gameObject.SetActive(false);

        xuan1.sortingOrder = xuanOrder;
        xuan2.sortingOrder = xuanOrder;
        // Starts immediately and repeats every 0.02 seconds until StopUV or OnDisable cancels it.
        InvokeRepeating("SetUV", 0f, 0.02f);
    }

    //控制光特效
    private void SetUV()
    {
        offsetX += 0.02f;
        // Checked first, so once offsetX passes 7.2 the sequence ends.
        if (offsetX > maxValue + 1)
        {
            StopUV();
            return;
        }
        else if (offsetX > maxValue && !huo.gameObject.activeSelf)
        {
            qian.gameObject.SetActive(false);
            point.gameObject.SetActive(false);
            huo.gameObject.SetActive(true);

            if (curModel != null)
            {
                ModelManager.instance.PushModel(curModel);
                curModel = null;
            }

            // Types 3 and 4 spawn nothing here, because ShowRole2 and ShowPet2 already placed the
            // next model under the hidden huo group.
            if (showType == 1)
            {
                nextModel = ModelManager.instance.GetPlayerModel(_nextId, huo, _needCollider, _renderQueue, _sortOrder);
                nextModel.transform.localPosition = new Vector3(0f, -0.2f, 0f);
                nextModel.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
            }
            else if (showType == 2)
            {
                nextModel = ModelManager.instance.GetNewPetModel(_nextId, _evolutionLv + 1, huo, _needCollider, _renderQueue, _sortOrder);
                nextModel.transform.localPosition = new Vector3(0f, -0.2f, 0f);
                nextModel.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
            }
            return;
        }
        else
        {
            xuan1.sharedMaterial.SetTextureOffset("_MainTex", new Vector2(offsetX, 0f));
        }
    }

    private void StopUV()
    {
        // The guard makes showCallBack fire at most once per run, even if SetUV reaches this
        // again.
        if (IsInvoking("SetUV"))
        {
            CancelInvoke("SetUV");
            // Plain assignment replaces any other click handlers, and closing becomes possible
            // only after the effect finishes; OnDisable removes this handler again.
            UIEventListener.Get(collider).onClick = ClosePanel;
            if (showCallBack != null)
            {
                showCallBack();
            }
        }
    }

    private int _nextId;
    private int _evolutionLv;
    private int _renderQueue;
    private int _sortOrder;
    private bool _needCollider;
    private int showType = 1;
    public void ShowRole(int curId, int nextId, ShowCallBack _showCallBack, ShowCallBack _closeCallBack, bool needCollider = false, int renderQueue = 4000, int sortOrder = 18)
    {
        // Activating first starts the sweep through OnEnable when the panel was hidden; the target
        // fields set below are read later by SetUV at the swap.
        gameObject.SetActive(true);
        showType = 1;
        _nextId = nextId;
        _needCollider = needCollider;
        _renderQueue = renderQueue;
        _sortOrder = sortOrder;

        showCallBack = _showCallBack;
        closeCallBack = _closeCallBack;
        if (curModel != null)
        {
            ModelManager.instance.PushModel(curModel);
        }
        if (nextModel != null)
        {
            ModelManager.instance.PushModel(nextModel);
        }
        curModel = ModelManager.instance.GetPlayerModel(curId, point, needCollider, renderQueue, sortOrder);
        curModel.transform.localPosition = new Vector3(0f, -0.2f, 0f);
        curModel.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
    }

    public void ShowPet(int petId, int evolutionLv, ShowCallBack _showCallBack, ShowCallBack _closeCallBack, bool needCollider = false, int renderQueue = 4000, int sortOrder = 17)
    {
        gameObject.SetActive(true);
        showType = 2;
        _nextId = petId;
        _evolutionLv = evolutionLv;
        _needCollider = needCollider;
        _renderQueue = renderQueue;
        _sortOrder = sortOrder;

        showCallBack = _showCallBack;
        closeCallBack = _closeCallBack;
        if (curModel != null)
        {
            ModelManager.instance.PushModel(curModel);
        }
        if (nextModel != null)
        {
            ModelManager.instance.PushModel(nextModel);
        }
        curModel = ModelManager.instance.GetNewPetModel(petId, evolutionLv, point, needCollider, renderQueue, sortOrder);
        curModel.transform.localPosition = new Vector3(0f, -0.2f, 0f);
        curModel.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
    }

    /// <summary>
    /// Unlike ShowRole, this does not activate the panel, and it loads both models up front, with
    /// the next one waiting under the hidden huo group.
    /// </summary>
    public void ShowRole2(int curId, int nextId, ShowCallBack _showCallBack, ShowCallBack _closeCallBack, bool needCollider = false, int renderQueue = 4000, int sortOrder = 18)
    {
        showType = 3;

        showCallBack = _showCallBack;
        closeCallBack = _closeCallBack;

        if (curModel != null)
        {
            ModelManager.instance.PushModel(curModel);
        }
        if (nextModel != null)
        {
            ModelManager.instance.PushModel(nextModel);
        }
        curModel = ModelManager.instance.GetPlayerModel(curId, point, needCollider, renderQueue, sortOrder);
        curModel.transform.localPosition = new Vector3(0f, -0.2f, 0f);
        curModel.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
        nextModel = ModelManager.instance.GetPlayerModel(nextId, huo, needCollider, renderQueue, sortOrder);
        nextModel.transform.localPosition = new Vector3(0f, -0.2f, 0f);
        nextModel.transform.localScale = new Vector3(0.1f, 0.1f, 0.1f);
    }

    public void ShowPet2(int petId, int evolutionLv, ShowCallBack _showCallBack, ShowCallBack _closeCallBack, bool needCollider = false, int renderQueue = 4000, int sortOrder = 17)
    {
        showType = 4;

        showCallBack = _showCallBack;
        closeCallBack = _closeCallBack;

        if (curModel != null)
        {
            ModelManager.instance.PushModel(curModel);
        }
        if (nextModel != null)
        {
            ModelManager.instance.PushModel(nextModel);
        }
        curModel = ModelManager.instance.GetNewPetModel(petId, evolutionLv, point, needCollider, renderQueue, sortOrder);
        curModel.transform.localPosition = new Vector3(0f, -0.2f, 0f);
        curModel.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
        // The next form is the same pet at evolutionLv + 1, as in the type 2 branch of SetUV.
        nextModel = ModelManager.instance.GetNewPetModel(petId, evolutionLv + 1, huo, needCollider, renderQueue, sortOrder);
        nextModel.transform.localPosition = new Vector3(0f, -0.2f, 0f);
        nextModel.transform.localScale = new Vector3(0.3f, 0.3f, 0.3f);
    }

    private void ClosePanel(GameObject go)
    {
        // Hiding triggers OnDisable, which releases the models and runs closeCallBack before the
        // guide event is posted.
        gameObject.SetActive(false);
        MessageCenter.GetInstance().PostEvent("triggerGuideEvent", null);
    }

    public delegate void ShowCallBack();
}
