/*
 * Runs stage progression, where each stage is a child named by its number and 关卡数 names the active
 * one. Start activates that child, places ifa on its start cell, records the stage on IFASelf and
 * destroys earlier stages. Update moves to the next stage when Space is pressed while nextstage is
 * set, up to stage 6.
 */
using UnityEngine;

public class recondStage : MonoBehaviour {
    public int 关卡数;
    public bool nextstage;
    public GameObject ifa;
	[System.Obsolete]
	void Start () {
		transform.FindChild(关卡数.ToString()).gameObject.SetActive(true);//关卡物体激活
		ifa.GetComponent<IFASelf>().关卡 = transform.FindChild(关卡数.ToString()).gameObject;
		
		// Each start world position is ifapos run through Ai1's grid-to-world formula. Grid
		// (0,3,2) gives (2.5, 2.4495, 2.598) for stage 2, and (-13,6,-1) gives (-10.5, 4.899,
		// 0.866) for stage 3. A stage number with no case leaves ifa where it is.
		switch(关卡数){
			case 1:
				ifa.transform.position = new Vector3(0,0,0);
				ifa.GetComponent<IFASelf>().ifapos = new Vector3(0,0,0);
				ifa.GetComponent<IFASelf>().moveend = new Vector3(0,0,0);
		        break;
			case 2:
				ifa.GetComponent<IFASelf>().ifapos = new Vector3(0,3,2);
				ifa.transform.position = new Vector3(5f-2.5f,1.5f*1.633f,2.598f);
				ifa.GetComponent<IFASelf>().moveend = new Vector3(5f-2.5f,1.5f*1.633f,2.598f);
		        break;
			case 3:
				ifa.GetComponent<IFASelf>().ifapos = new Vector3(-13,6,-1);
				ifa.transform.position = new Vector3(-2.1f-8.4f,3*1.633f,0.866f);
				ifa.GetComponent<IFASelf>().moveend = new Vector3(-2.1f-8.4f,3*1.633f,0.866f);
		        break;
			case 4:
				ifa.GetComponent<IFASelf>().ifapos = new Vector3(-14,9,-2);
				ifa.transform.position = new Vector3(-10.5f,4.5f*1.633f,0.866f);
				ifa.GetComponent<IFASelf>().moveend = new Vector3(-10.5f,4.5f*1.633f,0.866f);
		        break;
			case 5:
				ifa.GetComponent<IFASelf>().ifapos = new Vector3(-9,12,-3);
				ifa.transform.position = new Vector3(-4.5f,6*1.633f,0.866f);
				ifa.GetComponent<IFASelf>().moveend = new Vector3(-4.5f,6*1.633f,0.866f);
		        break;
			case 6:
				ifa.GetComponent<IFASelf>().ifapos = new Vector3(-10,15,-4);
				ifa.transform.position = new Vector3(-4.5f,7.5f*1.633f,0.866f);
				ifa.GetComponent<IFASelf>().moveend = new Vector3(-4.5f,7.5f*1.633f,0.866f);
		        break;
		}
		ifa.GetComponent<IFASelf>().end = ifa.transform.position;
		// Children 1 up to 关卡数 - 1 are destroyed, so starting at stage 3 removes stages 1 and 2,
		// and each of them must exist.
		for (int i = 1; i < 关卡数; i++)//删除上一关
		{
		   Destroy(transform.FindChild(i.ToString()).gameObject);
		}
	}
	
	[System.Obsolete]
	void Update () {
		if (Input.GetKeyDown(KeyCode.Space) && nextstage == true && 关卡数 < 6)//进入下一关
		{
			// The grid step (-1,3,-1) converts to the world offset (0, 2.4495, 0), the same rise
			// added to moveend, so the two stay in step.
			ifa.GetComponent<IFASelf>().moveend += new Vector3(0,1.633f*1.5f,0);//解决重新设定终点前进行一次无效的移动
			ifa.GetComponent<IFASelf>().ifapos += new Vector3(-1,3,-1);
			ifa.GetComponent<IFASelf>().isrun = true;
			Destroy(transform.FindChild(关卡数.ToString()).gameObject);
			// Stage 6 is the last one, so Space there does not get this far.
			if(关卡数<6){
				关卡数++;
			}
			transform.FindChild(关卡数.ToString()).gameObject.SetActive(true);
			// All six direction triggers are reset to true, so none stays false from overlaps in
			// the old stage.
			ifa.transform.FindChild("A").GetComponent<moveOk>().keyuse=true;
			ifa.transform.FindChild("E").GetComponent<moveOk>().keyuse=true;
			ifa.transform.FindChild("W").GetComponent<moveOk>().keyuse=true;
			ifa.transform.FindChild("D").GetComponent<moveOk>().keyuse=true;
			ifa.transform.FindChild("Z").GetComponent<moveOk>().keyuse=true;
			ifa.transform.FindChild("X").GetComponent<moveOk>().keyuse=true;
			// The stage is looked up here by the scene path 关卡/number, whereas Start uses this
			// object's child.
			ifa.GetComponent<IFASelf>().关卡 = GameObject.Find("关卡/"+关卡数.ToString());
			// end also takes the raised moveend.
			ifa.GetComponent<IFASelf>().end = ifa.GetComponent<IFASelf>().moveend;
			ifa.transform.FindChild("Arrow/箭头").GetComponent<ArrowInfor>().stayb=true;
		}
	}
}
