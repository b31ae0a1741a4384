/*
 * Handles a projectile's collision: it removes itself on any hit other than with its own parent.
 * An arrow also destroys what it hit. A rope or bullet attaches to the target and spawns the 束缚 or
 * 麻痹 effect object there.
 */
using UnityEngine;

public class aiattack : MonoBehaviour {
    public bool arrow;
    public bool rope;
    public bool bullet;
    public GameObject 麻痹;
    public GameObject 沾水;
    public GameObject 冰冻;
    public GameObject 束缚;
    public GameObject 燃烧;
    public GameObject 被入侵;
    public GameObject 着迷;
    public GameObject 混乱;
    void OnCollisionEnter(Collision collision)
    {
        // Hits on this projectile's parent are ignored; that parent is the shooter when the
        // spawner parents it to itself, as Ai1 does.
        if (collision.gameObject != transform.parent.gameObject)
        {
            if (arrow) {
                Destroy(collision.gameObject);
            }
            // Destroy is deferred to the end of the frame, so the reparenting and spawning below
            // still run.
            Destroy(transform.gameObject);
            if (rope) {
                transform.parent = collision.transform;
                // A rope sets the target's 自由 to 0 when the hit object carries IFASelf.
                if (transform.parent.gameObject.GetComponent<IFASelf>() != null)
                {
                    transform.parent.gameObject.GetComponent<IFASelf>().自由 = 0;
                }
                Instantiate(束缚,collision.gameObject.transform.position, collision.gameObject.transform.rotation);
            }
            if (bullet) {
                transform.parent = collision.transform;
                Instantiate(麻痹, collision.gameObject.transform.position, collision.gameObject.transform.rotation);
            }
        }
    }
}
