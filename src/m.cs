/*
 * Holds kg, which ArrowInfor sums over the filled IFASelf.道具 slots into mItem.
 */
using UnityEngine;

public class m : MonoBehaviour {
    public float kg;//拿这个物体锁需要的体力
	void Start () {
		
	}
	
	void Update () {
		
	}
}
