/*
 * Holds a unit's numeric stats; its only behaviour is to deactivate the GameObject once SM drops
 * to zero or below, checked every frame.
 */
using UnityEngine;

public class SixPower_IFA_NRTT : MonoBehaviour
{
    public float Energy = 256;
	public float H;
	public float A;
	public float B;
	public float C;
	public float D;
	public float S;
	public float SM;
	public float TL;
	public float YZ;
	public float DY;
	public float SY;
	public float ZY;
	public float Temperature;
	void Start()
    {
		
    }
    void Update()
    {
		if (SM <= 0)
			gameObject.SetActive(false);
	}
}
