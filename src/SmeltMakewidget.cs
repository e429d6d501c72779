/*
 * Forging tab of the smelt window. Three tag buttons, named "1" to "3", select a make type.
 * UpdateData takes the type from the tag's name and fills the Content grid with that type's
 * equipment templates. It also reads the smelt cost from configuration and shows the player's
 * current smelt value. BtnMake checks the cost locally and sends the request. MakeCallBack updates
 * the smelt value and shows the produced item in the reward grid, with its coloured name as
 * feedback.
 */
using com.talneria.game.logic.messages.ItemMessage;
using ProtoBuf;
using System.Collections.Generic;
using UnityEngine;

    /// <summary>
    /// 装备打造面板
    /// </summary>
    public class SmeltMakewidget : MonoBehaviour
    {
        Transform content;

        GameObject btn_make;
        UILabel txt_need;
        UILabel txt_max;
        PackGrid rewardGrid;

        /// <summary>
        /// Cost string read from the makeTypeTemplate configuration, parsed as an integer in
        /// BtnMake.
        /// </summary>
        private string need;

        /// <summary>
        /// Type taken from the selected tag's name and sent in the make request.
        /// </summary>
        private int makeType;

        private List<TagSelf> tags = new List<TagSelf>();

        private void Awake()
        {
            content = transform.FindChild("Content");
            btn_make = transform.FindChild("btn_make").gameObject;
            txt_need = transform.FindChild("txt_need/Label").GetComponent<UILabel>();
            txt_max = transform.FindChild("txt_max/Label").GetComponent<UILabel>();
            rewardGrid = transform.FindChild("ItemGrid").gameObject.AddComponent<PackGrid>();
            GetTags();
        }

        private void OnEnable()
        {
            for (int i = 0; i < tags.Count; i++)
            {
                UIEventListener.Get(tags[i].go).onClick = TouchTags;
            }
            UIEventListener.Get(btn_make).onClick = BtnMake;
            MessageCenter.GetInstance().addObsever(7514, 2, new DeelMessage(this.MakeCallBack));
            MessageCenter.GetInstance().AddEventListener("FastEquip", new EventCallbeck(GlobalDataManager.packData.FastEquipCallBack));
            // Each time the tab is enabled it starts on the first tag.
            TouchTags(tags[0].go);
        }

        private void OnDisable()
        {
            for (int i = 0; i < tags.Count; i++)
            {
                UIEventListener.Get(tags[i].go).onClick -= TouchTags;
            }
            UIEventListener.Get(btn_make).onClick -= BtnMake;
            MessageCenter.GetInstance().removeObserver(7514, 2, new DeelMessage(this.MakeCallBack));
            MessageCenter.GetInstance().RemoveEventListener("FastEquip", new EventCallbeck(GlobalDataManager.packData.FastEquipCallBack));
        }


        private void UpdateData(GameObject go)
        {
            // The tag object's name must parse as an integer, or int.Parse throws.
            makeType = int.Parse(go.name);
            List<MakeShowDataMsg> makeTemplates = GlobalDataManager.packData.GetMakeShowDataMsg();
            List<int> equips = new List<int>();
            foreach (MakeShowDataMsg msg in makeTemplates)
            {
                // The first template with this type wins. If none matches, equips stays empty and
                // every Content child is hidden.
                if (msg.type == int.Parse(go.name))
                {
                    equips = msg.equipItemIds;
                    break;
                }
            }
            for (int i = 0; i < equips.Count; i++)
            {
                Item item = new Item(equips[i]);
                // Existing children are reused and new ones are added beyond them. For example,
                // with 5 templates and 3 children, 2 widgets are created. With 2 templates and 3
                // children, the third child is hidden by the loop below.
                if (i < content.childCount)
                {
                    content.GetChild(i).gameObject.SetActive(true);
                    PackGrid grid = (PackGrid)DLLManager.instance.AddComponent(content.GetChild(i).gameObject, typeof(PackGrid));
                    grid.InitData(item, 1);
                }
                else
                {
                    GameObject packItem = ResouceHelper.AddUIWidget(content.gameObject, "ItemGrid", typeof(PackGrid));
                    PackGrid packGrid = packItem.GetComponent<PackGrid>();

                    packGrid.InitData(item, 1);
                }
            }
            for (int i = equips.Count; i < content.childCount; i++)
            {
                content.GetChild(i).gameObject.SetActive(false);
            }
            content.GetComponent<UIGrid>().Reposition();
            need = ConfigDataHelper.GetInstance().GetValue("makeTypeTemplate", go.name, "熔炼值");
            txt_need.text = need;
            txt_max.text = GlobalDataManager.packData.smelt + string.Empty;

            // Clears the reward slot from any earlier make whenever the type changes.
            rewardGrid.InitData(null, 1);
        }
		
		void BtnMake(GameObject go)
        {
            // The cost check is local. For example, a need of "100" with a smelt value of 80 shows
            // a message and sends nothing. A non-numeric configuration value makes int.Parse
            // throw.
            if (int.Parse(need) > GlobalDataManager.packData.smelt)
            {
                FeedBackPanel.instance.ShowPanel("熔炼值不足", 1);
                return;
            }
            CmMakeEquip cp = new CmMakeEquip();
            cp.type = makeType;
            // Sends request 7513 and expects reply 7514, handled by MakeCallBack.
            SocketManager.GetInstance().SendMessage((short)7513, 2, cp, (short)7514);
        }

        private void MakeCallBack(SocketMessage sm)
        {
            SmMakeEquip msg = SocketManager.GetInstance().DeserializeProtoBuf<SmMakeEquip>(sm.data);
            if (msg.bor)
            {
                // Takes the new smelt value from the server reply, not from a local subtraction.
                GlobalDataManager.packData.UpdateSmelt(msg.smelt);
                string str = GlobalDataManager.packData.ColorName(msg.templateId);
                SetIcon(msg.templateId);
                txt_max.text = GlobalDataManager.packData.smelt + string.Empty;
                FeedBackPanel.instance.ShowPanel(str, 1);
            }
            else
            {
                FeedBackPanel.instance.ShowPanel(msg.info, 1);
            }
        }

        private void SetIcon(int templateId)
        {
            Item item = new Item(templateId);
            rewardGrid.InitData(item, 1);
        }

        private void TouchTags(GameObject go)
        {
            for (int i = 0; i < tags.Count; i++)
            {
                // Only the clicked tag keeps its highlight, then the grid is rebuilt for its type.
                if (go == tags[i].go)
                {
                    tags[i].hightLight.SetActive(true);
                }
                else
                {
                    tags[i].hightLight.SetActive(false);
                }
            }
            this.UpdateData(go);
        }


        private void GetTags()
        {
            // Always exactly three tags, found under Tag/1, Tag/2 and Tag/3.
            tags = new List<TagSelf>();

            TagSelf tag1 = new TagSelf();
            tag1.go = this.transform.FindChild("Tag/1").gameObject;
            tag1.hightLight = this.transform.FindChild("Tag/1/HightLight").gameObject;
            tags.Add(tag1);

            TagSelf tag2 = new TagSelf();
            tag2.go = this.transform.FindChild("Tag/2").gameObject;
            tag2.hightLight = this.transform.FindChild("Tag/2/HightLight").gameObject;
            tags.Add(tag2);

            TagSelf tag3 = new TagSelf();
            tag3.go = this.transform.FindChild("Tag/3").gameObject;
            tag3.hightLight = this.transform.FindChild("Tag/3/HightLight").gameObject;
            tags.Add(tag3);
        }
    }
