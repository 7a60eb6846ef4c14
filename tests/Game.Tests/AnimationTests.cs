/*
 * Steps a store person for 60 frames, noting each sprite change, to check that its animation
 * starts at frame 0, reaches frame 10 and then returns to frame 0.
 */
using System.Collections.Generic;
using StandIn;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class AnimationTests
{
    [Fact]
    public void StorePersonLoopsThroughItsElevenFrames()
    {
        Farm.Start();
        Farm.Run("wait 30");
        StorePersonS person = new GameObject("StorePerson").AddComponent<StorePersonS>();
        List<string> shown = new List<string>();
        for (int i = 0; i < 60; i++)
        {
            Engine.Step();
            string name = person.SR.sprite ? person.SR.sprite.name : "";
            // Only changes are recorded, so a sprite held over several frames counts once.
            if (shown.Count == 0 || shown[shown.Count - 1] != name) shown.Add(name);
        }
        int last = shown.IndexOf("StorePerson_10");
        Assert.Equal("StorePerson_0", shown[0]);
        Assert.True(last > 0);
        Assert.Equal("StorePerson_0", shown[last + 1]);
    }
}
