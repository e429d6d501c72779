/*
 * Runs a summon screen with two sides: the left side spends a pack item, and the right side spends
 * jewels or a free count. Both sides send the same summon request to the server. Each button
 * handler checks the cost against the summon config table, records the side in currentSummonType,
 * clears needShow and sends. On a successful reply, the global summon data is updated, the reward
 * grids are filled while hidden, and PlayEffect chains the opening animation with a staged reveal
 * of rewards. Clicking the background skips to the revealed state, and OK closes the result,
 * refreshes the labels and shows one message per needShow entry.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using com.talneria.game.logic.messages.ActivityNoMessage;
using System;
using DG.Tweening;

public class SummonPanel : BasePanel {
    /// <summary>
    /// Free summons left for the right side's single summon. InitPanel reads it from the summon
    /// data, and a successful reply overwrites it with restGlodNum. While it is above zero, the
    /// jewel check is bypassed.
    /// </summary>
    private int freeCount = 0;
    /// <summary>
    /// Set when PlayEffect starts and cleared when the reveal finishes or is skipped.
    /// OnClickBackGround does nothing unless it is set.
    /// </summary>
    private bool isPlayEffect = false;
    /// <summary>
    /// Set to 1 by the left-side clicks and 0 by the right-side clicks before sending. The reply
    /// handler passes it to ShowEffect to choose the sprite.
    /// </summary>
    private int currentSummonType = 0;
    /// <summary>
    /// Pet template ids from the latest result that are not in the reply's newPetId list. It is
    /// cleared before each request, filled by InitRewardPanel and read by ShowConversion after OK.
    /// </summary>
    private List<int> needShow = new List<int>();

    /// <summary>
    /// Particle systems found under the effect's "GameObject" child and played first. secondEffect
    /// holds those under "exp", played two seconds later. expEffect is the "exp" root, switched off
    /// at the start and on for the second stage.
    /// </summary>
    private ParticleSystem[] fristEffect;
    private ParticleSystem[] secondEffect;
    private ParticleSystem expEffect;

    /// <summary>
    /// Handles to the running animation coroutines, kept so the background click can stop the chain
    /// partway through.
    /// </summary>
    private Coroutine effectCoro;
    private Coroutine fristCoro;
    private Coroutine secondCoro;

    private GameObject btn_close;
    private GameObject btn_l_once;
    private GameObject btn_l_ten;
    private UILabel txt_num;
    private UISprite itemIcon;
    private UILabel txt_l_tips;
    private UILabel txt_l_title;
    private GameObject btn_r_once;
    private GameObject btn_r_ten;
    private UILabel txt_freeTime;
    private UILabel txt_desc;
    private UILabel txt_r_tips;
    private UILabel txt_r_num;
    private UILabel txt_r_title;
    private GameObject rewardPanel;
    private GameObject effect;
    private GameObject backGround;
    private GameObject dropInfo;
    private GameObject btn_ok;
    private Transform dropContent;
    private Transform oneContent;
    private Transform tenContent;

    /// <summary>
    /// Resolves every widget by a fixed hierarchy path, so the paths must match the prefab. The
    /// particle arrays are captured once here and reused on every later play.
    /// </summary>
    protected override void InitComponent() {
        base.InitComponent();
        btn_close = transform.FindChild("window/Top/btn_close").gameObject;
        btn_l_once = transform.FindChild("leftSummon/btn_summonOnce").gameObject;
        btn_l_ten = transform.FindChild("leftSummon/btn_summonTen").gameObject;
        txt_num = transform.FindChild("leftSummon/downDesc/icon/txt_num").GetComponent<UILabel>();

        btn_r_once = transform.FindChild("rightSummon/btn_summonOnce").gameObject;
        btn_r_ten = transform.FindChild("rightSummon/btn_summonTen").gameObject;
        txt_desc = transform.FindChild("rightSummon/downDesc/txt_desc").GetComponent<UILabel>();

        itemIcon = transform.FindChild("leftSummon/downDesc/icon").GetComponent<UISprite>();

        txt_l_tips = transform.FindChild("leftSummon/txt_tips").GetComponent<UILabel>();
        txt_r_tips = transform.FindChild("rightSummon/txt_tips").GetComponent<UILabel>();

        txt_r_num = transform.FindChild("rightSummon/downDesc/txtbg/txt_num").GetComponent<UILabel>();

        txt_l_title = transform.FindChild("leftSummon/contentTitle/txt_value").GetComponent<UILabel>();
        txt_r_title = transform.FindChild("rightSummon/contentTitle/txt_value").GetComponent<UILabel>();



        rewardPanel = transform.FindChild("RewardPanel").gameObject;
        effect = rewardPanel.transform.FindChild("dandan").gameObject;
        backGround = rewardPanel.transform.FindChild("bg").gameObject;
        dropInfo = rewardPanel.transform.FindChild("DropInfo").gameObject;
        btn_ok = dropInfo.transform.FindChild("btn_ok").gameObject;
        dropContent = dropInfo.transform.FindChild("content");
        oneContent = dropContent.FindChild("one");
        tenContent = dropContent.FindChild("ten");

        fristEffect = effect.transform.FindChild("GameObject").GetComponentsInChildren<ParticleSystem>();
        secondEffect = effect.transform.FindChild("exp").GetComponentsInChildren<ParticleSystem>();
        expEffect = effect.transform.FindChild("exp").GetComponent<ParticleSystem>();

    }
    
    /// <summary>
    /// Observers and listeners are added on each enable and removed on disable. Click handlers are
    /// assigned with "=", so repeated enables replace the delegates rather than stacking them.
    /// InitPanel then refreshes the labels from current data.
    /// </summary>
    protected override void OnPanelEnable() {
        base.OnPanelEnable();
        MessageCenter.GetInstance().addObsever(3502, 2, OnSummonCallBack);
        MessageCenter.GetInstance().AddEventListener("UpdateSummonData", OnSummonDataUpdate);

        UIEventListener.Get(btn_close).onClick = OnClickClose;
        UIEventListener.Get(btn_l_once).onClick = OnClickLeftOnce;
        UIEventListener.Get(btn_l_ten).onClick = OnClickLeftTen;
        UIEventListener.Get(btn_r_once).onClick = OnClickRightOnce;
        UIEventListener.Get(btn_r_ten).onClick = OnClickRightTen;

        UIEventListener.Get(btn_ok).onClick = OnClickOk;
        UIEventListener.Get(backGround).onClick = OnClickBackGround;

        InitPanel();
    }
    protected override void OnPanelDisable() {
        base.OnPanelDisable();
        MessageCenter.GetInstance().removeObserver(3502, 2, OnSummonCallBack);
        MessageCenter.GetInstance().RemoveEventListener("UpdateSummonData", OnSummonDataUpdate);
    }

    /// <summary>
    /// Rebuilds both sides' labels from config and global data. The left side uses the type "1",
    /// count "1" row to find the consumed item id, then shows that item's icon and pack count. The
    /// right side uses the type "0" rows for its single and ten-summon prices. It runs on enable,
    /// on the "UpdateSummonData" event and after OK.
    /// </summary>
    private void InitPanel() {
        freeCount = GlobalDataManager.summonData.freeNum;
        RowData lowerSummonRow = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("summonTemplate", "召唤类型", "1", "召唤次数", "1");
        int itemId = int.Parse(ConfigDataHelper.GetInstance().GetValue(lowerSummonRow, "消耗道具id"));
        RowData itemRow = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("itemTemplate", "编号", itemId.ToString());

        string itemIconStr = ConfigDataHelper.GetInstance().GetValue(itemRow, "图标");
        MineUtil.SetSprite(itemIcon, "atlaes_icon|NewIconAtlas", itemIconStr);

        txt_num.text = "x" + GlobalDataManager.packData.GetPackItemCount(itemId);

        txt_l_tips.text = "每次购买可获得" + ConfigDataHelper.GetInstance().GetValue(lowerSummonRow, "赠送的金币数量") + "金币";

        RowData lowerdailySummonRow = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("summonTemplate", "召唤类型", "0", "召唤次数", "1");
        int normalOnceCost = int.Parse(ConfigDataHelper.GetInstance().GetValue(lowerdailySummonRow, "消耗钻石数量"));
        // While free summons remain, the single button shows free text instead of the jewel cost.
        // The ten-summon price is always shown.
        if(freeCount>0) {
            btn_r_once.transform.FindChild("txtbg/txt_money").GetComponent<UILabel>().text = "本次免费";
        } else {
            btn_r_once.transform.FindChild("txtbg/txt_money").GetComponent<UILabel>().text = normalOnceCost.ToString();
        }

        RowData lowerdailySummonTenRow = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("summonTemplate", "召唤类型", "0", "召唤次数", "10");
        int normalTenCost = int.Parse(ConfigDataHelper.GetInstance().GetValue(lowerdailySummonTenRow, "消耗钻石数量"));
        btn_r_ten.transform.FindChild("txtbg/txt_money").GetComponent<UILabel>().text = normalTenCost.ToString();
        // The countdown is 10 minus summonNum, with no clamp; for example, summonNum 3 gives 7.
        txt_r_num.text = (10 - GlobalDataManager.summonData.summonNum) + "次后必得神兽";
        txt_r_tips.text = "每次购买可获得" + ConfigDataHelper.GetInstance().GetValue(lowerdailySummonRow, "赠送的金币数量") + "金币";
        
    }

    /// <summary>
    /// Handles the reply to the request made in SendMsgBySummon. On success the steps run in order:
    /// global data is updated, grids are filled hidden (which also fills needShow), then the
    /// animation starts with the side recorded at click time. On failure, the server's info text is
    /// shown.
    /// </summary>
    void OnSummonCallBack(SocketMessage sm) {
        SmSummon data = SocketManager.GetInstance().DeserializeProtoBuf<SmSummon>(sm.data);
        if(data.isOk) {
            GlobalDataManager.summonData.updateData(data);
            InitRewardPanel(data);
            effectCoro = StartCoroutine(PlayEffect(data, currentSummonType));
            // Takes the remaining count from the reply, so the next right-side single click checks
            // it without waiting for InitPanel.
            freeCount = data.restGlodNum;
        } else{
            FeedBackPanel.instance.ShowPanel(data.info, 1);
        }
    }

    void OnClickClose(GameObject go) {
        UIManager.instance.showPanel(PanelName.MainPanel, PanelType.ModulesPanel, PanelLayer.Bottom, typeof(MainPanel));
    }

    /// <summary>
    /// Compares the pack count of the row's consumed item with the row's required amount. It sends
    /// that row's summon id, or shows client language text 1419 when too few items are held.
    /// </summary>
    void OnClickLeftOnce(GameObject go) {
        RowData lowerSummonRow = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("summonTemplate", "召唤类型", "1", "召唤次数", "1");
        int itemId = int.Parse(ConfigDataHelper.GetInstance().GetValue(lowerSummonRow, "消耗道具id"));
        int itemCount = GlobalDataManager.packData.GetPackItemCount(itemId);
        int needCount = int.Parse(ConfigDataHelper.GetInstance().GetValue(lowerSummonRow, "消耗道具数量"));
        if(itemCount >= needCount) {
            int summonType = int.Parse(ConfigDataHelper.GetInstance().GetValue(lowerSummonRow, "召唤id"));
            currentSummonType = 1;
            SendMsgBySummon(summonType);
        } else {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1419),1);
        }
    }

    /// <summary>
    /// Clearing needShow here limits ShowConversion to this summon's results. The request goes out
    /// as 3501 with 3502 as the reply code, matching the observer added in OnPanelEnable.
    /// </summary>
    private void SendMsgBySummon(int summonType) {
        needShow.Clear();
        CmSummon sm = new CmSummon();
        sm.summonId = summonType;
        SocketManager.GetInstance().SendMessage(3501, 2, sm, 3502);
    }

    void OnSummonDataUpdate(object obj) {
        InitPanel();
    }

    /// <summary>
    /// Same check as OnClickLeftOnce but against the count "10" row. The side is still recorded as
    /// 1.
    /// </summary>
    void OnClickLeftTen(GameObject go) {
        RowData lowerSummonRow = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("summonTemplate", "召唤类型", "1", "召唤次数", "10");
        int itemId = int.Parse(ConfigDataHelper.GetInstance().GetValue(lowerSummonRow, "消耗道具id"));
        int itemCount = GlobalDataManager.packData.GetPackItemCount(itemId);
        int needCount = int.Parse(ConfigDataHelper.GetInstance().GetValue(lowerSummonRow, "消耗道具数量"));
        if(itemCount >= needCount) {
            currentSummonType = 1;
            int summonType = int.Parse(ConfigDataHelper.GetInstance().GetValue(lowerSummonRow, "召唤id"));
            SendMsgBySummon(summonType);
        }  else {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(1419),1);
        }

    }

    /// <summary>
    /// The free count is tested first, so with freeCount above zero the jewel balance is not
    /// checked. Otherwise moneyJewel must be at least the row's cost, or client language text 3 is
    /// shown.
    /// </summary>
    void OnClickRightOnce(GameObject go) {
        RowData lowerSummonRow = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("summonTemplate", "召唤类型", "0", "召唤次数", "1");
        int needCount = int.Parse(ConfigDataHelper.GetInstance().GetValue(lowerSummonRow, "消耗钻石数量"));
        if (freeCount > 0) {
            int summonType = int.Parse(ConfigDataHelper.GetInstance().GetValue(lowerSummonRow, "召唤id"));
            currentSummonType = 0;
            SendMsgBySummon(summonType);
        } else if(GlobalDataManager.roleData.moneyJewel >= needCount) {
            int summonType = int.Parse(ConfigDataHelper.GetInstance().GetValue(lowerSummonRow, "召唤id"));
            currentSummonType = 0;
            SendMsgBySummon(summonType);
        } else {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(3), 1);
        }
    }
    
    /// <summary>
    /// Unlike the single summon, ten summons never use the free count and always need the jewel
    /// cost.
    /// </summary>
    void OnClickRightTen(GameObject go) {
        RowData lowerSummonRow = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("summonTemplate", "召唤类型", "0", "召唤次数", "10");
        int needCount = int.Parse(ConfigDataHelper.GetInstance().GetValue(lowerSummonRow, "消耗钻石数量"));
        if(GlobalDataManager.roleData.moneyJewel >= needCount) {
            int summonType = int.Parse(ConfigDataHelper.GetInstance().GetValue(lowerSummonRow, "召唤id"));
            currentSummonType = 0;
            SendMsgBySummon(summonType);
        } else {
            FeedBackPanel.instance.ShowPanel(StringUtil.readClientLanguage(3), 1);
        }
    }

    /// <summary>
    /// Hides the result, refreshes the labels and starts the needShow messages. At guide step 330,
    /// it also posts the guide trigger event.
    /// </summary>
    void OnClickOk(GameObject go) {
        
        if (rewardPanel.activeSelf)
        {
            rewardPanel.SetActive(false);
        }
        if (dropInfo.activeSelf)
        {
            dropInfo.SetActive(false);
        }
        InitPanel();
        StartCoroutine(ShowConversion());
        if(GuideManager.instance.currentStep == 330) {
            MessageCenter.GetInstance().PostEvent("triggerGuideEvent", null);
        }
    }

    /// <summary>
    /// Shows one feedback message per non-zero needShow id, 0.5 s apart. Each name and
    /// decomposition count comes from a temporary PetInfo at level 1 with evolution and star at 0.
    /// For example, three ids show messages at 0, 0.5 and 1.0 s.
    /// </summary>
    IEnumerator ShowConversion() {

        
        for (int i = 0; i < needShow.Count; i++) {
            if(needShow[i] == 0) {
                continue;
            }
            PetInfo pet = new PetInfo();
            pet.id = needShow[i];
            pet.level = 1;
            pet.evolutionGrade = 0;
            pet.starLevel = 0;
            FeedBackPanel.instance.ShowPanel(StringUtil.replaceString(StringUtil.readClientLanguage(1420), pet.name, pet.GetDecompositionCount()), 1);
            yield return new WaitForSeconds(0.5f);
        }
    }

    /// <summary>
    /// Works only while an animation is playing. It stops the outer coroutine and both inner ones,
    /// hides the effect and shows the drop info. It then activates every child of both reward
    /// containers, however many drop elements the result had, and clears isPlayEffect.
    /// </summary>
    void OnClickBackGround(GameObject go) {
        if(isPlayEffect) {
            if(effectCoro != null) {
                StopCoroutine(effectCoro);
                effectCoro = null;
            }
            if (fristCoro != null) {
                StopCoroutine(fristCoro);
                fristCoro = null;
            }
            if(secondCoro != null) {
                StopCoroutine(secondCoro);
                secondCoro = null;
            }

            if(effect.activeSelf) {
                effect.SetActive(false);
            }

            if(!dropInfo.activeSelf) {
                dropInfo.SetActive(true);
            }

            for (int i = 0; i < tenContent.childCount; i++) {
                tenContent.GetChild(i).gameObject.SetActive(true);  
            }

            for (int i = 0; i < oneContent.childCount; i++) {
                oneContent.GetChild(i).gameObject.SetActive(true);
            }
            isPlayEffect = false;
        }
    }
    
    /// <summary>
    /// Returns true once the introduction panel is no longer displayed. WaitUntil uses it to resume
    /// the reveal after that panel closes.
    /// </summary>
    bool NewPetPanelIsShow() {
        return !PetIntroducePanel.instance.isDisplay;
    }
    /// <summary>
    /// Yielding on a started Coroutine waits for it to finish, so the drop info and reward reveal
    /// only begin after the whole opening animation. isPlayEffect is cleared only after both stages
    /// complete.
    /// </summary>
    IEnumerator PlayEffect(SmSummon data, int type) {
        isPlayEffect = true;
        fristCoro = StartCoroutine(ShowEffect(type));
        yield return fristCoro;

        if(!dropInfo.activeSelf) {
            dropInfo.SetActive(true);
        }
        secondCoro = StartCoroutine(ShowReward(data));
        yield return secondCoro;
        isPlayEffect = false;
    }

    /// <summary>
    /// Opens the reward panel and plays the first particle group. Type 0 or 1 picks the sprite;
    /// other values leave it unchanged. After 2 s it hides the first group and plays the "exp"
    /// group, and after another 2 s it hides the effect, about 4 s in total.
    /// </summary>
    IEnumerator ShowEffect(int type) {
        if(!rewardPanel.activeSelf) {
            rewardPanel.SetActive(true);
        }
        if(!effect.activeSelf) {
            effect.SetActive(true);
        }

        if(!effect.transform.FindChild("GameObject").gameObject.activeSelf) {
            effect.transform.FindChild("GameObject").gameObject.SetActive(true);
        }
        if(expEffect.gameObject.activeSelf) {
            expEffect.gameObject.SetActive(false); 
        }

        switch(type) {
            case 0:
                MineUtil.SetSprite(effect.GetComponent<UISprite>(), "atlaes_newpublic|NewPublicAtlas", "qicaihulu");
                break;
            case 1:
                MineUtil.SetSprite(effect.GetComponent<UISprite>(), "atlaes_newpublic|NewPublicAtlas", "huancaihulu");
                break;
        }

        if (fristEffect != null) {
            for (int i = 0; i < fristEffect.Length; i++) {
                // Adds the reward panel's sorting order to each renderer's own, so the particles
                // draw above the UI panel; for example, renderer 2 plus panel 10 gives 12.
                fristEffect[i].GetComponent<Renderer>().sortingOrder = fristEffect[i].GetComponent<Renderer>().sortingOrder + rewardPanel.GetComponent<UIPanel>().sortingOrder;
                // Only in the Windows editor, the shader is swapped to "Particles/Additive".
                // Because this goes through sharedMaterial, every renderer using that material
                // changes.
                if (Application.platform == RuntimePlatform.WindowsEditor) {
                    fristEffect[i].GetComponent<Renderer>().sharedMaterial.shader = Shader.Find("Particles/Additive");
                }
                fristEffect[i].Play();
            }
        }
        Debug.Log(1);

        yield return new WaitForSeconds(2);
        if (effect.transform.FindChild("GameObject").gameObject.activeSelf) {
            effect.transform.FindChild("GameObject").gameObject.SetActive(false);
        }
        expEffect.gameObject.SetActive(true);
        expEffect.Play();

        if(secondEffect != null) {
            for (int i = 0; i < secondEffect.Length; i++) {
                secondEffect[i].GetComponent<Renderer>().sortingOrder = secondEffect[i].GetComponent<Renderer>().sortingOrder + rewardPanel.GetComponent<UIPanel>().sortingOrder;
                if (Application.platform == RuntimePlatform.WindowsEditor) {
                    secondEffect[i].GetComponent<Renderer>().sharedMaterial.shader = Shader.Find("Particles/Additive");
                }
                secondEffect[i].Play();
            }
            Debug.Log(2);
        }
        yield return new WaitForSeconds(2);
        if(effect.activeSelf) {
            effect.SetActive(false);
        }

    }

    /// <summary>
    /// More than one drop element uses the ten container, taking one child per element by index, so
    /// it needs at least that many children. Otherwise the single container's RewardGrid is used,
    /// and an empty list still reads element 0. Each grid gets a RewardGrid through DLLManager, is
    /// initialised, then hidden for ShowReward to reveal. Ids of any element not listed in newPetId
    /// go into needShow.
    /// </summary>
    void InitRewardPanel(SmSummon data) {
        if(data.smDropInfo.dropElement.Count > 1) {
            if (oneContent.gameObject.activeSelf) {
                oneContent.gameObject.SetActive(false);
            }
            if (!tenContent.gameObject.activeSelf) {
                tenContent.gameObject.SetActive(true);
            }

            for (int i = 0; i < data.smDropInfo.dropElement.Count; i++) {
                GameObject go = tenContent.GetChild(i).gameObject;
                RewardGrid grid = DLLManager.instance.AddComponent(go, typeof(RewardGrid)) as RewardGrid;
                grid.InitGrid(data.smDropInfo.dropElement[i], true, false, false);
                if(go.activeSelf) {
                    go.SetActive(false);
                }
                if(!data.newPetId.Contains(data.smDropInfo.dropElement[i].petTemplateId)) {
                    needShow.Add(data.smDropInfo.dropElement[i].petTemplateId);
                }
            }
        } else {
            if (!oneContent.gameObject.activeSelf) {
                oneContent.gameObject.SetActive(true);
            }
            if (tenContent.gameObject.activeSelf) {
                tenContent.gameObject.SetActive(false);
            }

            GameObject go = dropContent.FindChild("one/RewardGrid").gameObject;
            RewardGrid grid = DLLManager.instance.AddComponent(go, typeof(RewardGrid)) as RewardGrid;
            grid.InitGrid(data.smDropInfo.dropElement[0], true, false, false);
            if (go.activeSelf) {
                go.SetActive(false);
            }
            if (!data.newPetId.Contains(data.smDropInfo.dropElement[0].petTemplateId)) {
                needShow.Add(data.smDropInfo.dropElement[0].petTemplateId);
            }
        }
    }   

    /// <summary>
    /// In ten mode, it shows one grid and then waits 0.4 s before checking the next element. A type
    /// 5 element whose id is in newPetId moves the drop info to (10000, 10000), opens the
    /// introduction panel and waits for it to close before restoring the position. In single mode,
    /// the grid appears at once, and the 0.4 s wait happens only for a type 5 element.
    /// </summary>
    IEnumerator ShowReward(SmSummon data) {
        if(data.smDropInfo.dropElement.Count > 1) {
            for (int i = 0; i < data.smDropInfo.dropElement.Count; i++) {
                GameObject go = tenContent.GetChild(i).gameObject;
                if(!go.activeSelf) {
                    go.SetActive(true);
                }
                yield return new WaitForSeconds(0.4f);
                if(data.smDropInfo.dropElement[i].type == 5) {
                    PetInfo pet = new PetInfo();
                    pet.id = data.smDropInfo.dropElement[i].petTemplateId;
                    pet.level = 1;
                    pet.evolutionGrade = 0;
                    pet.starLevel = 0;

                    if (data.newPetId.Contains(data.smDropInfo.dropElement[i].petTemplateId)) {
                        dropInfo.transform.localPosition = new Vector3(10000, 10000);
                        PetIntroducePanel.instance.ShowPanel(pet, false);
                        yield return new WaitUntil(NewPetPanelIsShow);
                        dropInfo.transform.localPosition = Vector3.zero;
                    }
                }
            }
        } else {
            GameObject go = oneContent.GetChild(0).gameObject;
            if (!go.activeSelf) {
                go.SetActive(true);
            }
            if (data.smDropInfo.dropElement[0].type == 5) {
                PetInfo pet = new PetInfo();
                pet.id = data.smDropInfo.dropElement[0].petTemplateId;
                pet.level = 1;
                pet.evolutionGrade = 0;
                pet.starLevel = 0;

                yield return new WaitForSeconds(0.4f);

                if (data.newPetId.Contains(data.smDropInfo.dropElement[0].petTemplateId)) {
                    dropInfo.transform.localPosition = new Vector3(10000, 10000);
                    PetIntroducePanel.instance.ShowPanel(pet, false);
                    yield return new WaitUntil(NewPetPanelIsShow);
                    dropInfo.transform.localPosition = Vector3.zero;
                    
                }
            }
        }
    }
}
