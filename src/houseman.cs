using UnityEngine;

public class houseman : MonoBehaviour
{
    public bool a = true;
    private GameObject[] tiles;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if (a == true)
        {
            a = false;
        }
    }
    /// <summary>
    /// Builds a ring of green tiles around this object, then makes each tile clickable.
    /// </summary>
    private void OnMouseUp()
    {
        //生成格子
        for (int i = -3; i < 4; i++)
        {
            for(int k = -3;k < 4; k++)
            {
                // Keeping |i+k| <= 3 with i and k in -3..3 gives a hexagon of radius 3. Excluding
                // the centre leaves 36 cells.
                if (Mathf.Abs(i + k) <= 3){ 
                    if(!(i==0&&k==0))
                    {
                        GameObject GD = GameObject.CreatePrimitive(PrimitiveType.Sphere);
                        GD.GetComponent<Renderer>().material.color = Color.green;
                        GD.tag = "gezi";
                        // 0.866025 is about √3/2, the column spacing for unit-distance hex
                        // neighbours; each column shifts by half a unit in z.
                        GD.GetComponent<Transform>().position = gameObject.GetComponent<Transform>().position + new Vector3(0.866025f * i, 0, 1f * k + 0.5f * i);
                    }
                }
            }
        }
        AddTileMovers();
    }
    private void AddTileMovers()
    {
        // This collects every "gezi" object, including tiles from earlier clicks, which already
        // have their yuangemove.
        tiles = GameObject.FindGameObjectsWithTag("gezi");
        for(int k = 0;k < tiles.Length; k++)
        {
            if (tiles[k].GetComponent<yuangemove>() == null)
            {
                tiles[k].AddComponent<yuangemove>();
            }
        }
    }
}
