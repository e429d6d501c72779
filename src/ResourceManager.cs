/*
 * Loads and caches Unity asset bundles together with their dependencies. Awake stores the
 * singleton, picks the platform folder and loads the main bundle, whose AssetBundleManifest every
 * loader reads, so Awake must run before any load. Each loader first loads the missing
 * dependencies and then the requested bundles, trying the persistent assets path before the
 * StreamingAssets platform folder. Every loaded bundle is cached in allAssetBundles under its name
 * plus ".unity3d". The list loaders default to the curloadRes queue, clear it when done and update
 * curFiles and totalFiles, which FileCount turns into a progress fraction.
 */
using System.Collections;
using UnityEngine;
using System.Collections.Generic;




public class ResourceManager : MonoBehaviour {
	public static ResourceManager instance;
	public static string str;
	void Awake()
	{
		instance = this;
		// The folder is always the one MyUtil gives for Android, whatever platform is running.
		str = MyUtil.GetPlatformFolder(RuntimePlatform.Android);//平台文件夹
		LoadMainAB ();
	}
	/// <summary>
	/// Names without the .unity3d suffix, kept unique by AddCurLoadRes and used by the list loaders
	/// when they get null.
	/// </summary>
	public static List<string> curloadRes = new List<string>(); 
	/// <summary>
	/// Keys carry the .unity3d suffix, like the manifest's dependency names, so requested bundles
	/// and dependencies share one cache.
	/// </summary>
	public static Dictionary<string, AssetBundle> allAssetBundles = new Dictionary<string, AssetBundle>();
	private static AssetBundle mainAB = null;//主关联资源
	
	private static void LoadMainAB()
	{
		
		// Only the first call loads; later Awakes keep the existing bundle.
		if(mainAB != null)
		{
			return;
		}
		string tempPath = MyUtil.LoadResAssetsPath() + str ;
		if (MyUtil.checkFileExist (tempPath)) {
			mainAB = AssetBundle.LoadFromFile (tempPath);
		} else {
			// In the fallback layout the main bundle file sits inside a folder of the same name
			// under StreamingAssets.
			tempPath=MyUtil.LoadResAtStreamAssets()+str+"/"+str;
			mainAB = AssetBundle.LoadFromFile(tempPath);
			if(mainAB == null)
				Debug.LogError("总关联文件为空");
		}
	}
	//取出缓存的assetbundle
	public static AssetBundle GetAssetBundleFromDic(string assetbundleName)
	{
		string tempStr = assetbundleName + ".unity3d";
		if(allAssetBundles.ContainsKey(tempStr)){
			return  allAssetBundles[tempStr];
		}else{
			// A miss loads the bundle synchronously; if loading fails and nothing is cached, the
			// indexer throws KeyNotFoundException.
			LoadRes(assetbundleName);
			return allAssetBundles[tempStr];
		}
	}
	//移除assetbundle
	public static void RemoveAssetBundleFromDic(string assetbundleName)
	{
		// This unloads the bundle and drops its key from the cache, so AssetBundleIsLoad reports
		// false afterwards.
		assetbundleName += ".unity3d";
		if(allAssetBundles.ContainsKey(assetbundleName))
		{
			allAssetBundles[assetbundleName].Unload(false);
			allAssetBundles.Remove(assetbundleName);
		}
	}
	//是否已经加载
	public static bool AssetBundleIsLoad(string assetbundleName)
	{
		assetbundleName +=".unity3d";
		if(allAssetBundles.ContainsKey(assetbundleName)){
			return true;
		}else{
			return false;
		}
	}
	/// <summary>
	/// Duplicates are ignored, so a name queued twice is loaded once.
	/// </summary>
	public static void AddCurLoadRes(string assbundleName){
		if(!curloadRes.Contains(assbundleName)){
			curloadRes.Add(assbundleName);
		}
	}

