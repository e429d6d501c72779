/*
 * Checks a server for resource updates, downloads the changed files into persistent storage and
 * then opens the login scene. Start runs DownLoadVersionFile, which reads the local version file
 * and fetches the server one through DownLoad and ServiceVerFileDown. When versions differ, it
 * fetches each changed version's file list, which LoadTxt parses and ContrastFile merges into
 * needDownFiles and needDownFileMD5. UserConfirm shows a size prompt, and the OK button starts
 * UpdateVersion, which downloads each queued file and checks it in FileDownFinish and MatchesMD5.
 * The shared www field lets Update drive the progress bar.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Security.Cryptography;
using System;

public class DownLoadManager : MonoBehaviour {
	
	/// <summary>
	/// Compared with the app version read from the server's version file; only a match, or the
	/// absence of a local version file, lets the resource update go on.
	/// </summary>
	public const string localGameVersion = "1";
	
	public UISlider ProgressBar;
	public GameObject confrim;
	/// <summary>
	/// Maps file name to MD5 across every downloaded list; a later list overwrites an earlier entry
	/// with the same name, and fileSizes is kept in step with byte sizes.
	/// </summary>
	private Dictionary<string, string> serviceFile = new Dictionary<string, string>();
	private Dictionary<string, long> fileSizes = new Dictionary<string, long>();
	/// <summary>
	/// Stays null until a local list file is read, and ContrastFile then treats every server file
	/// as missing.
	/// </summary>
	private Dictionary<string, string> localFile;
	/// <summary>
	/// Maps each queued file to "md5|version", where version names the server folder the file is
	/// fetched from.
	/// </summary>
	private Dictionary<string, string> needDownFileMD5 = new Dictionary<string, string>();
	private List<string> needDownFiles = new List<string>();
	private string downloadPath = "https://downloads.example/"; 
	private string localFilePath;
	private string serviceFilePath; //服务器资源文件路径
	private string localFileName;
	private string serviceFileName;
	private string templateFile;
	private long fileSize;
	private bool isDownLoadFinsh;
	private bool isDownLoadFail;
	private string currentDownLoad;
	private bool isHasMD5File;
	private string service_ver;
	private string local_ver;
	private string templateVersion;
	private string currAppVersion;
	private string nextAppVersion;
	private List<string> currVersion;
	private List<string> nextVersion;
	/// <summary>
	/// The request in flight, read every frame by Update to move the progress bar.
	/// </summary>
	private WWW www;
	/// <summary>
	/// Kept so ServiceVerFileDown can stop this whole check when the server version file fails.
	/// </summary>
	private Coroutine versionLoading;

	void Start () {
		Debug.logger.logEnabled = false;
		localFilePath = Application.persistentDataPath + "/"; //本地资源存储路径
		serviceFilePath = downloadPath; //服务器资源存储路径
		localFileName = "files.txt";   //文件列表文件
		serviceFileName = "files.txt";
		service_ver = "version";
		local_ver = "version";
		versionLoading = StartCoroutine(DownLoadVersionFile()); //获取服务器文件
	}

	/// <summary>
	/// 下载版本文件内容 解析出所有需要下载的文件 MD5码
	/// </summary>
	IEnumerator DownLoadVersionFile(){
		// The editor fetches from the Android folder; any other platform adds no folder.
		switch (Application.platform)
		{
		case RuntimePlatform.Android:
			
			serviceFilePath += "Android/";
			break;
		case RuntimePlatform.IPhonePlayer:
			serviceFilePath += "IOS/";
			break;
		case RuntimePlatform.WindowsEditor:
			serviceFilePath += "Android/"; 
			break;
		}
		Debug.logger.Log(localFilePath);
		if(Application.internetReachability == NetworkReachability.NotReachable){
			Debug.logger.Log("当前网络不可用");
			yield break;
		}

		// Version file format is "appVersion#v1|v2|...", so "1#a|b" gives currAppVersion "1" and
		// currVersion [a, b].
		if(File.Exists(localFilePath+local_ver)){
			StreamReader localsr = new StreamReader(localFilePath+local_ver,Encoding.UTF8);
			currVersion = new List<string>();
			string content = localsr.ReadToEnd();
			string[] strs1 = content.Split('#');
			string[] strs2 = strs1[1].Split('|');
			currAppVersion = strs1[0];
			currVersion.AddRange(strs2);
			
			localsr.Close();
			localsr.Dispose();
		}
		else{
			currAppVersion = string.Empty;
			currVersion = null;
		}
		nextVersion = new List<string>();
		// Waits for the server version file; its callback fills nextAppVersion and nextVersion, or
		// stops this coroutine on error.
		yield return StartCoroutine (DownLoad(serviceFilePath+service_ver,ServiceVerFileDown));

		// Goes on when the server app version equals localGameVersion or nothing is installed yet;
		// otherwise it only logs.
		if (localGameVersion == nextAppVersion || currVersion == null) {
			List<string> needUpdate = new List<string>();
			// Compares by position: with currVersion [a, b] and nextVersion [a, c, d], index 1
			// differs and index 2 is new, so needUpdate becomes [c, d].
			for (int i = 0; i < nextVersion.Count; i++) {
				if (currVersion != null && currVersion.Count > i) {
					if (currVersion [i] != nextVersion [i]) {
						needUpdate.Add (nextVersion [i]);
					}
				} else {
					needUpdate.Add (nextVersion [i]);
				}
			}
			// Nothing changed, so the code is loaded and the login scene opened with no download.
			if (needUpdate.Count == 0) {
				yield return LoadDLL.instance.Loading ();
				StopCoroutine(DownLoadVersionFile());
				SceneManager.LoadScene ("LoginSDK");
			} else {
				Debug.logger.Log("正在获取更新列表...");
				StreamReader localsr = null;
				// Local list lines are "name|md5|..."; only the first two fields are kept, and a
				// repeated name makes Add throw.
				if (File.Exists (localFilePath + localFileName)) {
					isHasMD5File = true;
					localFile = new Dictionary<string, string> ();
					localsr = File.OpenText (localFilePath + localFileName);
					string line;
					while ((line = localsr.ReadLine()) != null) {
						string[] strs = line.Split ('|');
						localFile.Add (strs [0], strs [1]);
					}
					localsr.Close ();
					localsr.Dispose ();
				}
				// Each list must finish downloading before ContrastFile reads the serviceFile its
				// callback filled; going in order lets later versions override earlier ones.
				for (int i = 0; i < needUpdate.Count; i++) {
					yield return StartCoroutine (DownLoad (serviceFilePath + "/" + needUpdate [i] + "/" + serviceFileName, ServiceFileDownFinish));
					//比较MD5文件判断需要下载的资源
					ContrastFile (needUpdate [i]);
				}
				// Clearing www stops Update from moving the bar until the next download starts.
				ProgressBar.value = 0;
				www = null;
				UserConfirm ();
			}
		}
		else{				
			Debug.logger.Log("需要下载最新的游戏apk");
		}
	}


	void Update(){
		if(www != null){
			ProgressBar.value = www.progress;
		}
		
	}
	
	IEnumerator UpdateVersion(){
		// Files download one at a time, and currentDownLoad tells FileDownFinish which name the
		// bytes belong to.
		foreach (string fileName in needDownFiles) {
			Debug.logger.Log("DownLoad....");
			string[] strs = needDownFileMD5[fileName].Split('|');
			string version = strs[1];
			string downPath = serviceFilePath + version + "/" + fileName;
			currentDownLoad = fileName;
			yield return StartCoroutine(DownLoad(downPath,FileDownFinish));
		}
		//重写本地MD5文件
		if(!isDownLoadFail){
			ReplaceFile(localFilePath + local_ver, templateVersion);
			ReplaceFile(localFilePath + localFileName, templateFile);
		}
		isDownLoadFinsh = true;
		Debug.logger.Log("DownLoad....Finish....");
		yield return LoadDLL.instance.Loading ();
		SceneManager.LoadScene ("LoginSDK");
	}

	/// <summary>
	/// 比较文件MD5 判断是否需要下载
	/// </summary>
	void ContrastFile(string version){
		// A name missing locally and not yet queued is queued with this version; an MD5 that
		// differs from the local one is queued once; an already queued name whose MD5 changed
		// again takes this newer version.
		foreach (string key in serviceFile.Keys) {
			string serviceMD5 = serviceFile[key];
			string localMD5 = null;
			if(localFile != null)
				localFile.TryGetValue(key,out localMD5);

			if((localFile == null) || (!localFile.ContainsKey(key))){
				if(!needDownFiles.Contains(key) && !needDownFileMD5.ContainsKey(key)){    //判断文件是否已在下载列表里
					needDownFiles.Add(key);
					needDownFileMD5.Add(key,serviceMD5 + "|" + version);
					continue;
				}	
			}
			if(serviceMD5 != localMD5
			   && !needDownFiles.Contains(key)
			   && !needDownFileMD5.ContainsKey(key)
			   ){
				needDownFiles.Add(key);
				needDownFileMD5.Add(key,serviceMD5 + "|" + version);
			}else if(serviceMD5 != localMD5
			         && needDownFiles.Contains(key)
			         && needDownFileMD5.ContainsKey(key)){ //本地md5码和服务器md5码对比
				string[] strs = needDownFileMD5[key].Split('|');
				string downMD5 = strs[0];
				if(serviceMD5 != downMD5){
					needDownFileMD5[key] = serviceMD5 + "|" + version;
				}
			}
		}
	}
	
	
	/// <summary>
	/// 下载文件
	/// </summary>
	/// <param name="url">URL.</param>
	/// <param name="finishFun">Finish fun.</param>
	IEnumerator DownLoad(string url,HandleFinishDownload finishFun = null){
		Debug.logger.Log(url);
		WWW www = new WWW (url);
		this.www = www;
		yield return www;
		if(finishFun != null)
			finishFun(www);
	}
	
	/// <summary>
	/// 服务器版本文件下载完成 
	/// </summary>
	/// <param name="www">WWW.</param>
	void ServiceVerFileDown(WWW www){
		if(www.error != null){
			StopCoroutine(versionLoading);
			Debug.logger.Log("服务器版本文件下载出错：" + www.error);
			return;
		}
		// The raw text is kept so UpdateVersion can save it as the local version file after
		// success.
		templateVersion = www.text;
		StringReader serverMD5 = new StringReader(www.text);
		string content = serverMD5.ReadToEnd();
		string[] strs1 = content.Split('#');
		string[] strs2 = strs1[1].Split('|');

		nextAppVersion = strs1[0];
		nextVersion.AddRange(strs2);
		

		Debug.logger.Log("nextAppVersion:" + nextAppVersion);
		serverMD5.Close();
		serverMD5.Dispose();
	}

	/// <summary>
	/// 资源文件下载完成 替换掉本地老资源
	/// </summary>
	/// <param name="www">WWW.</param>
	void FileDownFinish(WWW www){
		if(www.error != null){
			Debug.logger.Log("文件下载出错：" + www.error);
			// Deletes every file under the persistent data path, the version and list files
			// included, so the next check sees nothing installed; isDownLoadFail then blocks the
			// record rewrite.
			string[] paths = Directory.GetFiles(Application.persistentDataPath,"*",SearchOption.AllDirectories); 
			foreach (string path in paths) {
				File.Delete(path);
			}
			
			isDownLoadFail = true;
			return;
		}

		// Bytes whose hash differs from the queued MD5 are handled the same way as a network
		// error.
		if(!MatchesMD5(currentDownLoad, www.bytes)){
			Debug.logger.Log("文件MD5校验失败：" + currentDownLoad);
			string[] paths = Directory.GetFiles(Application.persistentDataPath,"*",SearchOption.AllDirectories); 
			foreach (string path in paths) {
				File.Delete(path);
			}
			
			isDownLoadFail = true;
			return;
		}

		ReplaceLocalRes (currentDownLoad, www.bytes);
	}

	/// <summary>
	/// 校验下载内容与文件列表中的MD5码是否一致
	/// </summary>
	private bool MatchesMD5(string fileName, byte[] data){
		string expected;
		if(fileName == null || data == null || !needDownFileMD5.TryGetValue(fileName, out expected))
			return false;
		// The stored "md5|version" gives its MD5 part, compared with the lowercase hex hash while
		// ignoring case.
		expected = expected.Split('|')[0].Trim();
		using (MD5 md5 = MD5.Create()) {
			byte[] hash = md5.ComputeHash(data);
			StringBuilder sb = new StringBuilder();
			foreach (byte b in hash) {
				sb.Append(b.ToString("x2"));
			}
			return string.Equals(sb.ToString(), expected, StringComparison.OrdinalIgnoreCase);
		}
	}

	/// <summary>
	/// 重写本地资源
	/// </summary>
	/// <param name="fileName">File name.</param>
	/// <param name="data">Data.</param>
	void ReplaceLocalRes(string fileName,byte[] data){
		string path = localFilePath + fileName;
		Debug.logger.Log(path);
		if(File.Exists(path)){
			File.Delete(path);
		}
		// Writes the bytes to the persistent path under the name from the list.
		FileStream fsFile = new FileStream (path, FileMode.Create);
		fsFile.Write(data, 0, data.Length);
		fsFile.Flush();
		fsFile.Close();
	}

	/// <summary>
	/// MD5文件下载完成 保存MD5码
	/// </summary>
	/// <param name="www">WWW.</param>
	void ServiceFileDownFinish(WWW www){
		if(www.error != null){	
			Debug.logger.Log("MD5文件下载出错：" + www.error);
			return;
		}

		if(serviceFile == null)
			serviceFile = new Dictionary<string, string>();
		
		LoadTxt(www.text);
		// Only the latest list's text is kept, and UpdateVersion saves it as the local list file.
		templateFile = www.text;
		Debug.logger.Log("MD5文件下载完成！");
	}

	/// <summary>
	/// 解析MD5 Txt文件
	/// </summary>
	/// <param name="text">Text.</param>
	void LoadTxt(string text){
		StringReader reader = null;
		try{
			reader = new StringReader(text);
		}catch(Exception e){
			Debug.logger.Log(e.StackTrace);
		}
		string line;
		while((line = reader.ReadLine()) != null){
			// Lines are "name|md5|size", with size parsed as a long; a line with fewer fields
			// throws.
			string[] strs = line.Split('|');
			if(serviceFile.ContainsKey(strs[0])){
				serviceFile[strs[0]] = strs[1];
				fileSizes[strs[0]] = long.Parse(strs[2]);
			}else{
				serviceFile.Add(strs[0],strs[1]);
				fileSizes.Add(strs[0],long.Parse(strs[2]));
			}
		}
		reader.Close();
		reader.Dispose();
	}

	/// <summary>
	/// 下载确认
	/// </summary>
	void UserConfirm(){
		// Adds up the size of every file named in the downloaded lists.
		foreach (string fileName in fileSizes.Keys) {
			fileSize += fileSizes[fileName];
		}

		switch(Application.internetReachability){
		case NetworkReachability.NotReachable:
			Debug.logger.Log("当前网络不可用...");
			break;
		case NetworkReachability.ReachableViaLocalAreaNetwork:
		case NetworkReachability.ReachableViaCarrierDataNetwork:
			// Under 1 MB the size is shown as whole KB, so 512000 gives "500.00KB"; 3145728 gives
			// "3.00MB".
			string downSize = ( fileSize <= 1 * 1024 * 1024 )? (fileSize / 1024).ToString(".00") + "KB" : (fileSize  * 1.0f / 1024 / 1024).ToString(".00") + "MB";
			Debug.logger.Log("当前使用流量/wifi下载，是否更新？本次更新大小:"+downSize+"...");
			// The prompt shows only on a reachable network; when unreachable the flow just stops
			// after the log.
			if(confrim != null){
				confrim.transform.FindChild("txt").GetComponent<UILabel>().text = "本次更新大小:" + downSize + ",当前使用流量/wifi下载，是否更新？";
				confrim.SetActive(true);
			}
			break;
		}

	}
	
	void OnEnable(){
		// Hooks the OK and Cancel children, so confrim must be assigned before this component is
		// enabled.
		UIEventListener.Get(confrim.transform.FindChild("OkBtn").gameObject).onClick = OnBtn1Click;
		UIEventListener.Get(confrim.transform.FindChild("CancelBtn").gameObject).onClick = OnBtn2Click;
	}
	
	public void OnBtn1Click(GameObject obj){
		ProgressBar.gameObject.SetActive(true);  //显示下载进度条
		StartCoroutine(UpdateVersion());
		confrim.SetActive(false);
	}
	public void OnBtn2Click(GameObject obj){
		Debug.logger.Log("更新已取消");
		// Cancel only changes the label; the dialog stays open and no download starts.
		confrim.transform.FindChild("txt").GetComponent<UILabel>().text = "本次更新已取消";
	}

	/// <summary>
	/// Replaces the file at path with the text written as UTF-8.
	/// </summary>
	private void ReplaceFile(string path,string data){
		if(File.Exists(path)){
			File.Delete(path);
		}
		FileStream fsFile = File.Create(path);
		StreamWriter sw = new StreamWriter(fsFile,Encoding.UTF8);
		sw.Write(data);
		sw.Flush();
		sw.Close();
	}

	/// <summary>
	/// Callback type DownLoad invokes with the finished request.
	/// </summary>
	public delegate void HandleFinishDownload(WWW www);
}
