using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;

/// <summary>
/// Loads panel prefabs from asset bundles and keeps one instance per PanelName in gamePanels.
/// currentPanels records which names are shown, and a name found there makes showPanel return
/// without doing anything.
/// </summary>
public class UIManager:MonoBehaviour{


	[HideInInspector]
	public GameObject UIRoot;
	[HideInInspector]
	public GameObject mask;
	public static UIManager instance;
	//已加载的界面集合
	private List<PanelContent> gamePanels = new List<PanelContent>();
	//当前打开的界面集合
	private List<PanelName> currentPanels = new List<PanelName>();
	//不需要释放的界面
	private List<PanelName> dontDestroyPanels = new List<PanelName>();

	void Awake(){
		UIRoot = UnityEngine.Object.FindObjectOfType<UIRoot>().gameObject;
		mask = Resources.Load("UIWidget/mask") as GameObject;
	}
	//默认界面名字
	private static PanelName defaultPanel = PanelName.MainPanel;
	//默认界面类型
	private static Type defaultType = typeof(MainPanel);
	// Use this for initialization
	IEnumerator Start(){
		Resources.UnloadUnusedAssets ();
		// instance is set only in Start, so it is still null while other scripts run their Awake.
		instance = this;
		initDontDestroyPanels ();
		// StartCoroutine runs preloadPanel at once up to its first yield, so the preloaded panels
		// exist before the default panel is shown.
		StartCoroutine (preloadPanel ());
		showPanel (defaultPanel, PanelType.ModulesPanel, PanelLayer.Bottom, defaultType);

		yield return 0;
	}
	/// <summary>
	/// Both setters change static fields that Start reads. They only affect the first panel if
	/// called before Start runs.
	/// </summary>
	public static void setDefault(PanelName p , Type t){
		defaultPanel = p;
		defaultType = t;
	}
		/// <summary>
		/// 设置默认显示的界面。
		/// </summary>
		public static void skipUI( PanelName panelName){
			defaultPanel = panelName;
			// Type.GetType returns null when no type has exactly the enum member's name, and that
			// null is later passed to showPanel as the script type.
			defaultType = Type.GetType(panelName.ToString());
		}
	//初始化不需要释放的界面
	public void initDontDestroyPanels(){
		// checkOutDatePanel skips names in this list, so MainPanel is never destroyed.
		dontDestroyPanels.Add (PanelName.MainPanel);
	}
	//预加载UI
	private IEnumerator preloadPanel(){
		initPanel(PanelName.RewardPanel,PanelType.SkinPanel,typeof(RewardPanel));
		initPanel(PanelName.PetIntroducePanel,PanelType.SkinPanel,typeof(PetIntroducePanel));
		initPanel(PanelName.ItemPropertyPanel,PanelType.SkinPanel,typeof(ItemPropertyPanel));
		initPanel(PanelName.BattleCountPanel,PanelType.SkinPanel,typeof(BattleCountPanel));
		initPanel(PanelName.ItemOutputInfoPanel,PanelType.SkinPanel,typeof(ItemOutputInfoPanel));
		yield return 0;
	}
	/// <summary>
	///检查过期的UI，并释放
	/// </summary>
	public IEnumerator checkOutDatePanel(){
		float currentTime = Time.time;
		// Entries are removed from gamePanels inside this loop, so i-- keeps the entry that moves
		// into slot i from being skipped.
		for(int i=0;i<gamePanels.Count;i++){
			PanelName panel = gamePanels[i].panelName;
			BasePanel basePanel = gamePanels[i].basePanel;
			if(dontDestroyPanels.Contains(panel)){
				continue;
			}
			if(basePanel.gameObject.activeSelf){
				continue;
			}
			if(panelIsTimeOut(currentTime,basePanel)){
				Debug.Log("destroy："+panel.ToString());
				gamePanels.Remove(gamePanels[i]);
				i--;
				StartCoroutine(destroyPanel(basePanel));
			}
		}
		yield return new WaitForSeconds(0);
	}
	/// <summary>
	/// 销毁过期的界面。
	/// </summary>
	/// <returns>The panel.</returns>
	/// <param name="basePanel">Base panel.</param>
	public IEnumerator destroyPanel(BasePanel basePanel){
		// The entry has already left gamePanels, so the next initPanel for this name loads a fresh
		// instance.
		GameObject.Destroy(basePanel.gameObject);
		yield return new WaitForSeconds(0);
	}
	/// <summary>
	/// 显示界面
	/// </summary>
	/// <param name="panel">界面的名字</param>
	/// <param name="pType">界面的类型（PopPanel，SkinPanel，ModulesPanel）</param>
	/// <param name="layer">界面显示的层级-方便进行控制（Top,Center,Bottom）</param>
	/// <param name="type">界面挂载的脚本类型</param>
	public void showPanel(PanelName panel,PanelType pType,PanelLayer layer,Type type ){
		if(currentPanels.Contains(panel)){
			return;
		}
		BasePanel basePanel = initPanel(panel,pType,type);
		if(basePanel == null){
			throw new UnityException("不存在当前UI："+panel.ToString());
		}
		StartCoroutine(showPanel(basePanel,panel,pType,layer));
	}
	private IEnumerator showPanel(BasePanel basePanel,PanelName panel,PanelType pType,PanelLayer layer ){
		basePanel.isInitFinsh = true;
		if(basePanel.panelType == PanelType.PopPanel){
			// hideCurrentPanel runs before the new name is added to currentPanels, so the panel
			// being shown is never the one it hides.
			hideCurrentPanel();
		}
		basePanel.show(pType,layer);
		currentPanels.Add(panel);
		yield return 0;
	}

