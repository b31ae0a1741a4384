using UnityEngine;
/// <summary>
/// 子弹自动回收脚本
/// </summary>
public class Recycle : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    void OnCollisionEnter(Collision collision) //当碰到那个有这个脚本的物体的时候
    {
        // Returns to the pool on its first hit with no delay. ObjectPool.me must already be set.
        ObjectPool.me.PutObject(this.gameObject, 0);
    }
}
