using UnityEngine;


public class IFA_Light : MonoBehaviour
{
	// Start is called before the first frame update
	void Start()
	{

	}

	// Update is called once per frame
	void Update()
	{

	}

	/// <summary>
	/// Holds a refraction value; this class itself never reads it.
	/// </summary>
	public float refractivity = 1;



}
