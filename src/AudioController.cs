using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 播放音效：每个声音一个带AudioSource的物体，放在pos处（有parent时挂在parent下）。
/// 不循环的声音播完后（clip.length秒后）它的物体留给下一次Play使用；循环的由持有者控制，不再复用。
/// </summary>
public static class AudioController
{
    /// <summary>
    /// 每个声音物体可以再次使用的时间（Time.time）
    /// </summary>
    static Dictionary<AudioSource, float> freeTimes = new Dictionary<AudioSource, float>();

    /// <param name="x">Accepted for the callers' forms (0, once 1f); nothing shows what it means, so it is unused.</param>
    public static AudioSource Play(AudioClip clip, Vector3 pos, bool loop, float volume, float x = 0, Transform parent = null)
    {
        AudioSource source = null;
        foreach (var item in freeTimes)
        {
            if (item.Value <= Time.time && item.Key != null)
            {
                source = item.Key;
                break;
            }
        }
        if (source == null)
        {
            source = new GameObject("AudioSource").AddComponent<AudioSource>();
        }
        freeTimes[source] = loop ? float.MaxValue : Time.time + clip.length;

        source.transform.SetParent(parent);
        source.transform.position = pos;
        source.clip = clip;
        source.volume = volume;
        source.loop = loop;
        source.Play();
        return source;
    }

    /// <summary>
    /// 切换场景前调用：声音物体随场景销毁，忘掉它们
    /// </summary>
    public static void ChSeReStatic()
    {
        freeTimes.Clear();
    }
}
