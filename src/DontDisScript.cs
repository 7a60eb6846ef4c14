using System;
using System.IO;
using UnityEngine;

/// <summary>
/// 启动场景里不销毁的物体（与ResManager在同一物体上），保存存档路径、平台与音量等全局信息
/// </summary>
public class DontDisScript : MonoBehaviour
{
    public static DontDisScript instance;

    /// <summary>
    /// 存档文件夹
    /// </summary>
    public static string path;
    /// <summary>
    /// 存档文件后缀
    /// </summary>
    public static string dicType = ".json";
    /// <summary>
    /// 1电脑鼠标 2安卓 其他苹果
    /// </summary>
    public static int platformNum;
    /// <summary>
    /// 屏幕高度与设计高度1334的比例
    /// </summary>
    public static float screenScale;
    /// <summary>
    /// 是否为刘海屏
    /// </summary>
    public static bool isLiuHaiDevice;
    /// <summary>
    /// 离开游戏的秒数（距上次存档，或在主人房里度过的时间）
    /// </summary>
    public static int differTime;

    //背景音乐与其他音效的音量 0或1
    public float bgmVolume = 1;
    public float otherVolume = 1;

    private void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
        path = Application.persistentDataPath;
        platformNum = 1;
        screenScale = Screen.height * 1f / 1334;
        // 刘海屏的高宽比大于2
        isLiuHaiDevice = Screen.height * 1f / Screen.width > 2f;
        differTime = LastSaveSeconds();
    }

    /// <summary>
    /// 距最后一次存档过去的秒数，没有存档时为0
    /// </summary>
    int LastSaveSeconds()
    {
        string[] files = Directory.GetFiles(path, "*" + dicType);
        if (files.Length == 0)
        {
            return 0;
        }
        DateTime last = DateTime.MinValue;
        foreach (string item in files)
        {
            DateTime time = File.GetLastWriteTime(item);
            if (time > last)
            {
                last = time;
            }
        }
        return Math.Max(0, (int)(DateTime.Now - last).TotalSeconds);
    }
}
