using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class PEDestoryTimed : MonoBehaviour
{
    void Start () {
        
    }

	// Update is called once per frame
	void Update () {
		
	}
    
    
}
