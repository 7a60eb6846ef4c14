using UnityEngine;

/// <summary>
/// 主人房背包的一个格子，同Grid：名字为"MGrid"加数字，数字作为存储字典的Key。
/// </summary>
public class MGrid : MonoBehaviour
{
    public int mGridIdNum;//格子编号，背包字典的Key
    public bool haveItem;//用来存储里面是否存有物体

    private void Awake()
    {
        mGridIdNum = System.Convert.ToInt32(name.Replace("MGrid", ""));
        haveItem = false;//一开始没有东西
    }
}
