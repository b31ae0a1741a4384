/*
 * Moves the object through the target waypoints at speed units per second, wrapping to the first
 * after the last.
 */
using UnityEngine;

public class AiMove : MonoBehaviour {

    public float speed = 10.0f;
    public Vector3 end;
    public Vector3[] target;
    public int record;
    void Start() {
        // Heads for the current waypoint first, wherever the object starts.
        end = target[record];
    }

    void Update() {
        // MoveTowards lands exactly on end once within one step, so this test catches arrival.
        if (transform.position == target[record]) {
            if (record< target.Length - 1) {
                record += 1;
            }
            else {
                record = 0;
            }
            end = target[record];
        }
        else {
            transform.position = Vector3.MoveTowards(transform.position, end, speed * Time.deltaTime);
        }



    }
}
