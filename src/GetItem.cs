/*
 * Shows an item's pick-up state by setting its material every frame: col[1] while get is true and
 * col[0] otherwise, so col needs at least two entries.
 */
using UnityEngine;

public class GetItem : MonoBehaviour {
    public bool get;//表示拿起状态
    public Material[] col;//材质
    public float m;//重量
    public string say;
    public GUIStyle fontStyle = new GUIStyle();

    private void Start()
    {
    }
    void Update () {
        if (get == true)
        {
            GetComponent<MeshRenderer>().material = col[1];//高亮
        }
        else
        {
            GetComponent<MeshRenderer>().material = col[0];//低亮
        }
    }
}
