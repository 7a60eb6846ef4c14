/*
 * A serializable record for one order. It asks for two goods, each given as an id and count pair,
 * and pays coins, leaves and an item-or-card count. It also keeps an id, difficulty, selection
 * flag, head image index and refresh time. The constructor assigns each parameter to its
 * same-named field.
 */
using System; using System.Collections; using System.Collections.Generic; using UnityEngine;
[Serializable]
public class OrderInfo
{
    public int needGoodId0;//所需物品id
    public int needGoodNum0; //所需数量
    public int needGoodId1;//所需物品id
    public int needGoodNum1; //所需数量
    public int rewardCoinNum;//奖励金币数量
    public int id; 
    public int rewardGoodOrCardNum;//奖励的物品或卡牌数量
    public int rewardLeafNum;//奖励叶子数量
    public int diffLevel;    //难度等级
    public bool isOnGet;   //是否选中
    public int headNum;  //头像图片
    public int freshTime;  //刷新时间
    public OrderInfo(int _needGoodId0, int _needGoodNum0, int _needGoodId1, int _needGoodNum1, int _rewardCoinNum, int _id,
    int _rewardGoodOrCardNum, int _rewardLeafNum, int _diffLevel, bool _isOnGet, int _headNum, int _freshTime){
        needGoodId0=_needGoodId0;
        needGoodNum0 = _needGoodNum0;
        needGoodId1=_needGoodId1;
        needGoodNum1 = _needGoodNum1;
        rewardCoinNum = _rewardCoinNum;
        id=_id;
        rewardGoodOrCardNum=_rewardGoodOrCardNum;
        rewardLeafNum=_rewardLeafNum;
        diffLevel=_diffLevel;
        isOnGet=_isOnGet;
        headNum= _headNum;
        freshTime=_freshTime;
    }
}
