/*
 * Keeps one list of spawned objects for each Resources path. CreatObj reuses the first inactive
 * object in that list or instantiates and records a new one, while Destroy only deactivates.
 * ChSeReStatic empties every list.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 对象池：按Resources路径保存生成过的物体。隐藏的物体（PoolManager.Destroy或自己SetActive(false)）
/// 下次CreatObj同一路径时再拿出来用。位置和父物体由调用者设置。
/// </summary>
public static class PoolManager
{
    static Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

    public static GameObject CreatObj(string path)
    {
        List<GameObject> pool;
        if (!pools.TryGetValue(path, out pool))
        {
            pool = new List<GameObject>();
            pools.Add(path, pool);
        }
        foreach (GameObject item in pool)
        {
            // The null check skips entries whose objects Unity has already destroyed. Those
            // entries stay in the list but are never returned.
            if (item != null && !item.activeSelf)
            {
                item.SetActive(true);
                return item;
            }
        }
        // The prefab is loaded on every miss, so the path must name a GameObject under Resources.
        GameObject go = Object.Instantiate(Resources.Load<GameObject>(path));
        pool.Add(go);
        return go;
    }

    /// <summary>
    /// 回收：只隐藏，留在池里等待再次使用
    /// </summary>
    public static void Destroy(GameObject go)
    {
        go.SetActive(false);
    }

    /// <summary>
    /// 切换场景前调用：池里的物体随场景销毁，忘掉它们
    /// </summary>
    public static void ChSeReStatic()
    {
        pools.Clear();
    }
}
