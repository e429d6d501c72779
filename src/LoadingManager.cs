/*
 * Drives the startup loading bar through three stages: asset loading via ResourceManager, then
 * model preload, then effect preload. Each stage reports its progress as a slider value. Update
 * copies the current stage's progress into the slider. When the slider reaches 1, Update calls
 * continueLoad, which advances totalCount and starts the next coroutine. The third advance posts
 * LoadingFinshedEvent and ends polling.
 */
using System.Collections.Generic;
using UnityEngine;

public class LoadingManager : MonoBehaviour
{
    private UISlider slider;
    private bool isFinished = false;
	public List<string> resList = new List<string>();
	private int totalCount;
    private UILabel tips;

    void Awake()
    {
        slider = GetComponent<UISlider>();
        slider.value = 0f;
        tips = transform.FindChild("tips").GetComponent<UILabel>();
        initResList();
        StartCoroutine(ResourceManager.LoadResAsync(resList));
        tips.text = "正在加载UI资源";
    }
    
	private void initResList(){
        resList.Add("atlaes_public");
        resList.Add("atlaes_icon");
        resList.Add("atlaes_newpublic");
        resList.Add("atlaes_monsticon");
        
		resList.Add("prefab_mainpanel");

		resList.Add("prefab_fightpanel");

        resList.Add("font");



	}

    public void continueLoad()
    {
        totalCount++;
        // The third completion sets isFinished, which stops Update from polling, and the event
        // tells listeners that loading is done.
        if (totalCount == 3)
        {
            isFinished = true;
            Debug.logger.Log("加载完成");
            MessageCenter.GetInstance().PostEvent(EventNameDefine.LoadingFinshedEvent);
            return;
        }
        // Empties the bar for the new stage; setSliderValue then overwrites it with that stage's
        // progress in the same Update.
        slider.value = 0;
        switch (totalCount)
        {
            case 1:
                StartCoroutine(ModelManager.instance.preloadModel());
                tips.text = "正在加载角色资源";
                break;
            case 2:
                StartCoroutine(ModelManager.instance.preloadEffect());
                tips.text = "正在加载特效资源";
                break;
            case 3:
                tips.text = "正在加载怪物资源";
                break;
        }
    }
    
    public void setSliderValue()
    {
        switch (totalCount)
        {
            case 0:
                slider.value = ResourceManager.FileCount();
                break;
            case 1:
                slider.value = ModelManager.instance.getModelPreloadPercent();
                break;
            case 2:
                slider.value = ModelManager.instance.getEffectPreloadPercent();
                break;
        }
    }

    void Update()
    {
        if (!isFinished)
        {
            // Exact equality: a stage advances only when its progress source returns precisely 1.
            if (slider.value == 1)
            {
                continueLoad();
            }
            setSliderValue();
        }

    }

}