	/// <summary>
	/// Coroutine form of the list load: each bundle request is yielded, so bundles load one after
	/// another across frames.
	/// </summary>
	public static IEnumerator LoadResAsync(List<string> resList = null)
	{
		if(resList==null)
			resList = curloadRes;
		FileCoutClear ();
		AssetBundleManifest mainfest = mainAB.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
		List<string> dps=new List<string>();
		#region 依赖关联
		// Gathers every dependency of the requested bundles that isn't cached yet, once each; if
		// two bundles both need c.unity3d, it is added a single time.
		for(int i=0;i<resList.Count;i++){
			string[] dp = mainfest.GetAllDependencies(resList[i]+".unity3d");
			for(int j=0;j<dp.Length;j++){
				if(allAssetBundles.ContainsKey(dp[j])){
					continue;
				}
				if(!dps.Contains(dp[j])){
					dps.Add(dp[j]);
				}
			}
		}
		#endregion

		#region 需加载的
		List<string> _resList=new List<string>();//排除依赖关联的
		for(int i=0;i<resList.Count;i++){
			string s = resList[i]+".unity3d";
			// A requested bundle that is also another's dependency is left to the dependency pass,
			// so it loads once and before the bundles that need it.
			if(!allAssetBundles.ContainsKey(s) && !dps.Contains(s)){
				_resList.Add(s);
			}
		}
		#endregion
		curFiles = 0;
		// With requests [a, b], where a needs b and c, dps is [b, c] and _resList is [a], so
		// totalFiles is 3.
		totalFiles =  _resList.Count+dps.Count;
		//加载依赖关联
		for(int i=0;i<dps.Count;i++){
			// Counted before the load starts, so during a wait FileCount already includes the file
			// in progress.
			curFiles++;
			string dUrl = MyUtil.LoadResAssetsPath() + dps[i];
			if(MyUtil.checkFileExist(dUrl)){
				AssetBundleCreateRequest dwww = AssetBundle.LoadFromFileAsync(dUrl);
				yield return dwww;
				if(dwww!=null){
					allAssetBundles.Add(dps[i],dwww.assetBundle);
				}else{
					Debug.Log("资源加载失败："+dps[i]);
				}
			}else{
				dUrl=MyUtil.LoadResAtStreamAssets()+str+"/"+dps[i];
				AssetBundleCreateRequest dwww = AssetBundle.LoadFromFileAsync(dUrl);
				yield return dwww;
				if(dwww!=null){
					allAssetBundles.Add(dps[i],dwww.assetBundle);
				}else{
					Debug.Log("资源加载失败："+dps[i]);
				}
			}
		}

		//加载需要的

		for(int i=0;i<_resList.Count;i++){
			curFiles++;
			string _path = MyUtil.LoadResAssetsPath() + _resList[i];
			if(MyUtil.checkFileExist(_path)){
				AssetBundleCreateRequest www = AssetBundle.LoadFromFileAsync(_path);
				yield return www;
				if(www!=null)
				{
					allAssetBundles.Add(_resList[i],www.assetBundle);

				}else{
					Debug.LogError("资源加载失败："+_path);
				}
			}else{
				_path=MyUtil.LoadResAtStreamAssets()+str+"/"+_resList[i];
				AssetBundleCreateRequest www = AssetBundle.LoadFromFileAsync(_path);
				yield return www;
				if(www!=null)
				{
					allAssetBundles.Add(_resList[i],www.assetBundle);
					
				}else{
					Debug.Log("资源加载失败："+_resList[i]);
				}
			}
			//加载完成
		}

		// Cleared even when a different list was passed in.
		curloadRes.Clear ();
	}

