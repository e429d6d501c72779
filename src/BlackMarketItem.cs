/*
 * Wraps one server GoodsMsg as a black market entry. The message supplies the id, sale flag, price
 * and discount. The item id, count and sell type come from the blackMarketGoodsTemplate row keyed
 * by goodsId, and equipment details are read through the Item built in the constructor. The
 * config-backed properties look up the table again on every access.
 */
using System;
using com.talneria.game.logic.messages.BlackMarketMessage;

public class BlackMarketItem
{
    public int goodsId;
    public bool isSell;
    public float sellMoney;
    public int discount;
    public Item item;

    public BlackMarketItem(GoodsMsg goodsMsg)
    {
        goodsId = goodsMsg.goodsId;
        isSell = goodsMsg.bor;
        sellMoney = goodsMsg.sellMoney;
        discount = goodsMsg.depreciation;
        // ItemId reads goodsId, so goodsId has to be assigned before this line.
        item = new Item(ItemId);
    }

    // 道具ID  道具个数  需求等级  需求职业  出售类型  幸运品质
    private int ItemId
    {
        // This property, Count and SellType all use int.Parse, which throws a FormatException if
        // the config cell is not a number.
        get { return int.Parse(ConfigDataHelper.GetInstance().GetValue("blackMarketGoodsTemplate", goodsId.ToString(), "道具ID")); } 
    }

    public int Count
    {
        get { return int.Parse(ConfigDataHelper.GetInstance().GetValue("blackMarketGoodsTemplate", goodsId.ToString(), "道具个数")); }
    }

    public bool IsChips
    {
        get { return item.IsChips(); }
    }

    public int SellType
    {
        get { return int.Parse(ConfigDataHelper.GetInstance().GetValue("blackMarketGoodsTemplate", goodsId.ToString(), "出售类型")); }
    }

    public String MoneyIcon
    {
        get
        {
            // Sell type 1 maps to the "xianyu" sprite; every other value maps to "qianbi".
            if (SellType == 1)
            {
                return "xianyu";
            }
            else
            {
                return "qianbi";
            }
        }
    }

    public bool IsEuqip
    {
        get
        {
            if (item.PageType == 1)
            {
                return true;
            };
            return false;
        }
    }
        
    public string EquipType
    {
        get 
        {
            if (item.Occupation == "0")
            {
                return "全职业";
            }
            // Tokens are checked in order and the first one in 1–3 or 4–6 decides, so "4#2" yields
            // "枪职业". If no token falls in those ranges, the result is "剑职业".
            string[] profess = item.Occupation.Split(new char[1] { '#' });
            for (int i = 0; i < profess.Length; i++)
            {
                if( profess[i] == "1" || profess[i] == "2" || profess[i] == "3")
                {
                    return "弓职业";
                }
                else if( profess[i] == "4" || profess[i] == "5" || profess[i] == "6")
                {
                    return "枪职业";
                }
            }
            return "剑职业";
        }
    }
    //幸运品质
    public string RandomCount
    {
        get 
        { 
            return ConfigDataHelper.GetInstance().GetValue("equipQualityAbNumTemplate", item.Quality.ToString(), "属性数量"); 
        }
    }

    //主属性
    public string mainAb
    {
        get 
        { 
            return item.GetMainAbForShow(); 
        }
    }
}
