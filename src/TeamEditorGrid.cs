/*
 * One slot of the team line-up: a 3D model parented under the slot's background sprite, plus lock,
 * pet-type, level/name and star widgets. The owning panel fills each slot through InitGrid or
 * SetLock, and SetGridByState switches which widgets are visible for the slot's state. Models are
 * borrowed from ModelManager and handed back with PushModel whenever a slot drops one. Dragging a
 * slot's model onto another slot moves or swaps model, data and state between the two, then posts
 * TeamChange so the panel can rebuild its team list from the slot states.
 */
using UnityEngine;
using System.Collections.Generic;

public class TeamEditorGrid : MonoBehaviour {
    /// <summary>
    /// grid 状态
    /// </summary>
    public enum GridState
    {
        /// <summary>
        /// Lock is also the field default and the value OnDisable resets to; Null means an unlocked
        /// but empty slot.
        /// </summary>
        Lock = -2,//上锁
        Null = -1,//什么都没有
        PushPlayerModel = 0,//挂载玩家模型
        PushPetModel = 1,//挂在宠物模型
    }

    /// <summary>
    /// Model currently shown in this slot, taken from ModelManager; null while the slot is locked
    /// or empty.
    /// </summary>
    private GameObject model;
    /// <summary>
    /// Pet in this slot; null for the player slot and for empty or locked slots.
    /// </summary>
    public PetInfo data;
    public GridState state = GridState.Lock;

    private UILabel txt_lock_level;//解锁等级label
    private UILabel txt_lock;//解锁需要的等级
    private UILabel txt_lock_desc;
    public GameObject lockObj;//锁住的状态

    public GameObject petType;//宠物类型
    public GameObject petInfo;//宠物等级，名字

    public GameObject starParent;
    private List<UISprite> stars;

    private UISprite typeIcon;//宠物类型，进攻还是防御
    private UILabel txt_level;
    private UILabel txt_name;

    public UISprite bg;
    /// <summary>
    /// Models sit at the centre of bg; the player model is scaled to 30 and pet models to 100, and
    /// ChangeModel keeps whatever scale a moved model already has.
    /// </summary>
    private Vector2 modelPos = new Vector2(0, 0);
    private Vector2 playerModelScale = new Vector2(30, 30);
    private Vector2 petModelScale = new Vector2(100, 100);

    void Awake()
    {
        lockObj = transform.FindChild("lock").gameObject;
        txt_lock_level = lockObj.transform.FindChild("lockbg/txt_level").GetComponent<UILabel>();
        txt_lock = lockObj.transform.FindChild("lockbg/txt_value").GetComponent<UILabel>();
        txt_lock_desc = lockObj.transform.FindChild("txt_value").GetComponent<UILabel>();
        petType = transform.FindChild("petType").gameObject;
        typeIcon = petType.transform.FindChild("icon").GetComponent<UISprite>();

        petInfo = transform.FindChild("petInfo").gameObject;
        txt_level = petInfo.transform.FindChild("levelBg/txt_value").GetComponent<UILabel>();
        txt_name = petInfo.transform.FindChild("name").GetComponent<UILabel>();

        starParent = transform.FindChild("stars").gameObject;
        stars = new List<UISprite>();
        // Every child of the stars node becomes a star sprite, in child order; ShowPetInfo indexes
        // into this list.
        for (int i = 0; i < starParent.transform.childCount; i++)
        {
            stars.Add(starParent.transform.GetChild(i).GetComponent<UISprite>());
        }

        bg = transform.FindChild("bg").GetComponent<UISprite>();
    }

    void OnEnable()
    {
        UIEventListener.Get(gameObject).onDragStart = OnDragModelStart;
        UIEventListener.Get(gameObject).onDragEnd = OnDragModelEnd;
        UIEventListener.Get(gameObject).onDrag = OnDragModel;
    }

