/*
 * Persists which land plots are unlocked as JSON under DontDisScript.path, and after loading hides
 * each unlocked plot and its boundary object by index. SaveUnclockLands writes the list;
 * ReadUnclockLands loads the file and then applies it through InitMap.
 */
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public class UnclockLandParent : MonoBehaviour
{
    //单例
    public static UnclockLandParent instance;

    //该脚本下所有解锁的土地
    public UnclockLand[] unclockLands;
    //土地下的边界
    public GameObject[] allBJs;

    //记录已解锁的土地
    public UnclockLandsInfo unclockLandsInfo;

    private void Awake()
    {
        instance = this;
    }

    //记录已解锁的土地
    public void SaveUnclockLands()
    {
        string jsonStr = JsonUtility.ToJson(unclockLandsInfo);

        File.WriteAllText(DontDisScript.path + "/UnclockLandsDic" + DontDisScript.dicType, jsonStr);
    }

    //读取已解锁土地
    public void ReadUnclockLands()
    {
        string jsonStr = File.ReadAllText(DontDisScript.path + "/UnclockLandsDic" + DontDisScript.dicType);
        unclockLandsInfo = JsonUtility.FromJson<UnclockLandsInfo>(jsonStr);
        // Falls back to an empty list when the JSON yields null, so InitMap can read Count.
        if (unclockLandsInfo == null)
        {
            unclockLandsInfo = new UnclockLandsInfo(new List<int>());
        }

        InitMap();
    }

    //初始化地图信息
    public void InitMap()
    {
        if (unclockLandsInfo.unclockLandsList.Count == 0)
        {
            return;
        }

        foreach (var tempInt in unclockLandsInfo.unclockLandsList)
        {
            // Every stored index must be valid for both unclockLands and allBJs.
            unclockLands[tempInt].gameObject.SetActive(false);
            allBJs[tempInt].gameObject.SetActive(false);
        }
    }
}

//已解锁土地的信息
[System.Serializable]
public class UnclockLandsInfo
{
    public List<int> unclockLandsList;

    public UnclockLandsInfo(List<int> _unclockLandsList)
    {
        unclockLandsList = _unclockLandsList;
    }
}
