/*
 * Lets Unity's JsonUtility write a dictionary: before serialization the keys and values are copied
 * into two parallel lists, and after reading the dictionary is rebuilt from them pair by pair.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// JsonUtility不能直接存字典，存档时把字典拆成键和值两个列表，读档时再拼回字典。
/// 用法：JsonUtility.ToJson(new Serialization&lt;K,V&gt;(dic))，
/// JsonUtility.FromJson&lt;Serialization&lt;K,V&gt;&gt;(json).ToDictionary()。
/// </summary>
[System.Serializable]
public class Serialization<TKey, TValue> : ISerializationCallbackReceiver
{
    [SerializeField]
    List<TKey> keys;
    [SerializeField]
    List<TValue> values;

    Dictionary<TKey, TValue> target;

    public Serialization(Dictionary<TKey, TValue> target)
    {
        this.target = target;
    }

    public Dictionary<TKey, TValue> ToDictionary()
    {
        return target;
    }

    public void OnBeforeSerialize()
    {
        keys = new List<TKey>(target.Keys);
        values = new List<TValue>(target.Values);
    }

    public void OnAfterDeserialize()
    {
        // Pairs are matched by index. A repeated key makes Add throw.
        target = new Dictionary<TKey, TValue>();
        for (int i = 0; i < keys.Count; i++)
        {
            target.Add(keys[i], values[i]);
        }
    }
}
