/*
 * Loads, caches and hands out character and pet model prefabs and skill effect prefabs from asset
 * bundles, for battle and UI scenes. Preload coroutines collect model or effect ids from config
 * tables and global role, pet, team and checkpoint data, then load each bundle asynchronously into
 * dictionaries keyed by id. The accessors read those caches, falling back to a synchronous bundle
 * load when an id is missing. Each model id keeps one hidden pooled instance under this object:
 * callers borrow it by reparenting and return it with PushModel. Progress getters divide cache
 * sizes by counts stored when preloading starts.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class ModelManager:MonoBehaviour
{

	/// <summary>
	/// Set in Awake and nulled by clear; PushModel uses a null value to skip pooling after a clear.
	/// </summary>
	public static ModelManager instance;

	/// <summary>
	/// Model id to loaded prefab. A failed async load stores null, so later lookups find the key,
	/// return null and do not retry.
	/// </summary>
	private Dictionary<string,Object> modelDic = new Dictionary<string,Object>();

	/// <summary>
	/// Model id to the single inactive instance parented under this object. Every caller asking for
	/// the same id gets this same GameObject, not a copy.
	/// </summary>
	private Dictionary<string, GameObject> modelInstances = new Dictionary<string,GameObject>();

	/// <summary>
	/// Effect id to bundle resource name. Several effect ids can share one resource, which is
	/// loaded once into effectObjDic.
	/// </summary>
	private Dictionary<string,string> effectDic = new Dictionary<string, string>();

	/// <summary>
	/// Resource name to loaded effect prefab, shared by all effect ids that map to that name.
	/// </summary>
	private Dictionary<string,Object> effectObjDic = new Dictionary<string, Object>();

	/// <summary>
	/// Stored as float so the percent getters do float division instead of integer division.
	/// </summary>
	private float modelPreloadCount;
	private float effectPreloadCount;

	private void Awake ()
	{
        instance = this;
		// Keeps the manager and its pooled child instances alive across scene loads.
		DontDestroyOnLoad(gameObject);
	}

	public void clear()
	{
		modelDic.Clear ();
		modelInstances.Clear ();
		effectDic.Clear();
		// Destroy is deferred to the end of the frame, so childCount stays stable while this loop
		// walks the children by index.
		for (int i = 0; i < this.transform.childCount; i ++) {
			GameObject.Destroy(this.transform.GetChild(i).gameObject);
		}
        Resources.UnloadUnusedAssets();
        instance = null;
    }

	public float getModelPreloadPercent()
	{
		// Example: 3 cached models with a count of 4 gives 0.75. Failed loads still add a null
		// entry, so the value can reach 1 even when some bundles are missing.
		return this.modelDic.Count / this.modelPreloadCount;
	}

	public float getEffectPreloadPercent()
	{
		return this.effectDic.Count / this.effectPreloadCount;
	}

    public IEnumerator preloadModel ()
	{
		List<string> modelIds = getPreloadModelIds ();
		// The count must be set before loading starts so the percent getter has a denominator
		// while the coroutine runs.
		this.modelPreloadCount = modelIds.Count;
		yield return this.loadModelSync(modelIds,true);
		Debug.Log("模型加载完成");
	}

	public List<string> getPreloadModelIds()
	{
		List<string> modelIds = new List<string> ();

		// Gender 0 takes every model id from the "-1" occupation row. Gender 1 takes the first
		// comma field of the player's occupation row, and any other gender takes the second.
		switch (GlobalDataManager.roleData.gender) {
		case 0:
			string[] modelId = (ConfigDataHelper.GetInstance ().GetValue ("occupationTemplate", "-1", "模型id")).Split (',');
			for (int j = 0; j < modelId.Length; j ++) {
				modelIds.Add (modelId [j]);
			}
			break;
		case 1:
			modelIds.Add (ConfigDataHelper.GetInstance ().GetValue ("occupationTemplate", GlobalDataManager.roleData.occupation.ToString(), "模型id").Split (',') [0]);
			break;
		default:
			modelIds.Add (ConfigDataHelper.GetInstance ().GetValue ("occupationTemplate", GlobalDataManager.roleData.occupation.ToString(), "模型id").Split (',') [1]);
			break;
		}

		// Adds the model of each owned pet at its current evolution grade. These ids are not
		// checked for duplicates here, but loadModelSync skips ids already cached.
		List<PetInfo> pets = GlobalDataManager.petData.pets;
		for (int i = 0; i < pets.Count; i ++) {
			int petId = pets[i].id;
			int evolutionLv = pets[i].evolutionGrade;
			keyToValue[] keyValues = new keyToValue[]{
				new keyToValue("宠物ID",petId.ToString()),
				new keyToValue("进化等级",evolutionLv.ToString())
			};
			RowData rowData = ConfigDataHelper.GetInstance ().getRowDataBykeyValueListFirst("petDetail",keyValues);
			modelIds.Add(ConfigDataHelper.GetInstance().GetValue(rowData,"模型id"));
		}

		// Also adds every model from the rows whose evolution grade is "0", skipping ids already
		// in the list.
		List<RowData> pvpPetData = ConfigDataHelper.GetInstance ().getRowDataByKeyValue("petDetail","进化等级","0");
		for (int j = 0; j < pvpPetData.Count; j ++) {
			string model = ConfigDataHelper.GetInstance().GetValue(pvpPetData[j],"模型id");
			if (!modelIds.Contains(model))
			{
				modelIds.Add(model);
			}
		}

		return modelIds;
	}

	/// <summary>
	/// Coroutine that loads each id's bundle asynchronously, one at a time. When init is true it
	/// also creates the hidden pooled instance right away; otherwise getModelInstance creates it on
	/// first use.
	/// </summary>
	private IEnumerator loadModelSync (List<string > modelIds ,bool init = true)
	{
		for (int i = 0; i < modelIds.Count; i ++) {
			// Skips ids loaded earlier or repeated earlier in this list. This keeps the Add calls
			// below from throwing on duplicate keys.
			if (modelDic.ContainsKey(modelIds[i])) {
				continue;
			}
            string res = ConfigDataHelper.GetInstance().GetValue("modelRes", modelIds[i], "res");
            

            string pPath = MyUtil.LoadResAssetsPath() + res + ".unity3d";

            string loadPath = null;

            // A bundle under the persistent resource path takes priority. Otherwise the path falls
            // back to streaming assets under Fight/<platform>/Model/.
            if (MyUtil.checkFileExist(pPath))
            {
                loadPath = pPath;
            }
            else
            {
                
                string sPath = MyUtil.LoadResAtStreamAssets() + @"Fight/" + Application.platform + "/Model/" + res + ".unity3d";
                loadPath = sPath;
            }

            if (!string.IsNullOrEmpty(loadPath))
            {
                AssetBundleCreateRequest pc = AssetBundle.LoadFromFileAsync(loadPath);
                yield return pc;

                AssetBundle pcab = pc.assetBundle;
                if( pcab == null )
                {
                    Debug.Log("模型不存在：" + res);
					// Null entries in both dictionaries mark the id as attempted, so
					// getModelInstance returns null for it instead of loading again.
					this.modelDic.Add(modelIds[i], null);
					this.modelInstances.Add(modelIds[i], null);
                    continue;
                }
                AssetBundleRequest pcabr = pcab.LoadAssetAsync<GameObject>(res);
                yield return pcabr;
                this.modelDic.Add(modelIds[i], pcabr.asset);
				// Unload(false) drops the bundle but keeps the loaded prefab alive in modelDic.
				pcab.Unload(false);

				if (init)
				{
					GameObject go = ResouceHelper.AddChild(this.gameObject,this.modelDic[modelIds[i]] as GameObject);
					go.SetActive(false);
					this.modelInstances.Add(modelIds[i],go);
				}
			}
		}
	}

	/// <summary>
	/// Synchronous fallback for ids that were not preloaded. On failure nothing is stored, so the
	/// next request tries the load again.
	/// </summary>
	private void addModel (string modelId)
	{
		Object newModel = this.getNewModel (modelId);
		if (newModel == null) {
			Debug.LogError("加载失败，Id:"+modelId);
			return;
		}
		this.modelDic.Add (modelId, newModel);
	}
	
	public Object getModelObject (string modelId)
	{
		// Loads on demand. TryGetValue then returns null both for a failed load and for an id
		// whose earlier async load failed.
		if (!modelDic.ContainsKey (modelId)) {
			this.addModel(modelId);
		}
		Object go = null;
		modelDic.TryGetValue (modelId, out go);
		return go;
	}

	private Object getNewModel (string modelId)
	{
		string res = ConfigDataHelper.GetInstance ().GetValue ("modelRes", modelId, "res");
		
		string pPath = MyUtil.LoadResAssetsPath ()+"/" + res+ ".unity3d";

		string loadPath = null;

		if (MyUtil.checkFileExist (pPath)) {
			loadPath = pPath;
		} else
		{
			string sPath = MyUtil.LoadResAtStreamAssets ()+@"Fight/" + Application.platform+"/Model/" + res + ".unity3d";
			loadPath = sPath;
		}

		// Blocking load, used when a model is needed immediately rather than through a coroutine.
		AssetBundle  ab = AssetBundle.LoadFromFile(loadPath);
		if( ab == null )
		{
			Debug.LogError("找不到资源:" + loadPath);
			return null;
		}

		Object resObj = ab.LoadAsset<GameObject> (res);
		ab.Unload (false);

		return resObj;
	}

	/// <summary>
	/// Returns the shared pooled instance for the id, creating the prefab and the instance lazily.
	/// It also sets the render queue on the instance's SZUIRenderQueue, adding that component if
	/// needed.
	/// </summary>
	private GameObject getModelInstance(string modelId,int renderQueue = 3000)
	{
		if (!modelDic.ContainsKey(modelId))
		{
			this.addModel(modelId);
			// A second check is needed because addModel stores nothing when loading fails.
			if (!modelDic.ContainsKey(modelId))
			{
				return null;
			}
		}

		if (!modelInstances.ContainsKey(modelId))
		{
			GameObject go = ResouceHelper.AddChild(this.gameObject,this.modelDic[modelId] as GameObject);
			go.SetActive(false);
			this.modelInstances.Add(modelId, go);
		}

		GameObject model = modelInstances[modelId];
		// Null when the id was recorded as a failed async load.
		if (model == null)
		{
			return null;
		}

		SZUIRenderQueue szui = model.GetComponent<SZUIRenderQueue>();
		if (szui == null)
		{
			szui = model.AddComponent<SZUIRenderQueue>();
		}
		szui.renderQueue = renderQueue;

		return model;
	}

	/// <summary>
	/// Reparents and activates the pooled instance, so a second call with the same id moves the
	/// same object. Callers give it back with PushModel.
	/// </summary>
	public GameObject GetModelById (string modelId, Transform parent , bool needCollider = true, int renderQueue = 4000, int sortOrder = 11)
	{
		GameObject xiaoGuaiObj = this.getModelInstance (modelId, renderQueue);
		if (xiaoGuaiObj == null) {
			return null;
		}

		// int.Parse throws if the shadow column is not numeric. A value of 1 requests a shadow
		// child.
		int shadow = int.Parse( ConfigDataHelper.GetInstance().GetValue("modelRes",modelId,"阴影"));

		// The childCount check stops a second shadow from being added when the pooled instance is
		// reused.
		if (shadow == 1 && xiaoGuaiObj.transform.childCount == 0) {
			GameObject ty = ResouceHelper.AddChild (xiaoGuaiObj, Resources.Load ("Fight/ty") as GameObject);
			ty.layer = LayerMask.NameToLayer ("NGUI");
			ty.GetComponent<Renderer>().sortingOrder = sortOrder;
		}
		
		xiaoGuaiObj.transform.parent = parent;
		xiaoGuaiObj.SetActive (true);
		// The Vector2 converts to a Vector3 with z set to 0.
		xiaoGuaiObj.transform.localScale = new Vector2 (100, 100);
		xiaoGuaiObj.layer = LayerMask.NameToLayer ("NGUI");
		xiaoGuaiObj.GetComponent<Renderer> ().sortingOrder = sortOrder;
		
		UISpineAnim uniSpine = xiaoGuaiObj.GetComponent<UISpineAnim>();
		if (uniSpine == null)
		{
			uniSpine = xiaoGuaiObj.AddComponent<UISpineAnim>();
		}
		uniSpine.setCollider(needCollider);
		return xiaoGuaiObj;
	}

	/// <summary>
	/// Resolves the model id from the pet and evolution row, then borrows the pooled instance
	/// through GetModelById.
	/// </summary>
	public GameObject GetPetModel (int petId, int evolutionLv , Transform parent, bool needCollider = true, int renderQueue = 4000, int sortOrder = 11)
	{
		RowData rowData = ConfigDataHelper.GetInstance ().getRowDataBykeyValueList("petDetail",new string[]{
			"宠物ID",petId.ToString(),
			"进化等级",evolutionLv.ToString()});
		string modelId = ConfigDataHelper.GetInstance().GetValue(rowData, "模型id");
		return this.GetModelById (modelId, parent, needCollider, renderQueue, sortOrder);
	}

	/// <summary>
	/// Unlike GetPetModel, this returns a new clone of the pooled instance. Several copies of one
	/// pet can then be shown at once, and the pooled original stays hidden under this object.
	/// </summary>
	public GameObject GetNewPetModel (int petId, int evolutionLv , Transform parent, bool needCollider = true, int renderQueue = 4000, int sortOrder = 11)
	{
		keyToValue[] keyValues = new keyToValue[]{
			new keyToValue("宠物ID",petId.ToString()),
			new keyToValue("进化等级",evolutionLv.ToString())
		};

		RowData rowData = ConfigDataHelper.GetInstance ().getRowDataBykeyValueListFirst("petDetail",keyValues);
		string modelId = ConfigDataHelper.GetInstance().GetValue(rowData, "模型id");
		GameObject xiaoGuaiObj = this.getModelInstance (modelId, renderQueue);

		if (xiaoGuaiObj == null) {
			return null;
		}

		// The clone gets no shadow child here, and it copies whatever children the pooled instance
		// already has.
		xiaoGuaiObj = Object.Instantiate(xiaoGuaiObj);

		xiaoGuaiObj.transform.parent = parent;
		xiaoGuaiObj.SetActive (true);
		xiaoGuaiObj.transform.localScale = new Vector2 (100, 100);
		xiaoGuaiObj.layer = LayerMask.NameToLayer ("NGUI");
		xiaoGuaiObj.GetComponent<Renderer> ().sortingOrder = sortOrder;

		UISpineAnim uniSpine = xiaoGuaiObj.GetComponent<UISpineAnim>();
		if (uniSpine == null)
		{
			uniSpine = xiaoGuaiObj.AddComponent<UISpineAnim>();
		}
		uniSpine.setCollider(needCollider);
		
		return xiaoGuaiObj;
	}

	public GameObject GetPlayerModel (Transform parent,bool needCollider = true, int renderQueue = 4000, int sortOrder = 11)
	{
		return GetPlayerModel (GlobalDataManager.roleData.occupation,parent,needCollider,renderQueue,sortOrder);
	}

	public GameObject GetPlayerModel (int occupation , Transform parent, bool needCollider = true, int renderQueue = 4000, int sortOrder = 11)
	{
		string modelId = string.Empty;
		// Reads the current role's gender, not a parameter. For a gender other than 1 or 2,
		// modelId stays empty and the lookup that follows decides the result.
		switch (GlobalDataManager.roleData.gender) {
		case 1:
			modelId = ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupation.ToString(), "模型id").Split(',')[0];
			break;
		case 2:
			modelId = ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupation.ToString(), "模型id").Split(',')[1];
			break;
		}
		return this.GetModelById (modelId, parent, needCollider, renderQueue, sortOrder);
	}

	/// <summary>
	/// Same as GetPlayerModel, but the gender is a parameter and the occupation comes from the
	/// current role.
	/// </summary>
	public GameObject GetPlayerModelByGender (int gender, Transform parent, bool needCollider = true, int renderQueue = 4000, int sortOrder = 11)
	{
		string modelId = string.Empty;
		switch (gender) {
		case 1:
			modelId = ConfigDataHelper.GetInstance().GetValue("occupationTemplate", GlobalDataManager.roleData.occupation.ToString(), "模型id").Split(',')[0];
			break;
		case 2:
			modelId = ConfigDataHelper.GetInstance().GetValue("occupationTemplate", GlobalDataManager.roleData.occupation.ToString(), "模型id").Split(',')[1];
			break;
		}

		return this.GetModelById (modelId, parent, needCollider, renderQueue, sortOrder);
	}

	public void changeBlackAndWhite (GameObject go, int type)
	{
		// Type 1 restores the normal look; any other value greys the model. The object must
		// already carry UISpineAnim, which GetModelById and GetNewPetModel add.
		if (type == 1) {
			go.GetComponent<UISpineAnim> ().setNomal();
		} else {
			go.GetComponent<UISpineAnim> ().setAnimGrey ();
        }
	}

	/// <summary>
	/// Returns a borrowed model to the pool: it is reparented under this object, hidden and reset
	/// to idle.
	/// </summary>
	public void PushModel (GameObject go)
	{
		if (ModelManager.instance == null) {
			return;
		}
		go.transform.parent = this.transform;
		go.SetActive(false);
		// These are shared materials, so setting the shader changes every renderer that uses them,
		// not only this object.
		foreach (Material aa in go.GetComponent<Renderer>().sharedMaterials) {
			aa.shader = Shader.Find("Spine/Skeleton");
		}
		UISpineAnim u = go.GetComponent<UISpineAnim> ();
		if(u != null){	
			u.resetIdle();
		}
	}

	/// <summary>
	/// Gender -1 gets only the default skill from the "-1" occupation row. Otherwise the
	/// occupation's default skill and every in-use role skill are added, looked up by unique row
	/// id, and then each pet's normal and trick skills.
	/// </summary>
	public List<string> getEffectIds ()
	{
		List<string> effectIds = new List<string> ();

		if (GlobalDataManager.roleData.gender == - 1) {
			string normalSkillId = ConfigDataHelper.GetInstance().GetValue("occupationTemplate", "-1", "职业默认技能");
			addSkillEffectIdBySkillId(effectIds,normalSkillId);
		} else {
			int occupation = GlobalDataManager.roleData.occupation;
			string normalSkillId = ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupation.ToString(), "职业默认技能");
			addSkillEffectIdBySkillId(effectIds,normalSkillId);
			List<int> roleSkillIds = GlobalDataManager.roleSkillData.GetUseingSkillId();
			for (int i = 0; i < roleSkillIds.Count; i++) {
				this.addSkillEffectIdByUniId(effectIds,roleSkillIds[i].ToString());
			}
		}
		
		List<PetInfo> pets = GlobalDataManager.petData.pets;
		for (int i = 0; i < pets.Count; i ++) {
			PetInfo pi = pets[i];
			string  skillId = pi.normalSkillID;
			this.addSkillEffectIdBySkillId(effectIds, skillId);
			skillId = pi.trickSkillID;
			this.addSkillEffectIdBySkillId(effectIds, skillId);
		}
		
		return effectIds;
	}

	/// <summary>
	/// Team entries of type 0 add the player's skills and type 1 adds the pet whose id is stored as
	/// a string. Type -1, or any other type, adds nothing.
	/// </summary>
	public List<string> getTeamEffectIds ()
	{
		List<string> effectIds = new List<string> ();
		TeamInfo[] teamInfo = GlobalDataManager.teamData.teamData;
		for (int i = 0; i < teamInfo.Length; i ++) {
			switch (teamInfo[i].type) {
			case 0:
				int occupation = GlobalDataManager.roleData.occupation;
				
				string normalSkillId = ConfigDataHelper.GetInstance().GetValue("occupationTemplate", occupation.ToString(), "职业默认技能");
				this.addSkillEffectIdBySkillId(effectIds,normalSkillId);
				List<int> roleSkillIds = GlobalDataManager.roleSkillData.GetUseingSkillId();
				for (int j = 0; j < roleSkillIds.Count; j++) {
					this.addSkillEffectIdByUniId(effectIds,roleSkillIds[j].ToString());
				}
				break;
			case 1:
				// FindPetByID is given the parsed id. int.Parse throws on a non-numeric id.
				PetInfo pi = GlobalDataManager.petData.FindPetByID(int.Parse(teamInfo[i].id));
				string skillId = pi.normalSkillID;
				this.addSkillEffectIdBySkillId(effectIds,skillId);
				skillId = pi.trickSkillID;
				this.addSkillEffectIdBySkillId(effectIds,skillId);
				break;
			case - 1:
				break;
			}
		}
		return effectIds;
	}

	/// <summary>
	/// Collects distinct monster ids from the checkpoint's three group columns and its boss column,
	/// then adds the effects of every skill of those monsters.
	/// </summary>
	public List<string> getEffectIds (int checkPointId)
	{
		List<string> effectIds = new List<string> ();
		List<string> monsterIds = new List<string> ();
		string[] group1 = (ConfigDataHelper.GetInstance ().GetValue ("checkpointTemplate", checkPointId.ToString (), "组怪1")).Split (',');
		string[] group2 = (ConfigDataHelper.GetInstance ().GetValue ("checkpointTemplate", checkPointId.ToString (), "组怪2")).Split (',');
		string[] group3 = (ConfigDataHelper.GetInstance ().GetValue ("checkpointTemplate", checkPointId.ToString (), "组怪3")).Split (',');
		string[] bossGroup = (ConfigDataHelper.GetInstance ().GetValue ("checkpointTemplate", checkPointId.ToString (), "boss组怪")).Split (',');
		for (int i = 0; i < group1.Length; i ++) {
			// Splitting an empty or trailing-comma value gives empty strings, which are skipped
			// here.
			if (string.IsNullOrEmpty(group1 [i])) {
				continue;
			}
			if (!monsterIds.Contains (group1 [i])) {
				monsterIds.Add (group1 [i]);
			}
		}

		for (int i = 0; i < group2.Length; i ++) {
			if (string.IsNullOrEmpty(group2 [i])) {
				continue;
			}
			if (!monsterIds.Contains (group2 [i])) {
				monsterIds.Add (group2 [i]);
			}
		}

		for (int i = 0; i < group3.Length; i ++) {
			if (string.IsNullOrEmpty(group3 [i])) {
				continue;
			}
			if (!monsterIds.Contains (group3 [i])) {
				monsterIds.Add (group3 [i]);
			}
		}

		for (int i = 0; i < bossGroup.Length; i ++) {
			if (string.IsNullOrEmpty(bossGroup [i])) {
				continue;
			}
			if (!monsterIds.Contains (bossGroup [i])) {
				monsterIds.Add (bossGroup [i]);
			}
		}

		for (int i = 0;i < monsterIds.Count; i ++) {
			string norSkill = ConfigDataHelper.GetInstance().GetValue("MonsterTemplate", monsterIds[i], "技能");
			string[] skills = norSkill.Split(',');
			
			for (int j =0 ; j < skills.Length ; j++) {
				if (string.IsNullOrEmpty(skills[j])) {
					continue;
				}
				this.addSkillEffectIdBySkillId(effectIds,skills[j]);
			}
		}

		// This fixed effect id is added to every checkpoint's list.
		this.addEffectId ("1000", effectIds);
		
		return effectIds;
	}

	/// <summary>
	/// Drops empty ids, "0" and duplicates, so each list stays a set of real effect ids in
	/// first-seen order.
	/// </summary>
	private void addEffectId (string effectId, List<string> effectList)
	{
		if (string.IsNullOrEmpty(effectId) || effectId == "0") {
			return;
		}
		if (!effectList.Contains(effectId)) {
			effectList.Add(effectId);
		}
	}

	/// <summary>
	/// Merges the player's own effects with those of the current chapter checkpoint. The count is
	/// set before loading so getEffectPreloadPercent works while the coroutine runs.
	/// </summary>
	public IEnumerator preloadEffect ()
	{
		List<string> effectIds = this.getEffectIds ();
		List<string> chapterEffectIds = this.getEffectIds (GlobalDataManager.chapterData.nowCrossId);
		for (int i = 0; i < chapterEffectIds.Count; i ++) {
			if (!effectIds.Contains(chapterEffectIds[i])) {
				effectIds.Add(chapterEffectIds[i]);
			}
		}
		this.effectPreloadCount = effectIds.Count;
		yield return this.loadEffect (effectIds);
	}

	/// <summary>
	/// Resolves effect id to resource name, then resource name to prefab. It logs and returns null
	/// if either step misses, including ids whose bundle failed to load.
	/// </summary>
	public Object getEffectObject (string effectId)
	{
		string res = null;
		Object o = null;

		this.effectDic.TryGetValue (effectId, out res);

		if (res == null) {
			Debug.LogError("特效：" + effectId + "未加载");
			return o;
		}

		this.effectObjDic.TryGetValue (res, out o);
		if (o == null) {
			Debug.LogError("特效：" + effectId + "未加载");
			return o;
		}
		return o;
	}

	/// <summary>
	/// Coroutine that loads effect bundles one at a time. Callers pass ids already filtered by
	/// compareEffect, because effectDic.Add throws for an id that is already present.
	/// </summary>
	public IEnumerator loadEffect (List<string> effectIds)
	{
		for (int i = 0; i < effectIds.Count; i ++) {
			if (string.IsNullOrEmpty(effectIds [i]) || effectIds [i] == "0") {
				continue;
			}
			string res = ConfigDataHelper.GetInstance ().GetValue ("effectRes", effectIds[i], "res");

			
			string pPath = MyUtil.LoadResAssetsPath ()+ res + ".unity3d";

			string loadPath = null;

			if (MyUtil.checkFileExist (pPath)) {
				loadPath = pPath;
			} else
			{
				string sPath = MyUtil.LoadResAtStreamAssets () + @"Fight/" + Application.platform + "/Effect/" + res + ".unity3d";
				loadPath = sPath;
			}

			if (!string.IsNullOrEmpty (loadPath)) {
				

				AssetBundleCreateRequest pc = AssetBundle.LoadFromFileAsync(loadPath);
				yield return pc;

				AssetBundle pcab = pc.assetBundle;
				if (pcab == null)
				{
					Debug.LogError("特效不存在：" + res);
					// The id is recorded even on failure, so it counts toward progress and
					// compareEffect will not schedule it again.
					this.effectDic.Add(effectIds[i], res);
					continue;
				}
				AssetBundleRequest pcabr = pcab.LoadAssetAsync<GameObject>(res);
				yield return pcabr;
				this.effectDic.Add(effectIds[i], res);

				// Two effect ids can map to the same resource, and then only the first loaded
				// prefab is kept.
				if (!effectObjDic.ContainsKey(res))
				{
					effectObjDic.Add(res,pcabr.asset);
				}

				pcab.Unload(false);
			}
		}
	}

	/// <summary>
	/// Instantiates a named effect under parent. It uses the cached prefab if one exists, and
	/// otherwise loads the bundle synchronously and caches it by resource name.
	/// </summary>
	public GameObject loadEffect (string resName ,GameObject parent)
	{
		string pPath = MyUtil.LoadResAssetsPath () + resName + ".unity3d";
		string loadPath = null;

		if (effectObjDic.ContainsKey(resName))
		{
			return ResouceHelper.AddChild(parent,effectObjDic[resName] as GameObject);
		}

		if (MyUtil.checkFileExist(pPath)) {
			loadPath = pPath;
		} else {
			string sPath = MyUtil.LoadResAtStreamAssets () + @"Fight/" + Application.platform + "/Effect/" + resName + ".unity3d";
			loadPath = sPath;
		}

		if (!string.IsNullOrEmpty (loadPath)) {
			AssetBundle ab = AssetBundle.LoadFromFile(loadPath);
			
			GameObject go = ab.LoadAsset<GameObject>(resName);
			effectObjDic.Add(resName, go);
			ab.Unload(false);
			return ResouceHelper.AddChild(parent,go);
		}
		return null;
	}

	/// <summary>
	/// Returns the ids not yet in effectDic, in input order, so a load pass only fetches new
	/// effects.
	/// </summary>
	public List<string> compareEffect (List<string> compareEffectIds)
	{
		List<string> effect = new List<string> ();
		for (int i = 0; i < compareEffectIds.Count; i ++) {
			if (!this.effectDic.ContainsKey(compareEffectIds[i])) {
				effect.Add(compareEffectIds[i]);
			}
		}
		return effect;
	}

	/// <summary>
	/// Starts the effect and model coroutines side by side and returns at once, without waiting for
	/// either to finish. Models load with init false, so instances are created on first use.
	/// </summary>
	public void preloadPvpRes (com.talneria.game.logic.messages.CompetitiveMessage.BattleCompetitiveEntryData data)
	{
		List<List<string>> effectIds_and_modelIds = this.getPvpEffectIds (data);
		List<string> effectIds = effectIds_and_modelIds [0];
		List<string> modelIds = effectIds_and_modelIds [1];
		this.StartCoroutine (this.loadEffect (this.compareEffect(effectIds)));
		this.StartCoroutine (this.loadModelSync (modelIds ,false));
	}

	/// <summary>
	/// group is a comma-separated list of monster ids. Effects for all their skills, plus the fixed
	/// effect, are loaded in the background.
	/// </summary>
	public void preloadActivityRes (string group)
	{
		List<string> effectIds = new List<string> ();

		string[] monsters = group.Split (',');
		for (int i = 0; i < monsters.Length; i ++) {
			string norSkill = ConfigDataHelper.GetInstance().GetValue("MonsterTemplate", monsters[i], "技能");
			string[] skills = norSkill.Split(',');
			
			for (int j =0 ; j < skills.Length ; j++) {
				if (string.IsNullOrEmpty(skills[j])) {
					continue;
				}
				this.addSkillEffectIdBySkillId(effectIds,skills[j]);
			}
		}

		this.addEffectId ("1000", effectIds);

		this.StartCoroutine (this.loadEffect (this.compareEffect(effectIds)));
	}

	/// <summary>
	/// Returns a two-element list: index 0 holds the effect ids and index 1 the model ids, the
	/// order preloadPvpRes relies on.
	/// </summary>
	public List<List<string>> getPvpEffectIds (com.talneria.game.logic.messages.CompetitiveMessage.BattleCompetitiveEntryData data)
	{
		List<string> effectIds = new List<string> ();
		List<string> modelIds = new List<string> ();

		int occupation = data.occupation;
		//角色对象
		switch (data.gender) {
		case 1:
			modelIds.Add( ConfigDataHelper.GetInstance().GetValue("occupationTemplate", data.occupation.ToString(), "模型id").Split(',')[0]);
			break;
		default:
			modelIds.Add(ConfigDataHelper.GetInstance().GetValue("occupationTemplate", data.occupation.ToString(), "模型id").Split(',')[1]);
			break;
		}
		
		//角色技能
		string normalSkillId = ConfigDataHelper.GetInstance().GetValue("occupationTemplate", data.occupation.ToString(), "职业默认技能");
		this.addSkillEffectIdBySkillId(effectIds,normalSkillId);
		for (int i = 0; i < data.skillInfo.Count; i++) {
			// Role skills are matched by template id and slot level, which is narrower than the
			// id-only lookup used for the pets below.
			this.addSkillEffectIdBySkillIdAndLv(effectIds,data.skillInfo[i].skillTemplateId.ToString(),data.skillInfo[i].skillLv);
		}
		//宠物对象
		List<com.talneria.game.logic.messages.CompetitiveMessage.PetInfo> pets = data.petInfo;
		for (int j = 0; j < pets.Count; j ++) {
			RowData rowData = ConfigDataHelper.GetInstance ().getRowDataBykeyValueList("petDetail",new string[]{
				"宠物ID",pets[j].petId.ToString(),
				"进化等级",pets[j].evolutionLv.ToString()});
			modelIds.Add( ConfigDataHelper.GetInstance().GetValue(rowData , "模型id"));
			//宠物技能
			RowData petEvoRowData = ConfigDataHelper.GetInstance().getRowDataBykeyValueList("petEvolutionConfig",
			                                                                                new string[]
			                                                                                {
				"宠物ID",pets[j].petId.ToString(),
				"进化等级",pets[j].evolutionLv.ToString()
			});
			// The pet skill column is expected to hold at least two comma fields: the first is the
			// normal skill and the second the trick skill. A single field makes the second index
			// throw.
			string[] skills = ConfigDataHelper.GetInstance().GetValue(petEvoRowData,"宠物技能").Split(',');
			string normalSkill = skills[0];
			string trickSkill = skills[1];
			this.addSkillEffectIdBySkillId(effectIds, normalSkill);
			this.addSkillEffectIdBySkillId(effectIds, trickSkill);
		}
		
		List<List<string>> effectIds_and_modelIds = new List<List<string>> ();
		effectIds_and_modelIds.Add (effectIds);
		effectIds_and_modelIds.Add (modelIds);
		return effectIds_and_modelIds;
	}

	/// <summary>
	/// Uses the first SkillLvTemplate row for the skill id, whatever its level.
	/// </summary>
	private void addSkillEffectIdBySkillId (List<string> effectIds, string skillId)
	{
		RowData skillLvRow = ConfigDataHelper.GetInstance ().getRowDataByKeyValueFirst ("SkillLvTemplate", "技能id", skillId);
        addSkillEffect(effectIds, skillLvRow);
	}

	private void addSkillEffectIdBySkillIdAndLv (List<string> effectIds , string skillId ,int skillLv)
	{
		RowData skillLvRow = ConfigDataHelper.GetInstance ().getRowDataBykeyValueList ("SkillLvTemplate", new string[]{
						"技能id",skillId,
						"技能槽等级",skillLv.ToString()});
        addSkillEffect(effectIds, skillLvRow);
	}
	
	/// <summary>
	/// Looks up the skill row directly by its unique row key rather than by skill id.
	/// </summary>
	private void addSkillEffectIdByUniId (List <string> effectIds , string skillUniId)
	{
		RowData skillLvRow = ConfigDataHelper.GetInstance ().GetRow ("SkillLvTemplate", skillUniId);
        addSkillEffect(effectIds, skillLvRow);
	}

    /// <summary>
    /// Adds the skill's cast effect, its hit effect and the effect of each listed buff. Example: a
    /// BuffId of "12,15" adds the buff effects of rows 12 and 15; "0" adds none.
    /// </summary>
    private void addSkillEffect(List<string> effectIds, RowData data)
    {
        string effectId = ConfigDataHelper.GetInstance().GetValue(data, "特效id");
        this.addEffectId(effectId, effectIds);
        string hurtEffectId = ConfigDataHelper.GetInstance().GetValue(data, "受击特效id");
        this.addEffectId(hurtEffectId, effectIds);

        string buffId = ConfigDataHelper.GetInstance().GetValue(data, "BuffId");
        if (buffId != "0") {
            string[] buffIds = buffId.Split(',');

            for (int i = 0 ;i < buffIds.Length ; i++) {
                string buffEffectId = ConfigDataHelper.GetInstance().GetValue("buff", buffIds[i], "特效id");
                this.addEffectId(buffEffectId, effectIds);
            }
        }
    }

	/// <summary>
	/// Reads guide battle rows 1 through 8. Model ids of "-1" are skipped. Skill lists are
	/// '#'-separated entries whose first comma field is the skill id, so "301,2#302,1" gives skills
	/// 301 and 302.
	/// </summary>
	public IEnumerator preLoadGuideBattle ()
	{
		List<string> effectIds = new List<string> ();
		List<string> modelIds = new List<string> ();
		
		for (int i = 1; i <= 8; i ++) {
			string modelId = ConfigDataHelper.GetInstance().GetValue("guideBattle",i.ToString(), "模型id");
			if (modelId != "-1") {
				modelIds.Add (modelId);
			}
			string defaultSkill = ConfigDataHelper.GetInstance().GetValue("guideBattle",i.ToString(), "默认技能");
			this.addSkillEffectIdBySkillId(effectIds,defaultSkill);
			string skillList = ConfigDataHelper.GetInstance().GetValue("guideBattle",i.ToString(), "技能列表");
			if (string.IsNullOrEmpty(skillList)) {
				continue;
			}
			string[] skills = skillList.Split('#');
			foreach(string skill in skills){
				string skillId = skill.Split(',')[0];
				this.addSkillEffectIdBySkillId(effectIds,skillId);
			}
		}
		
		// Effects finish loading before models start, because both yields run in sequence inside
		// this coroutine.
		yield return this.loadEffect (this.compareEffect(effectIds));
		yield return this.loadModelSync (modelIds, false);
	}
}
