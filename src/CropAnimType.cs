/// <summary>
/// 作物和果树的生长阶段，按生长先后排列；枯树最后。
/// </summary>
public enum CropAnimType
{
    firstAnimType,//幼苗 0到11帧
    twoAnimType,//生长 12到23帧
    threeAnimType,//成熟 24到35帧
    deadTreeAnimType//枯树
}