	/// <summary>
	/// Synchronous form of the list coroutine: same selection and order, but every bundle is loaded
	/// before the call returns.
	/// </summary>
	public static void LoadRes(List<string> resList = null)
	{
		if(resList==null)
			resList = curloadRes;
		FileCoutClear ();
		AssetBundleManifest mainfest = mainAB.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
		List<string> dps=new List<string>();
		#region 依赖关联
		for(int i=0;i<resList.Count;i++){
			string[] dp = mainfest.GetAllDependencies(resList[i]+".unity3d");
			for(int j=0;j<dp.Length;j++){
				if(allAssetBundles.ContainsKey(dp[j])){
					continue;
				}
				if(!dps.Contains(dp[j])){
					dps.Add(dp[j]);
				}
			}
		}
		#endregion
		
		#region 需加载的
		List<string> _resList=new List<string>();//排除依赖关联的
		for(int i=0;i<resList.Count;i++){
			string s = resList[i]+".unity3d";
			if(!allAssetBundles.ContainsKey(s) && !dps.Contains(s)){
				_resList.Add(s);
			}
		}
		#endregion
		curFiles = 0;
		totalFiles =  _resList.Count+dps.Count;
		//加载依赖关联
		for(int i=0;i<dps.Count;i++){
			curFiles++;
			string dUrl = MyUtil.LoadResAssetsPath() + dps[i];
			if(MyUtil.checkFileExist(dUrl)){
					AssetBundle dwww = AssetBundle.LoadFromFile(dUrl);
					if(dwww!=null){
						allAssetBundles.Add(dps[i],dwww);
					}else{
						Debug.LogError("资源加载失败："+dps[i]);
					}
			}else{
				dUrl=MyUtil.LoadResAtStreamAssets()+str+"/"+dps[i];
				AssetBundle dwww = AssetBundle.LoadFromFile(dUrl);
				allAssetBundles.Add(dps[i],dwww);

			}
		}
		
		//加载需要的
		for(int i=0;i<_resList.Count;i++){
			curFiles++;
			string _path = MyUtil.LoadResAssetsPath() + _resList[i];
			if(MyUtil.checkFileExist(_path)){
					AssetBundle www = AssetBundle.LoadFromFile(_path);
					if(www!=null)
					{
						allAssetBundles.Add(_resList[i],www);
						
					}else{
						Debug.LogError("资源加载失败："+_resList[i]);
					}
			}else{
				_path=MyUtil.LoadResAtStreamAssets()+str+"/"+_resList[i];
				AssetBundle www = AssetBundle.LoadFromFile(_path);
				allAssetBundles.Add(_resList[i],www);
			}
			//加载完成
		}
		
		curloadRes.Clear ();
	}

	/// <summary>
	/// Coroutine for one bundle: ends at once if the bundle is cached, otherwise loads its uncached
	/// dependencies one by one and then the bundle itself, without touching the progress counters.
	/// </summary>
	public static IEnumerator LoadResAsync(string s)
	{
		s+= ".unity3d";
		if(allAssetBundles.ContainsKey(s)){
			yield break;
		}
		AssetBundleManifest mainfest = mainAB.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
		string[] dps = mainfest.GetAllDependencies(s);


		for (int i = 0; i < dps.Length; i++) {
			if (allAssetBundles.ContainsKey (dps [i])) {
				continue;
			}
			string url=MyUtil.LoadResAssetsPath () + dps [i];
			if (MyUtil.checkFileExist (url)) {
				AssetBundleCreateRequest www = AssetBundle.LoadFromFileAsync (url);
				yield return www;
				if (www != null) {
					allAssetBundles.Add (dps [i], www.assetBundle);
				} else {
					Debug.LogError ("资源加载失败：" + dps [i]);
				}
			} else {
				url=MyUtil.LoadResAtStreamAssets()+str+"/"+dps [i];
				AssetBundleCreateRequest www = AssetBundle.LoadFromFileAsync (url);
				yield return www;
				if (www != null) {
					allAssetBundles.Add (dps [i], www.assetBundle);
				} else {
					Debug.LogError ("资源加载失败：" + dps [i]);
				}
			}
		}
		string path = MyUtil.LoadResAssetsPath () + s;
		if (MyUtil.checkFileExist (path)) {
			AssetBundleCreateRequest abcr = AssetBundle.LoadFromFileAsync (path);
			yield return abcr;
			if (abcr != null) {
				allAssetBundles.Add (s, abcr.assetBundle);
			} else {
				Debug.LogError ("资源加载失败：" + s);
			}
		} else {
			path=MyUtil.LoadResAtStreamAssets()+str+"/"+s;
			AssetBundleCreateRequest abcr = AssetBundle.LoadFromFileAsync (path);
			yield return abcr;
			if (abcr != null) {
				allAssetBundles.Add (s, abcr.assetBundle);
			} else {
				Debug.LogError ("资源不存在：" + s);
			}
		}
	}
	
