/*
 * Smelting tab. InitData loads the pack's equipment and fills the slots under Grid, selecting
 * every item that gets a slot. Clicking a slot opens SmeltEquipList, which edits selectItems
 * through the static instance. BtnSmelt sends the selected ids and shows a mask until the reply
 * arrives. On success, SmeltCallBack animates the icons into the stove and then runs TweenReset.
 * TweenReset shows the smelt gained, reloads the slots and passes lateItems to CheckCanFastEquip.
 */
using com.talneria.game.logic.messages.ItemMessage;
using ProtoBuf;
using System;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

    /// <summary>
    /// 装备熔炼面板
    /// </summary>
    public class SmeltWidget : MonoBehaviour
    {
        /// <summary>
        /// 实例对象
        /// </summary>
        public static SmeltWidget instance;

        /// <summary>
        /// 按钮
        /// </summary>
        GameObject btn_smelt;

        GameObject mask;

        Transform point;
        Transform stove;
        Transform smeltGrid;
        UILabel txt_max;

        /// <summary>
        /// Latest smelt reply, kept so TweenReset can read it after the animation.
        /// </summary>
        com.talneria.game.logic.messages.ItemMessage.SmSmeltEquip smSmeltEquip;

        /// <summary>
        /// 所有装备
        /// </summary>
        public List<Item> items;

        /// <summary>
        /// 所有已选择的装备
        /// </summary>
        public List<Item> selectItems;

        /// <summary>
        /// 记录面板打开状态
        /// </summary>
        public bool showLater = false;

        /// <summary>
        /// Cleared at each smelt request and handed to CheckCanFastEquip once the smelt animation
        /// ends.
        /// </summary>
        public List<Item> lateItems = new List<Item>();

        private void Awake()
        {
            // The static instance points at the most recently awakened widget; the list rows and
            // popup reach this widget through it.
            instance = this;

            btn_smelt = transform.FindChild("btn_smelt").gameObject;

            mask = transform.FindChild("Mask").gameObject;

            smeltGrid = transform.FindChild("Grid");
            point = transform.FindChild("point");
            stove = transform.FindChild("bg/stove");

            txt_max = transform.FindChild("txt_max").GetComponent<UILabel>();
            // Shrinks the point object that the icons fly towards.
            point.transform.localScale = new Vector3(0.2f, 0.2f, 0.2f);

            for (int i = 0; i < smeltGrid.childCount; i++)
            {
                smeltGrid.GetChild(i).gameObject.AddComponent<PackGrid>();
            }
        }

        private void OnEnable()
        {
            for (int i = 0; i < smeltGrid.childCount; i++)
            {
                UIEventListener.Get(smeltGrid.GetChild(i).gameObject).onClick = ClickGrid;
            }
            UIEventListener.Get(btn_smelt).onClick = BtnSmelt;
            MessageCenter.GetInstance().addObsever(7512, 2, new DeelMessage(this.SmeltCallBack));
            MessageCenter.GetInstance().AddEventListener("FastEquip", new EventCallbeck(GlobalDataManager.packData.FastEquipCallBack));
            MessageCenter.GetInstance().AddEventListener("UpdateSmeltEquips", new EventCallbeck(this.CmUpdateData));
            InitData();
            txt_max.text = "熔炼值：" + GlobalDataManager.packData.smelt.ToString();
            // True while the widget is enabled; OnDisable sets it back to false.
            this.showLater = true;
        }

        private void OnDisable()
        {
            for (int i = 0; i < smeltGrid.childCount; i++)
            {
                UIEventListener.Get(smeltGrid.GetChild(i).gameObject).onClick -= ClickGrid;
            }
            UIEventListener.Get(btn_smelt).onClick -= BtnSmelt;
            MessageCenter.GetInstance().removeObserver(7512, 2, new DeelMessage(this.SmeltCallBack));
            MessageCenter.GetInstance().RemoveEventListener("FastEquip", new EventCallbeck(GlobalDataManager.packData.FastEquipCallBack));
            MessageCenter.GetInstance().RemoveEventListener("UpdateSmeltEquips", new EventCallbeck(this.CmUpdateData));
            this.showLater = false;
        }

        private void CmUpdateData(object o)
        {
            InitData();
        }

        private void InitData()
        {
            // Both lists are replaced, and the first items up to the slot count are preselected.
            // For example, with 4 slots and 7 equipment items, the first four are shown and
            // selected, and the other three stay in items only.
            this.selectItems = new List<Item>();
            this.items = GlobalDataManager.packData.GetPackEquips(true);
            for (int i = 0; i < this.smeltGrid.childCount; i++)
            {
                PackGrid component = this.smeltGrid.GetChild(i).GetComponent<PackGrid>();
                if (i < this.items.Count)
                {
                    component.InitData(this.items[i], 1);
                    this.selectItems.Add(this.items[i]);
                }
                else
                {
                    component.InitData(null, 1);
                }
            }
            // Clears any mask left from an earlier smelt.
            this.mask.gameObject.SetActive(false);
        }

        /// <summary>
        /// 刷新已选装备的显示
        /// </summary>
        public void Refresh()
        {
            // Redraws slots from selectItems in order and clears slots past its end.
            // SmeltEquipList calls this when it closes.
            for (int i = 0; i < this.smeltGrid.childCount; i++)
            {
                PackGrid component = this.smeltGrid.GetChild(i).GetComponent<PackGrid>();
                if (i < this.selectItems.Count)
                {
                    component.InitData(this.selectItems[i], 1);
                }
                else
                {
                    component.InitData(null, 1);
                }
            }
        }

        private void ClickGrid(GameObject go)
        {
            UIManager.instance.showPanel(PanelName.SmeltEquipList, PanelType.SkinPanel, PanelLayer.Top, typeof(SmeltEquipList));
        }


        /// <summary>
        /// 点击熔炼装备按钮
        /// </summary>
        /// <param name="go"></param>
        private void BtnSmelt(GameObject go)
        {
            // An empty selection only shows a message; no request is sent.
            if (selectItems.Count <= 0)
            {
                FeedBackPanel.instance.ShowPanel("未放入装备!", 1);
                return;
            }
            lateItems.Clear();
            CmSmeltEquip cp = new CmSmeltEquip();
            List<string> ids = new List<string>();
            for (int i = 0; i < selectItems.Count; i++)
            {
                ids.Add(selectItems[i].Id);
            }
            cp.itemId.AddRange(ids);
            SocketManager.GetInstance().SendMessage((short)7511, 2, cp, (short)7512);
            // The mask stays up until SmeltCallBack fails or TweenReset finishes.
            mask.gameObject.SetActive(true);
        }

        public void TweenReset()
        {
            for (int i = 0; i < smeltGrid.childCount; i++) 
            {
                smeltGrid.GetChild(i).FindChild("icon").GetComponent<UISprite>().spriteName = string.Empty;
                smeltGrid.GetChild(i).FindChild("icon").DORewind(true);
                smeltGrid.GetChild(i).FindChild("icon").localScale = Vector3.one;
                stove.DORewind(true);
            }
            // The gain is computed before UpdateSmelt overwrites the stored value. For example, a
            // stored 200 and a reply of 260 give "+60" inside a colour tag.
            string content = "熔炼值 [ED8A48FF]+"+ (smSmeltEquip.smelt-GlobalDataManager.packData.smelt).ToString()+"[-]";
            GlobalDataManager.packData.UpdateSmelt(smSmeltEquip.smelt);
            txt_max.text = "熔炼值：" + GlobalDataManager.packData.smelt.ToString();
            string name = GlobalDataManager.packData.GetTemplateName(smSmeltEquip.templateId);
            // A second line with the template name is added only when the name is not empty.
            if (name != string.Empty)
            {
                content += "\n" + name;
            }
            FeedBackPanel.instance.ShowPanel(content, 1);
            // Reloads the slots from the pack, so the selection is rebuilt from scratch after each
            // smelt.
            InitData();
            mask.gameObject.SetActive(false);
            GlobalDataManager.packData.CheckCanFastEquip(lateItems);
        }

        private void SmeltCallBack(SocketMessage sm)
        {
            this.smSmeltEquip = SocketManager.GetInstance().DeserializeProtoBuf<SmSmeltEquip>(sm.data);
            if (this.smSmeltEquip.bor)
            {
                for (int i = 0; i < smeltGrid.childCount; i++)
                {
                    // Sets every slot to quality 1 before the icons fly off.
                    smeltGrid.GetChild(i).GetComponent<PackGrid>().SetQuality(1);
                    // Each icon moves to the point and shrinks to zero over 0.5 seconds.
                    // SetUpdate(true) lets the tween run regardless of Unity's time scale. The
                    // move tween rewinds itself when it completes.
                    Tween t1 = smeltGrid.GetChild(i).FindChild("icon").DOMove(point.position, 0.5f).SetUpdate(true);
                    t1.OnComplete(() =>
                    {
                        t1.Rewind(true);
                    });
                    smeltGrid.GetChild(i).FindChild("icon").DOScale(Vector3.zero, 0.5f).SetUpdate(true);
                }
                // The stove scales after a 0.5 second delay, so TweenReset runs about one second
                // after the reply.
                stove.DOScale(1.05f, 0.5f).SetDelay(0.5f).SetUpdate(true).OnComplete(() =>
                {
                    TweenReset();
                });
            }
            else
            {
                FeedBackPanel.instance.ShowPanel(this.smSmeltEquip.info, 1);
                // On failure, only the server message is shown and the mask is lifted; the slots
                // are left as they were.
                mask.gameObject.SetActive(false);
            }
        }
    }
