/*
 * Shows one tab of a set as highlighted: each tag needs Normal and HighLight children, and
 * displayChange turns on HighLight for the chosen index and Normal for the rest. Click handlers
 * are attached only while the group is enabled. A click highlights the clicked tag and then
 * reports its index to tagCallBack.
 */
using UnityEngine;

/// <summary>
/// 标签组
/// </summary>
public class TagGroup : MonoBehaviour
{
	/// <summary>
	/// 标签
	/// </summary>
	public GameObject[] tags;
	public int defaultIndex;
	public TagCallback tagCallBack;
	public delegate void TagCallback(int index,GameObject go);
	
	public void OnEnable()
	{
		if (tags != null && tags.Length > 0)
		{
			for (int i = 0; i < tags.Length; i++)
			{
				// Added here and removed in OnDisable, so enabling the group again keeps one
				// handler per tag.
				UIEventListener.Get(tags[i]).onClick +=clickTag;
			}
		}
	}
	public void OnDisable()
	{
		if (tags != null && tags.Length > 0)
		{
			for (int i = 0; i < tags.Length; i++)
			{
				UIEventListener.Get(tags[i]).onClick -= clickTag;
			}
		}
	}
	
	public void Start()
	{
		displayChange(defaultIndex);
		defaultIndex = 0;
	}
	
	void clickTag(GameObject go)
	{
		if (tags == null || tags.Length <= 0)
		{
			return;
		}
		for (int i = 0; i < tags.Length; i++)
		{
			// Tags are matched by instance ID; calling displayChange directly does not fire
			// tagCallBack.
			if(go.GetInstanceID()==tags[i].GetInstanceID())
			{
				displayChange(i);
				if(tagCallBack!=null)
				{
					tagCallBack(i,tags[i]);
				}
				break;
			}
		}
	}
	
	/// <summary>
	/// 显示状态改变
	/// </summary>
	/// <param name="index">显示的索引</param>
	public void displayChange(int index)
	{
		defaultIndex = index;
		if (tags == null || tags.Length <= 0)
		{
			return;
		}
		// An index outside 0..Length-1 leaves every tag showing Normal.
		for (int i = 0; i < tags.Length; i++)
		{
			if (index == i)
			{
				tags[i].transform.FindChild("Normal").gameObject.SetActive(false);
				tags[i].transform.FindChild("HighLight").gameObject.SetActive(true);
			}
			else 
			{
				tags[i].transform.FindChild("Normal").gameObject.SetActive(true);
				tags[i].transform.FindChild("HighLight").gameObject.SetActive(false);
			}
		}
	}
}