	/// <summary>
	/// Synchronous single-bundle load used by GetAssetBundleFromDic and ResouceHelper; it leaves
	/// curloadRes and the progress counters alone.
	/// </summary>
	public static void LoadRes(string s)
	{
		s+= ".unity3d";
		if(allAssetBundles.ContainsKey(s)){
			return ;
		}
		AssetBundleManifest mainfest = mainAB.LoadAsset<AssetBundleManifest>("AssetBundleManifest");
		string[] dps = mainfest.GetAllDependencies(s);
		
		
		for(int i=0;i<dps.Length;i++){
			if(allAssetBundles.ContainsKey(dps[i])){
				continue;
			}
			
			string url=MyUtil.LoadResAssetsPath()+dps[i];
			if(MyUtil.checkFileExist(url)){
					AssetBundle www = AssetBundle.LoadFromFile(url);
					if(www!=null){
						allAssetBundles.Add(dps[i],www);
					}else{
						Debug.LogError("资源加载失败："+dps[i]);
					}
			}else{
				url=MyUtil.LoadResAtStreamAssets()+str+"/"+dps[i];
				AssetBundle www = AssetBundle.LoadFromFile(url);
				if(www!=null){
					allAssetBundles.Add(dps[i],www);
				}else{
					Debug.LogError("资源加载失败："+dps[i]);
				}
			}
					
		}

		string path = MyUtil.LoadResAssetsPath() + s;
		if(MyUtil.checkFileExist(path)){
					AssetBundle www = AssetBundle.LoadFromFile(path);
					if(www!=null)
					{
						allAssetBundles.Add(s,www);
						
					}else{
						Debug.LogError("资源加载失败："+s);
					}
		}else{
			path=MyUtil.LoadResAtStreamAssets()+str+"/"+s;
			AssetBundle www = AssetBundle.LoadFromFile(path);
			if(www!=null)
			{
				allAssetBundles.Add(s,www);
				
			}else{
				Debug.LogError("资源不存在："+s);
			}
			
		}
	}
	
	public static void UnLoadRes(string resName)
	{
		// A name that isn't cached yet is loaded here first and then unloaded.
		AssetBundle ab= GetAssetBundleFromDic(resName);
		ab.Unload(false);
		RemoveAssetBundleFromDic(resName);
	}
	
	public static void UnLoad( List<string> list)
	{
		for (int i = 0; i < list.Count; i++) {
			UnLoadRes(list[i]);
		}
	}
	public static int curFiles=0;
	public static int totalFiles = 0;
	/// <summary>
	/// Progress from 0 to 1: 3 of 8 files gives 0.375, and having no files to load counts as
	/// finished (1).
	/// </summary>
	public static float FileCount(){
		if (totalFiles <= 0) {
			return 1;
		}
		if (curFiles == totalFiles) {
			return 1;
		} else {
			return (curFiles/(float)totalFiles);
		}
	}
	/// <summary>
	/// Reset at the start of each list load, so FileCount reports 1 until totalFiles is set.
	/// </summary>
	static void FileCoutClear(){
		curFiles=0;
		totalFiles=0;
	}
}
