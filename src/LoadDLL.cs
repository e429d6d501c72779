/*
 * Loads the bundle for the current platform and passes its assembly to DLLManager.instance. iOS
 * exits at once. Editors load only when loadLocal is set, and Android reads from persistent data.
 * Start sets the instance, and Loading relies on DLLManager's Awake having already set
 * DLLManager.instance.
 */
using UnityEngine;
using System.Collections;
using System.Reflection;

public class LoadDLL : MonoBehaviour 
{

	public static LoadDLL instance;
	public bool loadLocal;
	
	private void Start () 
	{
		Debug.logger.logEnabled = true;
		instance = this;
	}
	
	//加载  
	public IEnumerator Loading() 
	{  
		AssetBundleCreateRequest request = null;
		switch (Application.platform)
		{
		case RuntimePlatform.Android:
			request = AssetBundle.LoadFromFileAsync(Application.persistentDataPath + "/talneria_android.unity3d");
			break;
		case RuntimePlatform.IPhonePlayer:
			yield break;
		case RuntimePlatform.OSXEditor:
		case RuntimePlatform.WindowsEditor:
			if (!loadLocal)
			{
				yield break;
			}
			request = AssetBundle.LoadFromFileAsync (Application.streamingAssetsPath + "/" + "talneria_android.unity3d");
			break;
		}
		yield return request;

		// If the load fails, assetBundle is null and Init is skipped. DLLManager then keeps no
		// assembly and resolves names through System.Type.GetType.
		if (request.assetBundle != null) {

			AssetBundle bundle = request.assetBundle;
			Debug.logger.Log("Bundle:" + (bundle == null));
			TextAsset text = bundle.LoadAsset("ShanHaiJingDLL", typeof(TextAsset)) as TextAsset;
			Assembly assembly = Assembly.Load(text.bytes);
		

			if (assembly != null)
			{
				DLLManager.instance.Init(assembly);
			}
		}
	}  
}
