/*
 * Serializable record holding a single flag, given its value by the constructor.
 */
using System;

/// <summary>
/// 解锁面板里一张卡片是否已解锁，以格子名为Key存在UnclockPanel.unclokCardDic。
/// </summary>
[Serializable]
public class UnclockCardInfo
{
    public bool isUnclock;

    public UnclockCardInfo(bool _isUnclock)
    {
        isUnclock = _isUnclock;
    }
}
