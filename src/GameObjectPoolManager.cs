using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Pools by name: a returned object is hidden and kept in its pool.
/// </summary>
public class GameObjectPoolManager : SingleClass<GameObjectPoolManager>
{
    private Dictionary<string, List<GameObject>> pools = new Dictionary<string, List<GameObject>>();

    public void RemoveGameObject(string poolName, GameObject go)
    {
        if (!pools.ContainsKey(poolName))
        {
            pools.Add(poolName, new List<GameObject>());
        }
        go.SetActive(false);
        pools[poolName].Add(go);
    }
}