    void OnDisable()
    {
        // Returns the model to the pool and resets the slot, so a re-enabled panel sees locked,
        // empty slots until InitGrid runs again.
        if (model != null)
        {
            ModelManager.instance.PushModel(model);
            model = null;
        }
        state = GridState.Lock;
        data = null;
    }
    /// <summary>
    /// 初使化grid的状态和数据
    /// </summary>
    /// <param name="s">grid的状态</param>
    /// <param name="pet">数据可以为空</param>
    public void InitGrid(GridState s = GridState.Null,PetInfo pet = null,int sortOrder = 1)
    {
        // The previous model is handed back before a new one is requested, so reinitialising a
        // slot never leaves two models under bg.
        if (model != null)
        {
            ModelManager.instance.PushModel(model);
            model = null;
        }
        // Only the two model states build a model; Lock and Null leave model null.
        switch (s)
        {
            case GridState.PushPlayerModel:
                // The player model is created under bg with the given sort order, which the panel
                // sets one above the model layer.
                model = ModelManager.instance.GetPlayerModel(bg.transform, false, 4000, sortOrder);
                model.transform.localPosition = modelPos;
                model.transform.localScale = playerModelScale;
                break;
            case GridState.PushPetModel:
                // pet must be non-null here; its id and evolution grade choose which model is
                // built.
                model = ModelManager.instance.GetPetModel(pet.id, pet.evolutionGrade, bg.transform, false, 4000, sortOrder);
                model.transform.localPosition = modelPos;
                model.transform.localScale = petModelScale;
                break;
        }
        data = pet;   
        SetGridByState(s);
    }
    /// <summary>
    /// 解锁grid
    /// </summary>
    /// <param name="unlockLv">解锁等级</param>
    public void SetLock(int unlockLv)
    {
        txt_lock_level.text = unlockLv.ToString();
        // The client-language text is filled with the required level and shown under the lock.
        txt_lock_desc.text = StringUtil.replaceString(StringUtil.readClientLanguage(1430),unlockLv);
        SetGridByState(GridState.Lock);
    }
    /// <summary>
    /// 展示pet信息
    /// </summary>
    void ShowPetInfo()
    {
        petInfo.SetActive(true);
        starParent.SetActive(true);
        petType.SetActive(true);
        lockObj.SetActive(false);
        
        txt_name.text = data.name_color;
        txt_name.effectStyle = UILabel.Effect.Outline;
        txt_name.effectColor = ItemConst.GetColorOutline((int)data.grade);
        txt_level.text = data.level.ToString();   
        MineUtil.SetSprite(typeIcon,"atlaes_newpublic|NewPublicAtlas", data.GetAttackTypeIcon());
        typeIcon.MakePixelPerfect(); 
        
        int idx = 0;
        // One star sprite is set per star reachable at the pet's evolution; i % stars.Count wraps
        // the index, so with 3 star sprites and a maximum of 5, stars 3 and 4 overwrite sprites 0
        // and 1.
        for (int i = 0; i < data.GetMaxStarByEvolution(); i++)
        {
            idx = i % stars.Count;
            MineUtil.SetSprite(stars[idx], "atlaes_newpublic|NewPublicAtlas", data.GetStarIconName(i, data.starLevel));
        }
    }

    /// <summary>
    /// 展示玩家信息
    /// </summary>
    void ShowPlayerInfo()
    {
        petInfo.SetActive(false);
        starParent.SetActive(false);
        petType.SetActive(false);
        lockObj.SetActive(false);

        // The player's name colour and outline always use quality value 6, and the level comes
        // from the role data rather than from data.
        txt_name.text = ItemConst.GetColorName(GlobalDataManager.roleData.roleName,6);
        txt_name.effectStyle = UILabel.Effect.Outline;
        txt_name.effectColor = ItemConst.GetColorOutline(6);
        txt_level.text = GlobalDataManager.roleData.lv.ToString();    
    }

    /// <summary>
    /// Hides every info widget and releases the model, so a caller moving the model elsewhere must
    /// set model to null first.
    /// </summary>
    void SetNull()
    {
        petInfo.SetActive(false);
        starParent.SetActive(false);
        petType.SetActive(false);
        lockObj.SetActive(false);

        if (model != null)
        {
            ModelManager.instance.PushModel(model);
            model = null;
        }
        data = null;
    }

    public void SetGridByState(GridState s)
    {
        // This only switches widgets and data; models are created by InitGrid or moved in by
        // ChangeModel. Only Lock shows the lock widget.
        state = s;
        switch (s)
        {
            case GridState.Lock:
                petInfo.SetActive(false);
                starParent.SetActive(false);
                petType.SetActive(false);
                lockObj.SetActive(true);
                break;
            case GridState.Null:
                SetNull();
                break;
            case GridState.PushPlayerModel:
                ShowPlayerInfo();
                break;
            case GridState.PushPetModel:
                ShowPetInfo();
                break;
        }
    }

