/*
 * Holds a list of commodity ids and per-commodity purchase counts from the shop messages.
 */
using System.Collections.Generic;
using com.talneria.game.logic.messages.ShopMessage;
using UnityEngine;

public class StoreData
{

	public List<int> data = new List<int>();

    public List<PurchaseNum> purchList = new List<PurchaseNum>();

    public void InitData(SmShopInfo info){
        data = info.commodityIdList;
        // The lists from the message are kept as they are, not copied.
        purchList = info.purchaseNum;
    }

	public void UpdateData(List<int> ids)
	{
		data = ids;
	}

    public void UpdateRechargePush(List<PurchaseNum> num){
        purchList = num;
        // Listeners of "UpdatePurchaseNum" are told after the list has been replaced.
        MessageCenter.GetInstance().PostEvent("UpdatePurchaseNum", null);
    }

    public PurchaseNum GetPurchaseById(int id){
        for(int i = 0; i< purchList.Count;i++){
            if(purchList[i].commodityId == id){
                return purchList[i];
            }
        }
        // Returns the first entry with a matching id, or null when none matches.
        return null;
        }


    /// <summary>
    /// Only the count of existing entries changes; an id not in the list adds nothing.
    /// </summary>
    public void UpdatePurchList(PurchaseNum num){
        for(int i = 0; i < purchList.Count; i++){
            if(purchList[i].commodityId == num.commodityId){
                purchList[i].commodityNum = num.commodityNum;
            }
        }
    }
}
