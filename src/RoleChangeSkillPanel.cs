/*
 * Lists the role's learned skills that sit in no skill slot, as a vertical column of RoleSkillItem
 * rows, and rebuilds that column each time the panel is enabled. InitComponent caches the scroll
 * view and the empty label that Init and the drag handlers use, so it must run before
 * OnPanelEnable. DragStart records the scroll view's position, and DragFinish springs the view
 * back to that position when it cannot move vertically.
 */
using UnityEngine;
using System.Collections.Generic;
using SkillMessage = com.talneria.game.logic.messages.SkillMessage;

public class RoleChangeSkillPanel : BasePanel {

	/// <summary>
	/// Set to the panel whose InitComponent ran last.
	/// </summary>
	public static RoleChangeSkillPanel instance;
	private Transform scrollView;
	private UILabel empty;
	private UIScrollView sv;
	/// <summary>
	/// Scroll view position captured at the start of each drag, used as DragFinish's spring target.
	/// </summary>
	private Vector3 svStartPos = Vector3.zero;

	protected override void InitComponent() {
		base.InitComponent();
		instance = this;
		scrollView = transform.FindChild("ScrollView");
		empty = transform.FindChild("empty").GetComponent<UILabel>();
		sv = scrollView.GetComponent<UIScrollView>();
	}

	protected override void OnPanelEnable() {
		base.OnPanelEnable();
		// Assigned with = so each enable replaces the handlers rather than stacking them.
		sv.onDragStarted = new UIScrollView.OnDragNotification(DragStart);
		sv.onDragFinished = new UIScrollView.OnDragNotification(DragFinish);
		Init();
	}

	protected override void OnPanelDisable() {
		base.OnPanelDisable();
		sv.onDragStarted -= new UIScrollView.OnDragNotification(DragStart);
		sv.onDragFinished -= new UIScrollView.OnDragNotification(DragFinish);
	}

	private void Init() {
		// Current slot from RoleSkill, passed unchanged to every row.
		int index = RoleSkill.instance.curSlot;
	
		List<SkillMessage.SkillData> skillDatas = GlobalDataManager.roleSkillData.skillData;
		int j = 0;
		//显示可用未装备技能
		for (int i = 0; i < skillDatas.Count; i++) {
			// Entries with template id 1000 are never listed and do not advance j.
			if (skillDatas[i].skillTemplateId == 1000) {
				continue;
			}

			bool isEquip = false;
			// A skill counts as equipped when any slot holds the same template id.
			foreach (var skillSlotData in GlobalDataManager.roleSkillData.skillSlotData) {
				if (skillDatas[i].skillTemplateId == skillSlotData.skillTemplateId) {
					isEquip = true;
					break;
				}
			}

			if (!isEquip) {
				SkillMessage.SkillSlotData tmp = new SkillMessage.SkillSlotData();
				tmp.skillTemplateId = skillDatas[i].skillTemplateId;
				// Existing children are reused by index and rows are only created past the end,
				// each one placed 120 units below the previous; e.g. the third listed skill (j =
				// 2) sits at y = -240.
				if (j < scrollView.childCount) {
					RoleSkillItem symbolItem = (RoleSkillItem)DLLManager.instance.AddComponent(scrollView.GetChild(j).gameObject, "RoleSkillItem");
					symbolItem.InitData(tmp, 2, index);
					symbolItem.transform.localPosition = new Vector3(0, -120 * j, 0);
				} else {
					GameObject obj = ResouceHelper.AddUIWidget (scrollView.gameObject, "RoleSkillItem", typeof(RoleSkillItem));
					RoleSkillItem symbolItem = obj.GetComponent<RoleSkillItem>();
					symbolItem.InitData(tmp, 2, index);
					obj.transform.localPosition = new Vector3(0, -120 * j, 0);
				}
				j++;
			}
		}

		// Children past the filled rows are destroyed; e.g. with 5 children and 3 unequipped
		// skills, children 3 and 4 go.
		for (int i = j; i < scrollView.childCount; i++) {
			GameObject.Destroy(scrollView.GetChild(i).gameObject);
		}

		// The label shows client text 10023 only when no row was filled.
		if (j == 0) {
			empty.gameObject.SetActive(true);		
			empty.GetComponent<UILabel>().text = StringUtil.readClientLanguage(10023);
		}
		else {
			empty.gameObject.SetActive(false);
		}
		scrollView.GetComponent<UIScrollView>().ResetPosition();	
	}

	/// <summary>
	/// 拖拽开始
	/// </summary>
	private void DragStart () {
		svStartPos = sv.transform.localPosition;
	}

	/// <summary>
	/// 结束拖拽并弹动回到正确的坐标位置
	/// </summary>
	private void DragFinish () {
		if (sv != null) {
			// Only a view that cannot scroll vertically and uses MomentumAndSpring is sprung back
			// to the drag-start position, which undoes the drag.
			if (!sv.shouldMoveVertically && sv.dragEffect == UIScrollView.DragEffect.MomentumAndSpring) {
				SpringPanel.Begin(scrollView.gameObject, svStartPos, 13).strength = 8;
			}
		}
	}

}
