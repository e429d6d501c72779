/*
 * Keeps an Assembly built from the bytes of a TextAsset inside an asset bundle. It adds components
 * by type name, resolving them in that assembly. Init stores the assembly, and LoadDLL calls Init
 * on the static instance. GetType and AutoAddComponent read the assembly directly, so Init must
 * run first. AddComponent falls back to System.Type.GetType while no assembly is set.
 */
using UnityEngine;
using System.Collections;
using System.Reflection;

public class DLLManager : MonoBehaviour {
	public static DLLManager instance;
	private Assembly assembly;
	private void Awake(){
		instance = this;
	}

	//加载  
	IEnumerator Loading() {  
		AssetBundleCreateRequest request = null;
		Debug.logger.Log (Application.platform);
		// On a platform with no case here, request stays null before the yield.
		switch (Application.platform) {
		case RuntimePlatform.Android:
			Debug.logger.Log("This Platform is Android");
			request = AssetBundle.LoadFromFileAsync(Application.dataPath + "!assets" + "/" + "talneria_android.unity3d");
			break;
		case RuntimePlatform.IPhonePlayer:
			request = AssetBundle.LoadFromFileAsync(Application.streamingAssetsPath + "/" + "talneria_android.unity3d");
			break;
		case RuntimePlatform.WindowsEditor:
			request = AssetBundle.LoadFromFileAsync(Application.streamingAssetsPath + "/" + "talneria_android.unity3d");
			break;
		}
		yield return request;
		
		AssetBundle bundle = request.assetBundle;
		Debug.logger.Log("Bundle:" + (bundle == null));
		TextAsset text = bundle.LoadAsset("ShanHaiJingDLL", typeof(TextAsset)) as TextAsset;
		// The assembly is loaded straight from the raw bytes of the text asset.
		Assembly assembly = Assembly.Load(text.bytes);
		
		yield return null; 
		if (assembly != null)
		{
			DLLManager.instance.Init(assembly);
		}
	} 
	
	public void Init(Assembly assembly)
	{
		this.assembly = assembly;
	}
	
	public System.Type GetType(string className)
	{
		return assembly.GetType(className);
	}
	
	public Component AddComponent(GameObject obj, string componentName)
	{
		Component component = null;
		if (assembly != null)
		{
			System.Type type = assembly.GetType(componentName);
			if (type != null)
			{
				// A component that already exists is returned instead of a new one, so repeated
				// calls never stack duplicates.
				if ((component = obj.GetComponent(type)) == null)
				{
					component = obj.AddComponent(type);
				}
			}
		}
		else
		{
			// Without a loaded assembly, the lookup uses System.Type.GetType. For unqualified
			// names, that searches only the calling assembly and mscorlib.
			if ((component = obj.GetComponent(System.Type.GetType(componentName))) == null)
			{
				component = obj.AddComponent(System.Type.GetType(componentName));
			}
		}
		
		return component;
	}
	
	public Component AddComponent(GameObject obj, System.Type type)
	{
		Component component = null;
		
		if ((component = obj.GetComponent(type)) == null)
		{
			component = obj.AddComponent(type);
		}
		
		return component;
	}
	
	public void AutoAddComponent()
	{
		System.Type type = assembly.GetType("LoginBtn");
		// Finds the scene object whose name equals the type's Name and attaches that type to it.
		GameObject btnObj = GameObject.Find(type.Name);
		AddComponent(btnObj, type);
	}
}
