/*
 * Popup that lists SmeltWidget.items in a looping scroll view. Each existing child of the
 * ScrollView gets a SmeltEquipItem, and LoopScrollView2 rebinds those rows through OnRowUpdate.
 * Rows show as selected when their Id is in SmeltWidget.instance.selectItems. Closing the popup
 * calls SmeltWidget.Refresh, so the smelt slots show the new selection.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

    /// <summary>
    /// 熔炼装备选择列表
    /// </summary>
    public class SmeltEquipList : BasePanel
    {
        private Transform scrollView;
        private LoopScrollView2 loopSv;

        protected override void InitComponent()
        {
            base.InitComponent();
            this.scrollView = base.transform.FindChild("ScrollView");
            this.loopSv = this.scrollView.gameObject.AddComponent<LoopScrollView2>();
            for (int i = 0; i < this.scrollView.childCount; i++)
            {
                this.scrollView.GetChild(i).gameObject.AddComponent<SmeltEquipItem>();
            }
        }
        protected override void OnPanelEnable()
        {
            base.OnPanelEnable();
            // The list is rebuilt on every open, one frame after enabling.
            base.StartCoroutine(this.InitData());
        }

        protected override void OnPanelDisable()
        {
            base.OnPanelDisable();
            SmeltWidget.instance.Refresh();
        }

        private IEnumerator InitData()
        {
            // Defers the rest of the setup to the next frame.
            yield return 1;
            List<Item> items = SmeltWidget.instance.items;
            // Row height and width passed to the looping view.
            this.loopSv.height = 190f;
            this.loopSv.width = 520f;
            this.loopSv.Init(items, new LoopScrollView2.OnUpdateData(this.OnRowUpdate), null);
            scrollView.GetComponent<UIScrollView>().ResetPosition();
        }

        private void OnRowUpdate(GameObject go, object obj)
        {
            SmeltEquipItem component = go.GetComponent<SmeltEquipItem>();
            // Rows with no data keep whatever they showed before.
            if (obj == null)
            {
                return;
            }
            Item item = obj as Item;
            List<Item> selectItems = SmeltWidget.instance.selectItems;
            bool _isSelect = false;
            // Selection is matched by Id, not by object, so a row is marked even when the list
            // holds a different Item instance.
            for (int i = 0; i < selectItems.Count; i++)
            {
                if (selectItems[i].Id == item.Id)
                {
                    _isSelect = true;
                    break;
                }
            }
            component.InitData(item, _isSelect);
        }
    }
