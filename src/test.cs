/*
 * Prints the rotation Quaternion.Euler builds from zero angles, the identity, once at start.
 */
using UnityEngine;

public class test : MonoBehaviour {
    public Vector3 a;
	void Start () {
        a = new Vector3(0,0,0);
        print(Quaternion.Euler(a));
	}

    void Update () {
    }
}
