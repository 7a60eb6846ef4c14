/// <summary>
/// 作物种类。数值就是ResManager.cropSprites的下标（0耕地，1到11各作物，见ResManager.IELS与CropItem.DataOfDifferType），
/// 存档CropItemInfo.cropType也以这个数字保存。
/// </summary>
public enum CropType
{
    gengdi,//耕地
    xiaomai,//小麦
    baoxincai,//抱心菜
    youcaihua,//油菜花
    fanqie,//番茄
    mianhua,//棉花
    qingjiao,//青椒
    putao,//葡萄
    xunyicao,//薰衣草
    lanmei,//蓝莓
    nangua,//南瓜
    xiangrikui,//向日葵
    other
}
