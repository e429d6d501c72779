/*
 * Holds game configuration as tables of rows, where each row is an id with a list of key/value
 * string pairs. The data is stored in a ScriptableObject loaded from an asset bundle.
 * ConfigDataHelper is a lazily created singleton. Its LoadConfigData coroutine must finish before
 * any lookup, because every lookup reads configData. Lookups scan lists in order and take the
 * first match. A missing table, row or key is logged and gives null or string.Empty. Most
 * multi-row queries return null instead of an empty list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;



[Serializable]
public class keyToValue{
	public string key;
	public string value ;
	public keyToValue(){}
	public keyToValue(string key,string value){
		this.key = key;
		this.value = value;
	}
}

[Serializable]
public class RowData{
	public string id ;
	public List<keyToValue> valueList = new List<keyToValue>();
}

[Serializable]
public class TableData
{
	public string filename ;
	public List<RowData> rowList = new List<RowData>();
}

[Serializable]
public class ConfigData:ScriptableObject{
	public List<TableData> tableList = new List<TableData>();
}

public class ConfigDataHelper
{
	public ConfigData configData;
	private static ConfigDataHelper instance ;
	readonly string PERSISTENTDATAPATH = Application.persistentDataPath + "/";
	private ConfigDataHelper()
	{
	}
	public static ConfigDataHelper GetInstance(){
		if(instance == null)
			instance = new ConfigDataHelper();
		return instance;
	}

	public IEnumerator LoadConfigData(){
		// This default path is used only when the platform matches none of the branches below.
		string filename = "file://" + Application.streamingAssetsPath + "/"
			+ "configdata_editor.unity3d";

		if(Application.platform == RuntimePlatform.OSXEditor ||
		   Application.platform == RuntimePlatform.OSXPlayer  || 
		   Application.platform == RuntimePlatform.WindowsEditor 	||
		   Application.platform == RuntimePlatform.WindowsPlayer)
		{
			// Desktop editors and players read the android-named bundle from streaming assets.
			filename = LoadResAtStreamAssets() + "configdata_android.unity3d";
		
		}else  if(Application.platform == RuntimePlatform.IPhonePlayer)
		{
			filename = LoadResAssetsPath() +"configdata_ios.unity3d";
			Debug.Log("excel fiilename:"+filename);
		}
		else if(Application.platform == RuntimePlatform.Android)
		{
			filename = LoadResAssetsPath() +  "configdata_android.unity3d";
		}
		// The yield suspends the coroutine until the asynchronous bundle load completes.
		AssetBundleCreateRequest request = AssetBundle.LoadFromFileAsync(filename);
		yield return request;
		if(request == null){
			throw new UnityException("加载配置表出错!"); 
		}
		AssetBundle bundle = request.assetBundle;


		// If the loaded asset is not a ConfigData, the cast leaves configData null.
		AssetBundleRequest abr = bundle.LoadAssetAsync("ConfigData",typeof(UnityEngine.Object));
		yield return abr;
		this.configData = abr.asset as ConfigData;

		// Unload(false) releases the bundle but keeps the objects already loaded from it, so
		// configData stays usable.
		bundle.Unload(false);
		bundle = null;

		Debug.Log("load data finish "+configData);
		yield return null;
	}
	public static string LoadResAssetsPath()
	{
		return Application.persistentDataPath + "/";
	}
	public  static string LoadResAtStreamAssets()
	{
		if(Application.platform == RuntimePlatform.Android)
		{
			// On Android this builds a path into the application package's assets folder, not into
			// a plain directory.
			return Application.dataPath + "!assets/";
		}
		
		return Application.streamingAssetsPath+"/";
	}

	/// <summary>
	/// Table names are compared exactly, and the first table with a matching name wins.
	/// </summary>
	public TableData GetTable(string filename)
	{
		for(int i= 0 ; i < configData.tableList.Count ;i++){
			TableData td = configData.tableList[i];
			if(td.filename == filename)
				return td;
		}
		Debug.Log("cound not found file:"+filename );
		return null;
	}
	public RowData GetRow(string filename,string id){
		TableData td = this.GetTable(filename);
		if(td == null)
			return null;
		for(int i = 0 ; i < td.rowList.Count ; i++){
			RowData rd = td.rowList[i];
			if(rd.id == id)
				return rd;
		}
		Debug.Log("cound not found id:"+id+"  in file:"+filename);
		return null;
	} 

	public RowData GetRow(TableData table,string id){
		
		for(int i = 0 ; i < table.rowList.Count ; i++){
			RowData rd = table.rowList[i];
			if(rd.id == id)
				return rd;
		}
		Debug.Log("cound not found id:"+id+"  in file:"+table.filename);
		return null;
	} 

	public string GetValue(RowData row,string key)
	{
		// A key that is missing returns string.Empty, so callers cannot tell it apart from a
		// stored empty value.
		for(int i = 0 ; i < row.valueList.Count ; i++){
			if(row.valueList[i].key == key){
				return row.valueList[i].value;
			}
		}
		Debug.Log("cound not found key:"+key+" in id:"+row.id);
		return string.Empty;
	}
	public string GetValue(TableData table,string id,string key){
		RowData row = GetRow(table,id);
		if(row != null)
			return GetValue(row,key);
		return string.Empty;
	}

	public string GetValue(string filename,string id,string key){
		TableData table = GetTable(filename);
		if(table != null)
			return GetValue(table,id,key);
		return string.Empty;
	}
	
	/// <summary>
	/// For example, if rows have type values "1", "2" and "1", querying type "1" returns two rows.
	/// Zero matches returns null. The table name must exist, because the result of GetTable is used
	/// directly.
	/// </summary>
	public List<RowData> getRowDataByKeyValue(string tableName,string key,string value)
	{
		List<RowData> list = new List<RowData>();
		TableData table = this.GetTable(tableName);
		List<RowData> rowList = table.rowList ;
		for(int i = 0 ; i < rowList.Count ; i++)
		{
			// A row without the key compares as string.Empty, so querying for an empty value also
			// matches rows that lack the key.
			if(this.GetValue(rowList[i] , key) == value)
			{
				list.Add(rowList[i]) ;
			}
		}
		if(list.Count == 0)
		{
			Debug.Log("没有对应的数据 " + tableName) ;
			list = null ;
			return list;
		}
		return list;
	}

	/// <summary>
	/// 根据key,value 确定single row
	/// </summary>
	/// <returns>The row data by key value.</returns>
	/// <param name="tableName">Table name.</param>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	public RowData getRowDataByKeyValueFirst(string tableName,string key,string value)
	{
		
		// The caller must pass the name of a loaded table, because rowList is read from the result
		// of GetTable directly.
		TableData table = this.GetTable(tableName);
		List<RowData> rowList = table.rowList ;
		for(int i = 0 ; i < rowList.Count ; i++)
		{
			if(this.GetValue(rowList[i] , key) == value)
			{
				return rowList[i] ;
			}
		}

		return null;
	}

	/// <summary>
	/// 根据key,value 返回list
	/// </summary>
	/// <returns>The row data by key value.</returns>
	/// <param name="data">Data.</param>
	/// <param name="key">Key.</param>
	/// <param name="value">Value.</param>
	public List<RowData> getRowDataByKeyValue(TableData data,string key,string value)
	{
		List<RowData> list = new List<RowData>();

		List<RowData> rowList = data.rowList ;
		for(int i = 0 ; i < rowList.Count ; i++)
		{
			if(this.GetValue(rowList[i] , key) == value)
			{
				list.Add(rowList[i]) ;
			}
		}
		if(list.Count == 0)
		{
			Debug.Log("没有对应的数据 " + data.filename) ;
			list = null ;
			return list;
		}
		return list;
	}

	/// <summary>
	/// 传入keyToValue[]  返回list
	/// </summary>
	/// <returns>The row data by key value.</returns>
	/// <param name="tableName">Table name.</param>
	/// <param name="list">List.</param>
	public List<RowData> getRowDataBykeyValueList(string tableName,keyToValue[] list)
	{
		List<RowData> resultList = new List<RowData>();

		TableData table = this.GetTable(tableName);
		List<RowData> rowList = table.rowList ;
		for(int j = 0 ; j < rowList.Count ; j++)
		{
			// A row is kept only if every pair matches. An empty array therefore keeps every row.
			bool isReturn = true;
			for(int i = 0; i < list.Length ; i++){
				keyToValue obj = list[i];
				if( this.GetValue(rowList[j] , obj.key) != obj.value){
					isReturn = false;
					break;
				}
			}
			if(isReturn)resultList.Add(rowList[j]);
		}
		if(resultList.Count == 0)
		{
			Debug.Log("没有对应的数据 " + tableName) ;
			resultList = null ;
			return resultList;
		}
		return resultList;
	}

	/// <summary>
	/// 通过param传入key value
	/// </summary>
	/// <param name="tableName">Table name.</param>
	/// <param name="param">Parameter.</param>
	public RowData getRowDataBykeyValueList(string tableName,params string[] param){
		// param alternates key and value. For example, ("heroes","type","1","level","3") checks
		// the pairs (type,1) and (level,3). An odd extra argument is dropped by the integer
		// division.
		int len = param.Length / 2;
		TableData table = this.GetTable(tableName);
		List<RowData> rowList = table.rowList ;
		for(int j = 0 ; j < rowList.Count ; j++)
		{
			bool isReturn = true;
			for(int i = 0; i < len ; i++){
				int index = i * 2;
				string key = param[index];
				string value = param[index+1];
				if( this.GetValue(rowList[j] , key) != value){
					isReturn = false;
					break;
				}
			}
			if(isReturn)return rowList[j];
		} 
		return null;
	}


	/// <summary>
	/// This matches like the params overload above but collects every matching row. With no matches
	/// it returns an empty list, not null.
	/// </summary>
	public List<RowData> getRowDataBykeyValueRows(string tableName,params string[] param){
		List<RowData> resultList = new List<RowData>();
		int len = param.Length / 2;
		TableData table = this.GetTable(tableName);
		List<RowData> rowList = table.rowList ;

		for(int j = 0 ; j < rowList.Count ; j++)
		{
			bool isReturn = true;
			for(int i = 0; i < len ; i++){
				int index = i * 2;
				string key = param[index];
				string value = param[index+1];
				if( this.GetValue(rowList[j] , key) != value){
					isReturn = false;
					break;
				}
			}
			if(isReturn)resultList.Add(rowList[j]);
		} 
		return resultList;
	}

	/// <summary>
	/// 根据传入keyToValue[] 返回single row
	/// </summary>
	/// <returns>The row data by key value list.</returns>
	/// <param name="tableName">Table name.</param>
	/// <param name="list">List.</param>
	public RowData getRowDataBykeyValueListFirst(string tableName,keyToValue[] list)
	{
		// Returns the first row that matches every pair, or null.
		TableData table = this.GetTable(tableName);
		List<RowData> rowList = table.rowList ;
		for(int j = 0 ; j < rowList.Count ; j++)
		{
			bool isReturn = true;
			for(int i = 0; i < list.Length ; i++){
				keyToValue obj = list[i];
				if( this.GetValue(rowList[j] , obj.key) != obj.value){
					isReturn = false;
					break;
				}
			}
			if(isReturn)return rowList[j];
		}
		return null;
	}
}