    #region 拖动模型
    void OnDragModelStart(GameObject go)
    {
        if (model != null)
        {
            // Enlarges the dragged model by half; OnDragModelEnd divides by the same factor, so a
            // pet model goes from 100 to 150 and back to 100.
            model.transform.localScale = new Vector3(model.transform.localScale.x * 1.5f, model.transform.localScale.y * 1.5f, 1);
        }
    }

    void OnDragModel(GameObject go, Vector2 pos)
    {
        if (model != null)
        {
            Vector3 tempPos = Vector3.zero;
            // In the Windows editor the mouse drives the drag, elsewhere the first touch; the
            // model's world position follows it with z forced to 0.
            if (Application.platform == RuntimePlatform.WindowsEditor)
            {
                tempPos = UICamera.mainCamera.ScreenToWorldPoint(Input.mousePosition);
            }
            else
            {
                tempPos = UICamera.mainCamera.ScreenToWorldPoint(Input.GetTouch(0).position);
            }
            model.transform.position = new Vector3(tempPos.x, tempPos.y, 0);
        }
    }

    /// <summary>
    /// Adopts a model coming from another slot: reparents it under this slot's bg and centres it,
    /// leaving its scale alone. The slot's previous model is not released here, so callers read it
    /// first when they need it.
    /// </summary>
    public void ChangeModel(GameObject go)
    {
        model = go;
        model.transform.parent = bg.transform;
        model.transform.localPosition = modelPos;
    }

    void OnDragModelEnd(GameObject go)
    {

        if (model != null)
        {
            model.transform.localScale = new Vector3(model.transform.localScale.x / 1.5f, model.transform.localScale.y / 1.5f, 1);
            // The drop target is the TeamEditorGrid on the object under the pointer; a drop
            // outside any slot snaps the model back to this slot's centre.
            TeamEditorGrid hoverGrid = UICamera.hoveredObject != null ? UICamera.hoveredObject.GetComponent<TeamEditorGrid>() : null;
            if (hoverGrid != null)
            {
                switch (hoverGrid.state)
                {
                    // A locked target shows a feedback message and the model returns to its own
                    // slot.
                    case GridState.Lock:
                        FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1432), 1);
                        model.transform.localPosition = modelPos;
                        break;
                    // The target takes model, data and this slot's state; model and data are
                    // cleared before SetGridByState(Null) so SetNull does not return the moved
                    // model to the pool.
                    case GridState.Null:
                        model.transform.parent = UICamera.hoveredObject.transform;
                        hoverGrid.ChangeModel(model);
                        hoverGrid.data = data;
                        hoverGrid.SetGridByState(state);
                        //------------源格子
                        model = null;
                        data = null;
                        SetGridByState(GridState.Null);
                        break;
                    case GridState.PushPlayerModel:
                        model.transform.parent = UICamera.hoveredObject.transform;
                        // Swap with the player: the target's player model is read before
                        // ChangeModel replaces it, then this slot takes the player model and
                        // becomes a player slot with no data.
                        GameObject playerModel = hoverGrid.model;
                        hoverGrid.data = data;
                        hoverGrid.ChangeModel(model);
                        hoverGrid.SetGridByState(state);
                        ChangeModel(playerModel);
                        data = null;
                        SetGridByState(GridState.PushPlayerModel);
                        break;
                    case GridState.PushPetModel:
                        model.transform.parent = UICamera.hoveredObject.transform;
                        // Full swap: the target's model and PetInfo are saved before being
                        // overwritten, so both slots exchange everything and this slot becomes a
                        // pet slot.
                        GameObject petModel = hoverGrid.model;
                        PetInfo p = hoverGrid.data;
                        hoverGrid.data = data;
                        hoverGrid.ChangeModel(model);
                        hoverGrid.SetGridByState(state);
                        data = p;
                        ChangeModel(petModel);
                        SetGridByState(GridState.PushPetModel);
                        break;
                }
            }
            else
            {
                model.transform.localPosition = modelPos;
            }
        }
        // Posted on every drag end, even with no model, so the panel re-reads all slot states.
        MessageCenter.GetInstance().PostEvent("TeamChange", null);
    }
    #endregion
}
