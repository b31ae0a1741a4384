/*
 * Lays out tiles at Start: one sixside copy per sixSidePos entry and one nosee copy per
 * noseeposotion entry, each parented to this object. Grid coordinates map to world space by
 * shifting x by half of y and placing z at 0.866 per y step, so (1, 2) lands at (2, 0, 1.732) from
 * this position.
 */
using UnityEngine;



public class stage : MonoBehaviour
{
    public GameObject sixside;

    public Vector2[] sixSidePos;

    public GameObject player;

    public GameObject nosee;

    public Vector2[] noseeposotion;

    public GameObject [] ai;


    void Start()
    {
        for (int i = 0; i < sixSidePos.Length; i++)
        {
            var tile = Object.Instantiate(sixside);         
            tile.transform.position = this.transform.position + new Vector3(sixSidePos[i].x + 0.5f * sixSidePos[i].y, 0, 0.866f * sixSidePos[i].y);
            tile.transform.parent = this.transform;
        }
        for (int i = 0; i < noseeposotion.Length; i++)
        {
            var block = Object.Instantiate(nosee);
            block.transform.position = this.transform.position + new Vector3(noseeposotion[i].x + 0.5f * noseeposotion[i].y, 0, 0.866f * noseeposotion[i].y);
            block.transform.parent = this.transform;
        }
    }
    void Update()
    {
        
    }
}
