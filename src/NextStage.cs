/*
 * Sets recondStage.nextstage on 关卡 while something is inside this trigger and clears it on exit,
 * which lets Space advance the stage.
 */
using UnityEngine;

public class NextStage : MonoBehaviour {
	public GameObject 关卡;
    private void OnTriggerEnter(Collider other)//碰撞箱
    {
        关卡.GetComponent<recondStage>().nextstage = true;
    }
    private void OnTriggerExit(Collider other)
    {
        关卡.GetComponent<recondStage>().nextstage = false;
    }
}
