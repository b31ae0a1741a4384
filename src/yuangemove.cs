/*
 * Marks a tile that, when clicked, draws the object named "Sphere" toward itself and then destroys
 * every "gezi"-tagged object, including this one.
 */
using UnityEngine;

public class yuangemove : MonoBehaviour
{
    private GameObject[] tiles;
    public bool b;
    public bool c;
    // Start is called before the first frame update
    void Start()
    {
        b=true;
        c = false;
        if (b)
        {
            transform.name = "yuange";
            b = false;
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (c == true)
        {
            // Lerp with t = 18·deltaTime closes that share of the gap each frame: at 60 fps t is
            // 0.3, and at or below 18 fps t reaches 1 and it snaps.
            GameObject.Find("Sphere").GetComponent<Transform>().position = Vector3.Lerp(GameObject.Find("Sphere").GetComponent<Transform>().position, this.transform.position, 18 * Time.deltaTime);
            // Vector3 equality is approximate, so the approach ends within a tiny distance.
            if (GameObject.Find("Sphere").GetComponent<Transform>().position == this.transform.position)
            {
                c = false;
                tiles = GameObject.FindGameObjectsWithTag("gezi");
                for (int i = 0; i < tiles.Length; i++)
                {
                    Destroy(tiles[i]);
                }
            }
        }
    }
    private void OnMouseUp()
    {
        c = true;
    }
}
