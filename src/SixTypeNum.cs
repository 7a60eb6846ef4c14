/// <summary>
/// A serializable set of five task counters: crops planted, crops harvested, livestock fed,
/// livestock products gained and clutter removed. The constructor sets all five.
/// </summary>
[System.Serializable]
public class SixTypeNum
{
    public int plantCropNum;//种植农作物的数量
    public int getCropNum;//收获农作物的数量
    public int feedLivestockNum;//喂养牲畜数量
    public int getLivestockNum;//获得制品数量
    public int disVariaNum;//铲除替代物数量
    public SixTypeNum(int _plantCropNum, int _getCropNum, int _feedLivestockNum, int _getLivestockNum, int _disVariaNum){
        plantCropNum = _plantCropNum;
        getCropNum = _getCropNum;
        feedLivestockNum = _feedLivestockNum;
        getLivestockNum = _getLivestockNum;
        disVariaNum = _disVariaNum;
    }
}
