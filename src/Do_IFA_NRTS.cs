/*
 * Each frame, turns held keys into a direction, rotates its horizontal part by GO's yaw, scales it
 * by SpeedMax, and eases the Rigidbody velocity toward that target. Speed persists across frames,
 * so changes in input build up gradually rather than instantly.
 */
using UnityEngine;

public class Do_IFA_NRTS : MonoBehaviour
{
	public Vector3 TargetSpeed;
	private float pi = Mathf.PI;
	public float SpeedMax = 24f;
	public float addSpeed = 3f;
	public Vector3 Speed;
	public Vector3 Record;
	public float v;
	public float vs;
	public float vx;
	public float vsx;
	public float angley;
	public GameObject GO;
	public GameObject MC;
	// Update is called once per frame
	void Update()
	{

		Record = new Vector3(0, 0, 0);
		if (Input.GetKey(KeyCode.A)) Record += new Vector3(-1, 0, 0);
		if (Input.GetKey(KeyCode.W)) Record += new Vector3(-0.5f, 0, 0.866f);
		if (Input.GetKey(KeyCode.E)) Record += new Vector3(0.5f, 0, 0.866f);
		if (Input.GetKey(KeyCode.D)) Record += new Vector3(1, 0, 0);
		if (Input.GetKey(KeyCode.X)) Record += new Vector3(0.5f, 0, -0.866f);
		if (Input.GetKey(KeyCode.Z)) Record += new Vector3(-0.5f, 0, -0.866f);
		if (Input.GetKey(KeyCode.J)) Record += new Vector3(-0.5f, -0.816f, -0.289f);
		if (Input.GetKey(KeyCode.I)) Record += new Vector3(0, -0.816f, 0.578f);
		if (Input.GetKey(KeyCode.K)) Record += new Vector3(0.5f, -0.816f, -0.289f);
		if (Input.GetKey(KeyCode.Q)) Record += new Vector3(0, -1, 0);
		if (Input.GetKey(KeyCode.Space)) Record += new Vector3(0, 1, 0);
		if (Input.GetKey(KeyCode.O)) Record += new Vector3(-0.5f, 0.816f, +0.289f);
		if (Input.GetKey(KeyCode.L)) Record += new Vector3(0, 0.816f, -0.578f);
		if (Input.GetKey(KeyCode.P)) Record += new Vector3(0.5f, 0.816f, +0.289f);
		// Opposite keys cancel; with no key held Record stays zero, so the target is zero and the
		// body slows to rest.
		Record.Normalize();
		angley = GO.GetComponent<Transform>().eulerAngles.y;
		// Yaw in degrees becomes radians; at yaw 90, v is 1 and vs is 0, so pressing D gives a
		// target of (0, 0, -24).
		v = Mathf.Sin(angley / 180 * pi);
		vs = Mathf.Cos(angley / 180 * pi);
		vsx = Mathf.Cos(((angley + 180) / 180) * pi);
		vx = Mathf.Sin(((angley + 180) / 180) * pi);
		if (GO.transform.position.y > GO.transform.position.y)
		{
			TargetSpeed = new Vector3(-vsx * Record.x - vx * Record.z, Record.y, -vx * Record.x + vsx * Record.z) * SpeedMax;
		}
		else
		{
			TargetSpeed = new Vector3(vs * Record.x + v * Record.z, Record.y, -v * Record.x + vs * Record.z) * SpeedMax;
		}
		// Speed changes by at most addSpeed per second, so reaching 24 from rest takes 8 seconds.
		Speed = Vector3.MoveTowards(Speed, TargetSpeed, addSpeed * Time.deltaTime);
		GetComponent<Rigidbody>().velocity = Speed;
	}
}
