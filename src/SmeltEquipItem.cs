/*
 * Script on each row of the smelt selection list. InitData draws the item's name, score, icon,
 * level and extra attributes, and shows or hides the check mark. Clicking the row toggles the item
 * in or out of SmeltWidget.instance.selectItems. The shared list holds at most six items. isSelect
 * always follows whether the check mark is shown.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

    /// <summary>
    /// 熔炼装备信息（内挂的脚本）
    /// </summary>
    public class SmeltEquipItem : MonoBehaviour
    {
        /// <summary>
        /// 是否已选择
        /// </summary>
        private bool isSelect;
        /// <summary>
        /// 装备信息
        /// </summary>
        public Item item;

        /// <summary>
        /// 装备名称
        /// </summary>
        UILabel TxtName
        {
            get
            {
                return transform.FindChild("txt_name").GetComponent<UILabel>();
            }
        }

        /// <summary>
        /// 初始分
        /// </summary>
        UILabel BaseScore
        {
            get
            {
                return transform.FindChild("txt_score").GetComponent<UILabel>();
            }
        }

        /// <summary>
        /// 装备等级
        /// </summary>
        UILabel Lv
        {
            get
            {
                return transform.FindChild("txt_lv").GetComponent<UILabel>();
            }
        }

        /// <summary>
        /// 装备图标
        /// </summary>
        UISprite Icon
        {
            get
            {
                return transform.FindChild("icon").GetComponent<UISprite>();
            }
        }
        /// <summary>
        /// 装备图标外框
        /// </summary>
        UISprite Outline
        {
            get
            {
                return transform.FindChild("iconbg").GetComponent<UISprite>();
            }
        }

        /// <summary>
        /// 装备主属性
        /// </summary>
        UILabel BaseAB
        {
            get
            {
                return transform.FindChild("txt_atk").GetComponent<UILabel>();
            }
        }

        /// <summary>
        /// 装备已选择
        /// </summary>
        GameObject BtnSelectSprite
        {
            get
            {
                return transform.FindChild("btn_select/Sprite").gameObject;
            }
        }

        private void OnEnable()
        {
            UIEventListener.Get(base.gameObject).onClick = new UIEventListener.VoidDelegate(this.SelectEquip);
        }

        private void OnDisable()
        {
            UIEventListener.Get(base.gameObject).onClick -= new UIEventListener.VoidDelegate(this.SelectEquip);
        }

        /// <summary>
        /// 初始化装备信息
        /// </summary>
        /// <param name="_item">装备信息</param>
        /// <param name="_isSelect">是否选择</param>
        public void InitData(Item _item, bool _isSelect)
        {
            // The same item is not drawn again, only its selection; the loop list may rebind a row
            // with the item it already shows.
            if (item != null && item.Id == _item.Id)
            {
                isSelect = _isSelect;
                BtnSelectSprite.SetActive(_isSelect);
                return;
            }
            item = _item;
            // The full redraw only runs when the row receives a different item than the one it
            // already holds.
            item.SetNameColor(TxtName, string.Empty);
            BaseScore.text = "初始分:" + BattleFormula.GetEquipAtkFast(item, true);
            Icon.spriteName = item.Icon;
            Outline.spriteName = ItemConst.GetItemQuality(item.Quality);
            BaseAB.text = item.GetMainAbForShow();
            Lv.text = item.Lv + "级";
            string eAb = item.ExtraAb;
            // With no extra attributes, label "0" reads "无" and the other three are cleared.
            // Otherwise up to four comma-separated entries fill labels "0" to "3", and the rest
            // are cleared.
            if (eAb == string.Empty)
            {
                for (int i = 0; i < 4; i++)
                {
                    if (i == 0)
                    {
                        transform.FindChild(i.ToString()).GetComponent<UILabel>().text = "无";
                    }
                    else
                    {
                        transform.FindChild(i.ToString()).GetComponent<UILabel>().text = string.Empty;
                    }

                }
            }
            else
            {
                string[] ec_ab = eAb.Split(',');
                for (int i = 0; i < 4; i++)
                {
                    if (i < ec_ab.Length)
                    {
                        transform.FindChild(i.ToString()).GetComponent<UILabel>().text = ec_ab[i];
                    }
                    else
                    {
                        transform.FindChild(i.ToString()).GetComponent<UILabel>().text = string.Empty;
                    }
                }
            }

            // Selection state and check mark are set the same way on both the short and the full
            // path.
            isSelect = _isSelect;
            if (_isSelect)
            {
                BtnSelectSprite.SetActive(true);
            }
            else
            {
                BtnSelectSprite.SetActive(false);
            }
        }

        /// <summary>
        /// 选择装备
        /// </summary>
        /// <param name="go"></param>
        private void SelectEquip(GameObject go)
        {
            // The selection list belongs to SmeltWidget, so rows and the smelt slots share one
            // list.
            List<Item> selectItems = SmeltWidget.instance.selectItems;
            if (isSelect)
            {
                // Deselecting always succeeds and removes this row's item from the shared list.
                isSelect = !isSelect;
                BtnSelectSprite.SetActive(false);
                selectItems.Remove(this.item);
            }
            else
            {
                // Selection is capped at six. A click that would add a seventh item changes
                // nothing and gives no message.
                if (selectItems.Count >= 6)
                {
                    return;
                }
                isSelect = !isSelect;
                BtnSelectSprite.SetActive(true);
                selectItems.Add(this.item);
            }
        }
    }
