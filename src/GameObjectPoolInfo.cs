/*
 * Returns a pooled object to the pool manager after lifetime seconds, each time the object is
 * enabled.
 */
using System.Collections;
using UnityEngine;

public class GameObjectPoolInfo : MonoBehaviour
{
    [HideInInspector]
    public float lifetime;
    [HideInInspector]
    public string poolName;
    private WaitForSeconds m_waitTime;
    void Awake()
    {
        if (lifetime > 0)
        {
            // The wait object is built once here, so lifetime must already be positive when Awake
            // runs.
            m_waitTime = new WaitForSeconds(lifetime);
        }
    }

    void OnEnable()
    {
        if (lifetime > 0)
        {
            StartCoroutine(CountDown(lifetime));
        }
    }

    IEnumerator CountDown(float lifetime)
    {
        yield return m_waitTime;
        // The pool is looked up by poolName.
        SingleClass<GameObjectPoolManager>.Instance.RemoveGameObject(poolName, gameObject);
    }
}
