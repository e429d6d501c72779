/*
 * Static lookups into the sign-in config tables, keyed by month and day values turned into
 * strings. They yield day counts, reward-box thresholds, make-up costs and reward lists.
 */
using UnityEngine;
using System.Collections.Generic;
public class MonthSignInfo {
	public MonthSignInfo() {}

	public static CDropInfo GetDropInfoByMonth(int month,int day) {
		RowData row=ConfigDataHelper.GetInstance().getRowDataBykeyValueList("signMonthTemplate",new string[]{"月份",month+"","签到天数",day+""});
		string value=ConfigDataHelper.GetInstance().GetValue(row,"签到奖励");
		return DropOutData.getOneDropInfo(value);
	}
	public static List<CDropInfo> GetDropInfoByCumulative(int month,int day) {
		List<CDropInfo> arr=new List<CDropInfo>();
		RowData row=ConfigDataHelper.GetInstance().getRowDataBykeyValueList("signCumulativeTemplate",new string[]{"月份",month+"","累计签到天数",day+""});
		string value=ConfigDataHelper.GetInstance().GetValue(row,"签到奖励");
		// Requests only fixed-type drops, so random entries of the pool are left out.
		arr=DropOutData.getByDropId(value,DropOutData.type_fix);
		return arr;
	}
	/// <summary>
	/// Returns the thresholds as strings in row order; callers parse them and pair them with boxes
	/// by index.
	/// </summary>
	public static List<string> GetDayInfo(int month) {
		List<string> arr=new List<string>();
		List<RowData> row=ConfigDataHelper.GetInstance().getRowDataByKeyValue("signCumulativeTemplate","月份",month+"");
		for (int i = 0; i < row.Count; i++) {
			string value=ConfigDataHelper.GetInstance().GetValue(row[i],"累计签到天数");
			arr.Add(value);
		}
		return arr;
	}
	/// <summary>
	/// Returns 0 when no row matches the given count.
	/// </summary>
	public static int GetCumulativePrice(int num) {
		int price=0;
		RowData row=ConfigDataHelper.GetInstance().getRowDataBykeyValueList("signRetroactiveTemplate",new string[]{"补签次数",num+""});
		if (row!=null) {
			price=int.Parse(ConfigDataHelper.GetInstance().GetValue(row,"补签费用"));
		}
		return price;
	}
	/// <summary>
	/// Number of rows for the month, which MonthPanel uses as the number of day cells.
	/// </summary>
	public static int GetDayNum(int month) {
		List<RowData> row=ConfigDataHelper.GetInstance().getRowDataByKeyValue("signMonthTemplate","月份",month+"");
		return row.Count;
	}
}
