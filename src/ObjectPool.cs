using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Keeps inactive copies in queues keyed by object name. Callers reach the pool through the static
/// me, which Awake sets.
/// </summary>
public class ObjectPool : MonoBehaviour
{
    public static ObjectPool me;
    /// <summary>
    /// pool的键为go的名字。值为队列，队列中存储具体的Go物体。
    /// </summary>
    private Dictionary<string, Queue<GameObject>> pool;
    // Objects handed to PutObject that wait out their delay before they join their queue, by name.
    private Dictionary<string, int> putting = new Dictionary<string, int>();
    private int maxCount = int.MaxValue;
    public int MaxCount
    {
        get { return maxCount; }
        // The clamp keeps MaxCount non-negative. At 0, every returned object is destroyed instead
        // of queued.
        set { maxCount = Mathf.Clamp(value, 0, int.MaxValue); }
    }

    private void Awake()
    {
        me = this;
        pool = new Dictionary<string, Queue<GameObject>>();
    }
    /// <summary>
    /// 从池子中获取物体
    /// </summary>
    public GameObject GetObject(GameObject go, Vector3 position, Quaternion rotation)
    {
        //如果字典中不存在该怪的队列，则创建新队列
        if (!pool.ContainsKey(go.name))
        {
            pool.Add(go.name, new Queue<GameObject>());
        }
        //判断具体的队列中是否有物体，如果没有则实例化
        if (pool[go.name].Count == 0)
        {
            GameObject copy = GameObject.Instantiate(go, position, rotation);
            // Instantiate appends "(Clone)" to the name, so the prefab's name is restored here.
            // PutObject finds the queue by this name.
            copy.name = go.name;
            return copy;
        }
        GameObject obj = pool[go.name].Dequeue();
        obj.SetActive(true);
        obj.transform.position = position;
        obj.transform.rotation = rotation;
        return obj;
    }
    /// <summary>
    /// 将物体放到对象池中
    /// </summary>
    public void PutObject(GameObject go, float t)
    {
        // Once this name's queue, with the objects still waiting to join it, holds MaxCount
        // objects, extra objects are destroyed after t seconds.
        int waiting;
        putting.TryGetValue(go.name, out waiting);
        if (pool[go.name].Count + waiting >= MaxCount)
        {
            GameObject.Destroy(go, t);
            return;
        }
        putting[go.name] = waiting + 1;
        StartCoroutine(ExecutePut(go, t));

    }
    IEnumerator ExecutePut(GameObject go, float t)
    {
        // The object stays active for t seconds before it is hidden and queued.
        yield return new WaitForSeconds(t);
        putting[go.name]--;
        go.SetActive(false);
        pool[go.name].Enqueue(go);
    }
    /// <summary>
    /// 预制相应数量的对象
    /// </summary>
    public void Preload(GameObject go, int number)
    {
        if (!pool.ContainsKey(go.name))
        {
            pool.Add(go.name, new Queue<GameObject>());
        }
        for (int i = 0; i < number; i++)
        {
            GameObject copy = GameObject.Instantiate(go);
            copy.name = go.name;
            copy.SetActive(false);
            pool[go.name].Enqueue(copy);
        }
    }

}
