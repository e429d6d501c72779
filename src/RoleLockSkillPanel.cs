/*
 * Lists the occupation skills the role has not learned yet. Init splits the comma-separated id
 * string, skips any id that matches a learned skill, and shows each remaining one as a level-0
 * slot. It reuses existing children before creating new ones and stacks them 120 units apart.
 * Leftover children are destroyed, and an empty label shows when no slot is filled. Drag handlers
 * are hooked on enable and removed on disable.
 */
using UnityEngine;
using com.talneria.game.logic.messages.SkillMessage;


public class RoleLockSkillPanel : BasePanel
{

	public static RoleLockSkillPanel instance;

	Transform scrollView;
	UILabel empty;
	UIScrollView sv;
	Vector3 svStartPos = Vector3.zero;
	protected override void InitComponent ()
	{
		base.InitComponent ();
		instance = this;
		scrollView = base.transform.FindChild ("ScrollView");
		empty = base.transform.FindChild ("empty").GetComponent<UILabel> ();
		sv = scrollView.GetComponent<UIScrollView>();
	}

	protected override void OnPanelEnable ()
	{
		base.OnPanelEnable ();
		sv.onDragStarted = DragStart;
		sv.onDragFinished = DragFinish;
		Init ();
	}

	protected override void OnPanelDisable ()
	{
		base.OnPanelDisable ();
		sv.onDragStarted -= DragStart;
		sv.onDragFinished -= DragFinish;
	}

	public void Init ()
	{
		
		string skillIds = GlobalDataManager.roleData.OccupationSkill;
		string[] arr = skillIds.Split (new char[]{ ',' });
		
		//显示的容器下标，因为 下面的 id可能没有包括在 已学的技能 里面
		int containerIndex = 0;
		for (int i = 0; i < arr.Length; i++) {	
			
			// A leading "0" means there are no skills and ends the loop at once.
			if (arr [0] == "0") {
				break;
			}
			bool isSkill = false;
			foreach (SkillData data in GlobalDataManager.roleSkillData.skillData) {
				if (arr [i] == data.skillTemplateId.ToString ()) {
					isSkill = true;
					break;
				}
			}
			
			// Example: ids 101,102,103 with 102 learned put 101 in slot 0 at y 0 and 103 in slot 1
			// at y -120.
			if (isSkill == false) { 
				SkillSlotData slotData = new SkillSlotData ();
				slotData.skillTemplateId = int.Parse (arr [i]);
				slotData.slotLv = 0;

				if (containerIndex < scrollView.childCount) {
					RoleSkillItem skillItem = (RoleSkillItem)DLLManager.instance.AddComponent (scrollView.GetChild (containerIndex).gameObject, "RoleSkillItem");
					skillItem.InitData (slotData, 3, 0);
					skillItem.transform.localPosition = new Vector3 (0, -120.0f * containerIndex, 0);
				} else {
					GameObject go = ResouceHelper.AddUIWidget (scrollView.gameObject, "RoleSkillItem", typeof(RoleSkillItem));
					go.GetComponent<RoleSkillItem> ().InitData (slotData, 3, 0);
					go.transform.localPosition = new Vector3 (0, -120.0f * containerIndex, 0);
				}
				
				containerIndex++;
			}
			
		}
			

		// Destroy is deferred to the end of the frame, so childCount stays fixed while this loop
		// runs.
		for (int i = containerIndex; i < scrollView.childCount; i++) {
			Destroy (scrollView.GetChild (i).gameObject);
		}
		
		if (containerIndex == 0) {
			empty.gameObject.SetActive (true);
			empty.GetComponent<UILabel>().text = StringUtil.readClientLanguage(10022);
		} else {
			empty.gameObject.SetActive (false);
		}
		
		scrollView.GetComponent<UIScrollView>().ResetPosition();
	}
	
	void DragStart() {
		svStartPos = sv.transform.localPosition;
	}
	
	void DragFinish()
	{
		if (sv != null)
		{
			if (!sv.shouldMoveVertically && sv.dragEffect == UIScrollView.DragEffect.MomentumAndSpring)
			{
				// Springs the view back to where the drag started, and the strength set after
				// Begin replaces the 13 passed in.
				SpringPanel sss = SpringPanel.Begin(scrollView.gameObject, svStartPos, 13);
				sss.strength = 8;
			}
		}
	}

}
