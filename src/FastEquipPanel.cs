/*
 * Shows a prompt for one equipment item at a time and lets the player wear it with one button.
 * ShowPanel adds items to a queue, and the head of the queue is the item on screen. Closing the
 * prompt, or a successful wear reply, calls NeedShowAgain. That method drops the head and moves on
 * to the next queued item that NeedChangeEquip still accepts, or hides the panel when the queue is
 * empty. Show records the item worn in the same slot as preItem. The wear reply compares preItem
 * with the new item for the attribute-change panel.
 */
using com.talneria.game.logic.messages.ItemMessage;
using System;
using System.Collections.Generic;
using UnityEngine;

    /// <summary>
    /// 快速装备提示框
    /// </summary>
    public class FastEquipPanel : MonoBehaviour
    {
        /// <summary>
        /// Created lazily by the instance getter through TipsManager on first access.
        /// </summary>
        private static FastEquipPanel _instance;
        /// <summary>
        /// Item worn in the current item's slot when the prompt was drawn, or null if that slot had
        /// none.
        /// </summary>
        private Item preItem;
        private Item curItem;
        private BaseAttribute info;
        private BaseAttribute perAb;
        /// <summary>
        /// The head is always the item on screen; items behind it wait their turn.
        /// </summary>
        private Queue<Item> items = new Queue<Item>();

        public static FastEquipPanel instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = TipsManager.instance.AddFastEquipPanel();
                }
                return _instance;
            }
        }

        /// <summary>
        /// 装备列表
        /// </summary>
        Transform RoleEquipItem
        {
            get
            {
                // Every UI property here calls FindChild again on each access, so nothing is
                // cached between calls.
                return transform.FindChild("RoleEquipItem");
            }
        }

        /// <summary>
        /// 关闭提示框按钮
        /// </summary>
        GameObject Hide
        {
            get
            {
                return transform.FindChild("hide").gameObject;
            }
        }

        /// <summary>
        /// 装备名字
        /// </summary>
        UILabel TxtName
        {
            get
            {
                return transform.FindChild("RoleEquipItem/txt_name").GetComponent<UILabel>();
            }
        }

        /// <summary>
        /// 装备基础属性
        /// </summary>
        UILabel BaseScore
        {
            get
            {
                return transform.FindChild("RoleEquipItem/txt_score").GetComponent<UILabel>();
            }
        }

        UISprite Icon
        {
            get
            {
                return transform.FindChild("RoleEquipItem/icon").GetComponent<UISprite>();
            }
        }

        UISprite Outline
        {
            get
            {
                return transform.FindChild("RoleEquipItem/iconbg").GetComponent<UISprite>();
            }
        }

        /// <summary>
        /// 装备主属性
        /// </summary>
        UILabel BaseAB
        {
            get
            {
                return transform.FindChild("RoleEquipItem/txt_atk").GetComponent<UILabel>();
            }
        }

        /// <summary>
        /// 替换装备按钮
        /// </summary>
        GameObject BtnChange
        {
            get
            {
                return transform.FindChild("RoleEquipItem/btn_change").gameObject;
            }
        }

        private void OnEnable()
        {
            UIEventListener.Get(this.Hide).onClick = new UIEventListener.VoidDelegate(this.HidePanel);
            UIEventListener.Get(this.BtnChange).onClick = new UIEventListener.VoidDelegate(this.ChangeEquip);
            // Receives the reply to the wear request sent in ChangeEquip, which registers the same
            // 7506 and 2 pair as its reply.
            MessageCenter.GetInstance().addObsever(7506, 2, new DeelMessage(this.ChangeEquipCallBack));
        }

        private void OnDisable()
        {
            UIEventListener.Get(this.Hide).onClick -= new UIEventListener.VoidDelegate(this.HidePanel);
            UIEventListener.Get(this.BtnChange).onClick -= new UIEventListener.VoidDelegate(this.ChangeEquip);
            MessageCenter.GetInstance().removeObserver(7506, 2, new DeelMessage(this.ChangeEquipCallBack));
            // Any prompts still waiting are dropped whenever the panel is deactivated, including
            // when NeedShowAgain hides it after the last item.
            this.items.Clear();
        }

        public void Init()
        {
            transform.GetComponent<UIPanel>().depth = 30;
            this.GetComponent<UIPanel>().sortingOrder = 40;
        }

        /// <summary>
        /// 显示装备信息提示框
        /// </summary>
        /// <param name="_item">装备信息</param>
        public void ShowPanel(Item _item)
        {
            // A non-empty queue means a prompt is already on screen, so the new item only waits.
            // For example, if items A, B and C arrive together, A is drawn and B and C stay
            // queued.
            if (items.Count > 0)
            {
                items.Enqueue(_item);
                return;
            }
            items.Enqueue(_item);
            // Peek leaves the item in the queue, because NeedShowAgain dequeues it later.
            curItem = items.Peek();
            Show(curItem);
        }

        private void Show(Item item)
        {
            // Show draws curItem and ignores its parameter; every caller passes curItem.
            curItem.SetNameColor(TxtName, string.Empty);
            BaseScore.text = "初始分:" + BattleFormula.GetEquipAtkFast(curItem, true);
            Icon.spriteName = curItem.Icon;
            Outline.spriteName = ItemConst.GetItemQuality(curItem.Quality);
            BaseAB.text = curItem.GetMainAbForShow();
            // Up to four comma-separated extra attributes fill the labels named "0" to "3", and
            // unused labels are cleared. For example, "a,b" gives "a", "b", "" and "". An empty
            // string splits into one empty entry, so every label ends up blank.
            string[] ec_ab = curItem.ExtraAb.Split(',');
            for (int i = 0; i < 4; i++)
            {
                if (i < ec_ab.Length)
                {
                    transform.FindChild("RoleEquipItem/" + i).GetComponent<UILabel>().text = ec_ab[i];
                }
                else
                {
                    transform.FindChild("RoleEquipItem/" + i).GetComponent<UILabel>().text = string.Empty;
                }
            }
            // Captured before any wear request, so the reply handler still has the item that was
            // replaced.
            preItem = GetPreEquip();
            gameObject.SetActive(true);
        }

        private void HidePanel(GameObject go)
        {
            NeedShowAgain();
        }

        #region 替换装备
        private void ChangeEquip(GameObject go)
        {
            // Stores the current total attack from BattleFormula before the wear request goes out.
            BattleFormula.SetAtkCacahe = BattleFormula.GetTotalAtk();
            CmWearEquip cp = new CmWearEquip();
            cp.itemId.Add(curItem.Id);
            // Sends request 7505 and expects reply 7506, which ChangeEquipCallBack handles.
            SocketManager.GetInstance().SendMessage((short)7505, 2, cp, (short)7506);
        }

        private void ChangeEquipCallBack(SocketMessage sm)
        {
            SmWearEquip msg = SocketManager.GetInstance().DeserializeProtoBuf<SmWearEquip>(sm.data);
            // On success, the role and smelt lists are refreshed through events, the attribute
            // change is shown, and the queue advances. On failure, the server message is shown and
            // the current prompt stays open.
            if (msg.bor)
            {
                MessageCenter.GetInstance().PostEvent("UpdateRole", null);
                info = new BaseAttribute();
                info = GetEquipAb(preItem, curItem);
                AtkChangePanel.instance.ShowPanel(info);

                MessageCenter.GetInstance().PostEvent("UpdateSmeltEquips", null);
                NeedShowAgain();
            }
            else
            {
                FeedBackPanel.instance.ShowPanel(msg.info, 1);
            }
        }
        #endregion

        private BaseAttribute GetEquipAb(Item _perItem, Item _endItem)
        {
            // Starts from the new item's mixed attributes. When a previous item with data existed,
            // it combines them with that item's attributes through ItemConst.CalculateAb.
            this.info = _endItem.GetMixAttribute(this.info);
            if (_perItem != null && _perItem.itemData != null)
            {
                this.perAb = new BaseAttribute();
                this.perAb = _perItem.GetMixAttribute(this.perAb);
                this.info = ItemConst.CalculateAb(this.perAb, this.info);
            }
            return this.info;
        }

        private Item GetPreEquip()
        {
            // Returns the item in the first equip grid at the same position that is not flagged
            // IsNoDress, or null if there is none.
            int pos = curItem.PosInt;
            List<EquipItem> ens = GlobalDataManager.packData.equipGrids;
            for (int i = 0; i < ens.Count; i++)
            {
                if (ens[i].IsNoDress) continue;
                if (ens[i].position == pos)
                {
                    return ens[i].item;
                }
            }
            return null;
        }

        private void NeedShowAgain()
        {
            // Precondition: the queue must not be empty, because Queue.Dequeue throws on an empty
            // queue.
            items.Dequeue();
            if (items.Count > 0)
            {
                curItem = items.Peek();
                // Items that no longer need a prompt are skipped by recursion. For example, with
                // queue [A, B, C], closing A finds that B is no better than what is worn. The
                // recursive call then dequeues B and shows C.
                if (!NeedChangeEquip(curItem))
                {
                    NeedShowAgain();
                    return;
                }
                Show(curItem);
            }
            else
            {
                // Hiding fires OnDisable, which also clears the queue.
                gameObject.SetActive(false);
            }
        }

        /// <summary>
        /// 判断新出的装备是否需要显示
        /// </summary>
        /// <param name="item"></param>
        /// <returns></returns>
        private bool NeedChangeEquip(Item item)
        {
            // Only the first grid whose position matches decides the result. An empty slot
            // (IsNoDress) accepts the item, and so does a position with no grid at all. Otherwise
            // the new item must score strictly higher: scores of 120 against 120 give false.
            List<EquipItem> ens = GlobalDataManager.packData.equipGrids;
            for (int i = 0; i < ens.Count; i++)
            {
                if (ens[i].position == item.PosInt)
                {
                    if (ens[i].IsNoDress)
                    {
                        return true;
                    }
                    if (BattleFormula.GetEquipAtkFast(item, true) > BattleFormula.GetEquipAtkFast(new Item(ens[i].itemData), true))
                    {
                        return true;
                    }
                    else
                    {
                        return false;
                    }

                }
            }
            return true;
        }
    }
