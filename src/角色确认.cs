/*
 * Turns a cell position sx, sy, sz into step counts for twelve directions and activates that many
 * numbered buttons under 移动, six of them under 移动/飞. The work happens in an Update where 角色 is not
 * empty and k is true, and clearing k at the end makes it run once each time k is set. The method
 * only activates objects and sets none inactive.
 */
using UnityEngine;

public class 角色确认 : MonoBehaviour
{
    public string 角色;
    public int sx;
    public int sy;
    public int sz;
    public int 移动次数;

    public int ya;
    public int yw;
    public int ye;
    public int yx;
    public int yd;
    public int yz;
    public bool k = false;

    public int yt;
    public int yy;
    public int yg;
    public int yu;
    public int yh;
    public int yj;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        if (角色 != "" && k == true)
        {
            // Each count is one more than the steps allowed: at the origin, ya = min(6, 6) + 1 =
            // 7, which enables 左1 to 左6.
            ya = Mathf.Min((sx + 6), (sx + sz + 6)) + 1;
            yw = Mathf.Min((sx + 6), (6 - sz - sy)) + 1;
            // These two subtract sy after taking the minimum: at the origin with sy = 1, ye = 6 +
            // 1 − 1 = 6.
            ye = Mathf.Min((6 - sz), (6 - sx - sz)) + 1 - sy;
            yd = Mathf.Min((6 - sx), (6 - sx - sz)) + 1 - sy;
            yx = Mathf.Min((sz + 6), (6 - sx - sy)) + 1;
            yz = Mathf.Min((sz + 6), (sx + sz + 6)) + 1;


            // Downward runs are bounded only by sy, so sy = 0 gives 1 and activates nothing.
            yj = sy + 1;
            yh = sy + 1;
            yu = sy + 1;
            // The term 3 − sy caps the upward runs: at the origin, yy = min(6, 3, 6, 6) + 1 = 4,
            // which enables three buttons.
            yy = Mathf.Min(new int[] { (6 - sz - sx - sy), (3 - sy), (6 - sz), (6 - sx) }) + 1;
            yt = Mathf.Min(new int[] { (6 + sx - sy), (3 - sy), (6 - sz), (6 + sz + sx) }) + 1;
            yg = Mathf.Min(new int[] { (6 + sz + sx), (3 - sy), (6 - sx), (6 + sz) }) + 1;

            for (int i = 1; i < ya; i++)
            {
                // Each index from 1 to the count minus one must match an existing object path.
                GameObject.Find("移动/移动左/左" + i.ToString()).SetActive(true);
            }

            for (int i = 1; i < yw; i++)
            {
                GameObject.Find("移动/移动左前/左前" + i.ToString()).SetActive(true);
            }
            for (int i = 1; i < ye; i++)
            {
                GameObject.Find("移动/移动右前/右前" + i.ToString()).SetActive(true);
            }
            for (int i = 1; i < yd; i++)
            {
                GameObject.Find("移动/移动右/右" + i.ToString()).SetActive(true);
            }

            for (int i = 1; i < yx; i++)
            {
                GameObject.Find("移动/移动右后/右后" + i.ToString()).SetActive(true);
            }
            for (int i = 1; i < yz; i++)
            {
                GameObject.Find("移动/移动左后/左后" + i.ToString()).SetActive(true);
            }
            for (int i = 1; i < yg; i++)
            {
                GameObject.Find("移动/飞/移动后上/后上" + i.ToString()).SetActive(true);
            }
            for (int i = 1; i < yh; i++)
            {
                GameObject.Find("移动/飞/移动左后下/左后下" + i.ToString()).SetActive(true);
            }
            for (int i = 1; i < yu; i++)
            {
                GameObject.Find("移动/飞/移动前下/前下" + i.ToString()).SetActive(true);
            }
            for (int i = 1; i < yj; i++)
            {
                GameObject.Find("移动/飞/移动右后下/右后下" + i.ToString()).SetActive(true);
            }
            for (int i = 1; i < yy; i++)
            {
                GameObject.Find("移动/飞/移动右前上/右前上" + i.ToString()).SetActive(true);
            }
            for (int i = 1; i < yt; i++)
            {
                GameObject.Find("移动/飞/移动左前上/左前上" + i.ToString()).SetActive(true);
            }
            k=false;


        }
    }
}