	/// <summary>
	/// 初始化界面
	/// </summary>
	/// <returns>面板</returns>
	/// <param name="panel">名字</param>
	/// <param name="pType">类型</param>
	/// <param name="type">挂载的脚本</param>
	public BasePanel initPanel(PanelName panel,PanelType pType,Type type){
		BasePanel pan = null;
		if(!containsKey(panel)){
			//通过反射得到界面的名字
			string strName = panel.ToString();
			// The bundle path uses the lowercased name and the asset uses the exact name:
			// MainPanel loads asset "MainPanel" from "prefab_mainpanel".
			string path = "prefab_"+strName.ToLower();
			ResourceManager.LoadRes(path);
			AssetBundle assetBundle= ResourceManager.GetAssetBundleFromDic(path);
			GameObject go =UnityEngine.Object.Instantiate(assetBundle.LoadAsset(strName)) as GameObject; 
			//添加UI脚本
			addUIComponent(go,type);

			// Setting transform.parent keeps the world scale, so localScale has to be reset to one
			// after parenting under UIRoot.
			go.transform.parent = UIRoot.transform;
			//重置Tran信息
			go.transform.localScale = Vector3.one;
			//获取BasePanel实例，并初始化操作
			pan = go.GetComponent<BasePanel>();
			//隐藏对象
			pan.gameObject.SetActive(false);
			//赋值给basePanel面板的类型
			pan.panelType = pType;
			//赋值给basePanel面板的名字
			pan.panelName = panel;
			//缓存到存储面板容器中
			PanelContent content = new PanelContent();
			content.panelName = panel;
			content.basePanel = pan;
			gamePanels.Add(content);
		}else{
			//返回存在的UI
			pan = getPanel(panel);
		}
		//返回当前面板
		return pan;
	}
	/// <summary>
	/// 添加UI组建脚本
	/// </summary>
	/// <param name="go">Go.</param>
	/// <param name="type">Type.</param>
	private void addUIComponent(GameObject go,Type type){
		DLLManager.instance.AddComponent(go,type);
	}
	/// <summary>
	/// 添加资源加载脚本
	/// </summary>
	private void addLoadResComponent(GameObject go){
	}
	/// <summary>
	/// 判断是否存在这个面板
	/// </summary>
	/// <returns><c>true</c>, if contain panel was ised, <c>false</c> otherwise.</returns>
	/// <param name="name">Name.</param>
	public bool containPanel(PanelName name){
		if(containsKey(name)){
			return true;
		}
		return false;
	}
	/// <summary>
	/// 隐藏当前界面
	/// </summary>
	private void hideCurrentPanel(){
		// Only the first PopPanel found is hidden and dropped from currentPanels. The break also
		// stops the loop from reading past the removed entry.
		for(int i=0;i<currentPanels.Count;i++){
			if(containsKey(currentPanels[i])){
				BasePanel panel = getPanel(currentPanels[i]);
				if(panel.panelType == PanelType.PopPanel){
					panel.hide();
					currentPanels.Remove(currentPanels[i]);
					break;
				}
			}
		}
	}
	/// <summary>
	/// 隐藏指定换肤界面
	/// </summary>
	/// <param name="panelName">Panel name.</param>
	public void hideSkinPanel(PanelName panelName){
		if(currentPanels.Contains(panelName)){
			// Only the tracking entry is removed, which lets showPanel show this name again; the
			// panel object itself is not hidden here.
			currentPanels.RemoveAll(delegate(PanelName b){ 
				return b == panelName;});
		}
	}
	/// <summary>
	/// 关闭所有UI界面。
	/// </summary>
	public void hideAllSkinPanel(){
		for(int i=0;i<gamePanels.Count;i++){
			// These names stay in currentPanels, so showPanel still returns early for them until
			// hideSkinPanel drops them.
			if(gamePanels[i].basePanel.panelType == PanelType.SkinPanel && currentPanels.Contains(gamePanels[i].panelName)){
				gamePanels[i].basePanel.hide();
			}
		}
	}
	/// <summary>
	/// Panels the is time out.
	/// </summary>
	/// <returns><c>true</c>, if is time out was paneled, <c>false</c> otherwise.</returns>
	/// <param name="currentTime">Current time.</param>
	/// <param name="basePanel">Base panel.</param>
	private bool panelIsTimeOut(float currentTime,BasePanel basePanel){
		// Time.time is in seconds. A panel with showTime 100 times out once currentTime reaches
		// 700.
		if(currentTime - basePanel.showTime >= 600){
			return true;
		}
		return false;
	}


