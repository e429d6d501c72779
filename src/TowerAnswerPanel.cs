/*
 * Shows one quiz question picked at random from the fengMoTaAnswerTemplate config table and puts
 * its '#'-separated choices, shuffled, on the child buttons named 0 to 3. InitComponent caches the
 * buttons and table rows. OnPanelEnable wires the clicks and calls InitData. ClickChoose compares
 * the clicked button's name with the slot where the correct choice landed. A correct click sets
 * refresh, so the next opening draws a new row, and posts TowerTaskComplete. A wrong click clears
 * the shared tower task state and posts TowerAnswerError. In both cases the panel then hides.
 */
using UnityEngine;
using System.Collections.Generic;
using com.talneria.game.logic.messages;

public class TowerAnswerPanel : BasePanel
{
	private UILabel txt_question;

	/// <summary>
	/// Holds the same four child objects as the buttons, indexed by slot, so InitData can show,
	/// hide and label them by position.
	/// </summary>
	private List<GameObject> txt_answer;

	private GameObject btn_answerA;

	private GameObject btn_answerB;

	private GameObject btn_answerC;

	private GameObject btn_answerD;

	private List<RowData> rows;

	private RowData curRow;

	/// <summary>
	/// Row kept between openings; while refresh stays false, reopening the panel shows this same
	/// question again.
	/// </summary>
	private RowData perRow;

	private bool refresh;

	/// <summary>
	/// Slot (0 to 3) where the correct choice landed after shuffling; ClickChoose matches it
	/// against the button name.
	/// </summary>
	private int answer;

	protected override void InitComponent()
	{
		base.InitComponent();
		txt_question = transform.FindChild("txt_question").GetComponent<UILabel>();

		btn_answerA = transform.FindChild("0").gameObject;
		btn_answerB = transform.FindChild("1").gameObject;
		btn_answerC = transform.FindChild("2").gameObject;
		btn_answerD = transform.FindChild("3").gameObject;

		txt_answer = new List<GameObject>();
		txt_answer.Add(transform.FindChild("0").gameObject);
		txt_answer.Add(transform.FindChild("1").gameObject);
		txt_answer.Add(transform.FindChild("2").gameObject);
		txt_answer.Add(transform.FindChild("3").gameObject);

		// Starts true so that the first InitData draws a row.
		refresh = true;
		rows = ConfigDataHelper.GetInstance().GetTable("fengMoTaAnswerTemplate").rowList;
	}

	protected override void OnPanelEnable()
	{
		base.OnPanelEnable();
		UIEventListener.Get(btn_answerA).onClick = ClickChoose;
		UIEventListener.Get(btn_answerB).onClick = ClickChoose;
		UIEventListener.Get(btn_answerC).onClick = ClickChoose;
		UIEventListener.Get(btn_answerD).onClick = ClickChoose;

		InitData();
	}

	protected override void OnPanelDisable()
	{
		base.OnPanelDisable();
		UIEventListener.Get(btn_answerA).onClick -= ClickChoose;
		UIEventListener.Get(btn_answerB).onClick -= ClickChoose;
		UIEventListener.Get(btn_answerC).onClick -= ClickChoose;
		UIEventListener.Get(btn_answerD).onClick -= ClickChoose;

		btn_answerA.GetComponent<UIToggle>().Set(false);
		btn_answerB.GetComponent<UIToggle>().Set(false);
		btn_answerC.GetComponent<UIToggle>().Set(false);
		btn_answerD.GetComponent<UIToggle>().Set(false);
	}

	private void InitData()
	{
		if (refresh)
		{
			perRow = RandomRow();
			curRow = perRow;
			refresh = false;
		}
		else
		{
			curRow = perRow;
		}

		txt_question.text = ConfigDataHelper.GetInstance().GetValue(curRow, "问题");
		string[] answers = ConfigDataHelper.GetInstance().GetValue(curRow, "选择").Split('#');

		int count = answers.Length;

		List<int> index = new List<int>();
		for (int i = 0; i < count; i++)
		{
			index.Add(i);
		}

		// Each pass moves a random remaining index into rand, so with 3 choices rand could end as
		// [2,0,1], meaning slot 0 shows choice 2.
		List<int> rand = new List<int>();

		for (int i = 0; i < count; i++)
		{
			int r = Random.Range(0, index.Count);
			rand.Add(index[r]);
			index.Remove(index[r]);
		}

		// The answer cell holds the choice's original index; finding it in rand gives its shown
		// slot, e.g. answer 0 with rand [2,0,1] gives slot 1.
		string correct_an = ConfigDataHelper.GetInstance().GetValue(curRow, "答案");
		for (int i = 0; i < rand.Count; i++)
		{
			if (rand[i].ToString() == correct_an)
			{
				answer = i;
				break;
			}
		}

		// Slots at or beyond the number of choices are hidden, so a row with two choices shows
		// only buttons 0 and 1.
		for (int i = 0; i < 4; i++)
		{
			if (i < count)
			{
				txt_answer[i].SetActive(true);
				txt_answer[i].transform.FindChild("txt_value").GetComponent<UILabel>().text = answers[rand[i]];
			}
			else
			{
				txt_answer[i].SetActive(false);
			}
		}
	}

	private RowData RandomRow()
	{
		int index = Random.Range(0, rows.Count);
		return rows[index];
	}

	private void ClickChoose(GameObject go)
	{
		if (go.name == answer.ToString())
		{
			//完成任务
			refresh = true;
			MessageCenter.GetInstance().PostEvent("TowerTaskComplete", null);
		}
		else
		{
			// Setting taskType back to -1 lets the NPC offer a fresh task later.
			GlobalDataManager.towerData.taskType = -1;
			GlobalDataManager.towerData.isVictory = false;
			MessageCenter.GetInstance().PostEvent("TowerAnswerError", null);
			
		}
		hide();
	}
}
