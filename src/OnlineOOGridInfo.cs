/*
 * A serializable record for one order grid entry: order type, required count, coin, item-or-card
 * and leaf rewards, id, difficulty, selection flag, description text, head image index and refresh
 * time. The constructor copies each argument into its matching field; _isOnGfet goes to isOnGet.
 */
using System; using System.Collections; using System.Collections.Generic; using UnityEngine;
[Serializable]
public class OnlineOOGridInfo
{
    public OrderFormType orderFormType;
    public int needNum;//所需数量
    public int rewardCoinNum;//奖励金币数量
    public int id;
    public int goodOrCardNum;//奖励的物品或卡牌数量
    public int rewardLeafNum;//奖励叶子数量
    public int diffLevel;
    public bool isOnGet;
    public string desStr;
    public int headNum;
    public int freshTime;
    public OnlineOOGridInfo(OrderFormType _orderFormType, int _needNum, int _rewardCoinNum, int _id, 
    int _goodOrCardNum, int _rewardLeafNum, int _diffLevel, bool _isOnGfet, string _desStr, int _headNum,
    int _freshTime){
        orderFormType=_orderFormType;
        needNum=_needNum;
        rewardCoinNum=_rewardCoinNum;
        id=_id;
        goodOrCardNum=_goodOrCardNum;
        rewardLeafNum=_rewardLeafNum;
        diffLevel=_diffLevel;
        isOnGet=_isOnGfet;
        desStr=_desStr;
        headNum= _headNum;
        freshTime=_freshTime;
    }
}