	/// <summary>
	/// nGUI高度单位
	/// </summary>
	/// <value>The N GUI height.</value>
	public int NGUIHeight{
		get{
			int height = UIRoot.GetComponent<UIRoot>().activeHeight;
			// With activeHeight 640 on a 1280x720 screen, the ratio is 0.8889, the height is 640
			// and the width is ceil(1137.8) = 1138.
			float ratio = height * 1f / Screen.height;
			int newHeight = Mathf.CeilToInt(Screen.height*ratio);
			return newHeight;
		}
	}
	/// <summary>
	/// Ns the GUIW idth.
	/// </summary>
	/// <value>The N GUIW idth.</value>
	public int NGUIWidth{
		get{
			int height = UIRoot.GetComponent<UIRoot>().activeHeight;
			float ratio = height*1f/Screen.height;
			int newWidth = Mathf.CeilToInt(Screen.width * ratio);
			return newWidth;
		}
	}
	/// <summary>
	/// 是否存在该界面
	/// </summary>
	/// <returns><c>true</c>, if key was containsed, <c>false</c> otherwise.</returns>
	/// <param name="panelName">Panel.</param>
	private bool containsKey(PanelName panelName){
		for(int i=0; i<gamePanels.Count;i++){
			if(gamePanels[i].panelName == panelName){
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Gets the panel.
	/// </summary>
	/// <returns>The panel.</returns>
	/// <param name="panelName">Panel.</param>
	public BasePanel getPanel(PanelName panelName){
		for(int i=0; i<gamePanels.Count;i++){
			if(gamePanels[i].panelName == panelName){
				return gamePanels[i].basePanel;
			}
		}
		return null;
	}
	/// <summary>
	/// Determines whether this instance is display UI the specified panelName.
	/// </summary>
	/// <returns><c>true</c> if this instance is display UI the specified panelName; otherwise, <c>false</c>.</returns>
	/// <param name="panelName">Panel name.</param>
	public bool isDisplayUI(PanelName panelName){
		return currentPanels.Contains(panelName);
	}
}
public class PanelContent{
	public PanelName panelName;
	public BasePanel basePanel;
}
