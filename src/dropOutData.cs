/*
 * Turns drop-pool config into CDropInfo entries for display. Each pool row carries a
 * comma-separated display script whose parts are '#'-separated: a reward type, then either an
 * amount or an id and an amount. getByDropId reads the private copy that init fills.
 * getOneDropInfo and getByDropSetId query config tables by key directly.
 */
using UnityEngine;
using System.Collections.Generic;


public class DropOutData {
	public DropOutData() {}
	public const int type_fix=1;
	public const int type_random=2;
	/// <summary>
	/// Private copy of the dropPoolTemplate rows; it holds no rows until init runs.
	/// </summary>
	private static TableData td=new TableData();
	private static bool isInit=false;
	/// <summary>
	/// Later calls return at once, so the rows are appended only once.
	/// </summary>
	public static void init() {
		if (isInit) {
			return;
		}
		td.filename="dropOutData";
		TableData orginTd=ConfigDataHelper.GetInstance().GetTable("dropPoolTemplate");
		td.rowList.AddRange(orginTd.rowList);

		isInit=true;
	}


	public static List<CDropInfo> getByDropId(string dropId,int dropType=DropOutData.type_random) {
		List<RowData> list=ConfigDataHelper.GetInstance().getRowDataByKeyValue(td,"掉落id",dropId);
		List<CDropInfo> arr=new List<CDropInfo>();
		for (int i=0;i<list.Count;i++) {
			// With type_fix, rows whose drop type is not 1 are skipped; the default, type_random,
			// applies no filter.
			if (dropType==DropOutData.type_fix) {
				int type=int.Parse(ConfigDataHelper.GetInstance().GetValue(list[i],"掉落类型"));
				if (type!=DropOutData.type_fix) {
					continue;
				}
			}
			string script=ConfigDataHelper.GetInstance().GetValue(list[i],"显示脚本");
			// Empty parts, such as the trailing one in "1#50,", are skipped, and "1#50,2#100"
			// yields two entries.
			string[] scriptArr=script.Split(',');
			for (int j=0;j<scriptArr.Length;j++) {
				if (string.IsNullOrEmpty(scriptArr[j])) {
					continue;
				}
				CDropInfo info=DropOutData.genDropInfo(scriptArr[j]);
				arr.Add(info);
			}
		}
		return arr;
	}
	public static CDropInfo getOneDropInfo(string dropId) {
		// Only the first non-empty part is turned into a result; the method returns null when
		// there is none.
		string script=ConfigDataHelper.GetInstance().GetValue("dropPoolTemplate",dropId,"显示脚本");
		string[] scriptArr=script.Split(',');
		for (int j=0;j<scriptArr.Length;j++) {
			if (!string.IsNullOrEmpty(scriptArr[j])) {
				return genDropInfo(scriptArr[j]);
			}
		}
		return null;
	}
	private static CDropInfo genDropInfo(string script) {
		if (string.IsNullOrEmpty(script)) {
			return null;
		}
		// For "4#10#3" this gives type 4, id "10", num 3, and a desc of the item's configured name
		// followed by "x3". Types 1 to 3 read only the amount, so "2#100" gives num 100 and an
		// empty id.
		string[] scriptArr=script.Split('#');
		int type=int.Parse(scriptArr[0]);
		string id="";	// 奖励类型：type 对应的id
		int num=0;  		//数量

		string desc="";

		switch (type) {
			case 1: // 大类1 钻石 直接加
				num=int.Parse(scriptArr[1]);
				desc="钻石x"+num;
				break;
			case 2: // 大类2 金钱 直接加
				num=int.Parse(scriptArr[1]);
				desc="金币x"+num;
				break;
			case 3: // 大类3 经验 直接加
				num=int.Parse(scriptArr[1]);
				desc="经验x"+num;
				break;
			case 4: // 大类4 普通道具 加物品
				id=scriptArr[1];
				num=int.Parse(scriptArr[2]);
				desc=ConfigDataHelper.GetInstance().GetValue("itemTemplate",id,"名称")+"x"+num;
				break;
			case 5: // 大类5 宠物
				id=scriptArr[1];
				num=int.Parse(scriptArr[2]);
				PetInfo pet=new PetInfo();
				pet.id=int.Parse(id);
				desc=pet.name+"x"+num;
				break;
			// An unknown type is logged and still returned, with empty id and desc and num 0.
			default:
				Debug.Log("找不到掉落池类型："+type);
			break;
		}
		CDropInfo info=new CDropInfo();
		info.id=id;
		info.type=type;
		info.desc=desc;
		info.num=num;
		return info;
	}
	public static List<CDropInfo> getByDropSetId(string dropSetId) {
		string script=ConfigDataHelper.GetInstance().GetValue("DropPoolSetTemplate",dropSetId,"显示脚本");
		// A set lists drop ids joined by '#', and each one is expanded with the default,
		// unfiltered type.
		string[] dropIdArr=script.Split('#');
		List<CDropInfo> arr=new List<CDropInfo>();
		if (dropIdArr!=null) {
			for (int i=0;i<dropIdArr.Length;i++) {
				if (string.IsNullOrEmpty(dropIdArr[i])) {
					continue;
				}
				arr.AddRange(DropOutData.getByDropId(dropIdArr[i]));
			}
		}

		return arr;
	}
}

public class CDropInfo {
	
	public CDropInfo() {}
	public string desc {get;set;}
	public int type {get;set;}
	public string id {get;set;}
	public int num {get;set;}
}
