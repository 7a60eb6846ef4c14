/*
 * Checks two pieces of plumbing: a crop record survives a JsonUtility round trip through the
 * Serialization wrapper the saves use, and the object pool hands a faded hint back out instead of
 * making a new one.
 */
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

public class SaveAndPoolTests
{
    [Fact]
    public void CropRecordsComeBackFromTheirSaveText()
    {
        Dictionary<int, CropItemInfo> saved = new Dictionary<int, CropItemInfo>
        {
            { 3, new CropItemInfo(3, CropType.nangua, new Vector3(1.5f, -2.25f, 0), 120, 2) },
        };
        string json = JsonUtility.ToJson(new Serialization<int, CropItemInfo>(saved));
        CropItemInfo back = JsonUtility.FromJson<Serialization<int, CropItemInfo>>(json).ToDictionary()[3];
        // The enum is written as its number, which the test pins at 10.
        Assert.Contains("\"cropType\":10", json);
        Assert.Equal(CropType.nangua, back.cropType);
        Assert.Equal(new Vector3(1.5f, -2.25f, 0), back.pos);
        Assert.Equal(120, back.time);
        Assert.Equal(2, back.harvest);
    }

    [Fact]
    public void AFadedHintIsHandedOutAgainByThePool()
    {
        Farm.Start();
        Farm.Run("wait 30");
        GameObject first = PoolManager.CreatObj("Prefabs/OtherUIItem/Hint1");
        // Three seconds let the first hint fade and be deactivated.
        Engine.Run(3f);
        Assert.False(first.activeSelf);
        GameObject second = PoolManager.CreatObj("Prefabs/OtherUIItem/Hint1");
        Assert.Same(first, second);
        Assert.True(second.activeSelf);
        // With the pooled hint in use again, a third request gets a different object.
        Assert.NotSame(first, PoolManager.CreatObj("Prefabs/OtherUIItem/Hint1"));
    }
}
