using UnityEngine;

public class IFA_HitLine : MonoBehaviour
{
    public GameObject Line;
    public GameObject FXef;

    public LayerMask mask;

    private int copies = 0;
    private GameObject go;
    public bool back;

    public int record;

    public GameObject goFather;

    public bool saveSee;

    public float d;
    public float dis;
    public float save;

    public float m;

    // This beam's place in its chain (0 for the first). At 100 a mirror or glass ends the beam,
    // so two mirrors facing each other do not copy it without end.
    public int depth;

    // Update is called once per frame
    void Update()
    {
        RaycastHit hit;
        // The flag is global: each beam sets it for its own ray, so an inside beam meets the
        // glass's exit face whichever beam ran before it.
        Physics.queriesHitBackfaces = back;
        if (Physics.Raycast(transform.position, transform.forward, out hit, 300.0f, mask))
        {
            FXef.transform.position = hit.point; 
            FXef.SetActive(true);
            record = hit.collider.gameObject.layer;

            // Layer 20 objects are removed as soon as the beam touches them.
            if (hit.collider.gameObject.layer == 20)
            {
                Destroy(hit.collider.gameObject);
            }

            if (hit.collider.gameObject.layer == 6 && depth < 100)
            {
                // copies lets each beam spawn one child copy; later frames only move it while the ray
                // stays on mirrors and glass. The copy carries this script, so the chain continues
                // from it.
                if (copies == 0)
                {
                    copies++;
                    go = Instantiate(this.gameObject); 
                    go.GetComponent<IFA_HitLine>().goFather = this.gameObject;
                    go.GetComponent<IFA_HitLine>().depth = depth + 1;
                    go.transform.parent = go.GetComponent<IFA_HitLine>().goFather.transform;
                }
                // A child first made at glass may be reused here: the reflected beam stays on
                // this beam's side.
                go.GetComponent<IFA_HitLine>().back = back;

                

                go.transform.position = hit.point;
                // Mirrors the incoming ray: with d the source's distance above the surface, hit +
                // (hit - source) + 2d·normal lies on the reflected ray.
                go.transform.LookAt(2.0f * hit.point + 2.0f * new Plane(hit.normal, hit.point).GetDistanceToPoint(this.transform.position) * hit.normal - transform.position);

                // This flag is global, so other raycasts see whichever value was written last.
                Physics.queriesHitBackfaces = false;
            }
            else if (hit.collider.gameObject.layer == 7 && depth < 100)
            {
                if (copies == 0)
                {
                    copies++;
                    go = Instantiate(this.gameObject);
                    go.GetComponent<IFA_HitLine>().goFather = this.gameObject;
                    go.GetComponent<IFA_HitLine>().depth = depth + 1;
                    go.transform.parent = go.GetComponent<IFA_HitLine>().goFather.transform;
                }
                if (back == true)
                {
                    // The child flips side, also when it was first made at a mirror: entering
                    // glass makes an inside beam, leaving makes an outside one.
                    go.GetComponent<IFA_HitLine>().back = false;
                }
                else
                {
                    go.GetComponent<IFA_HitLine>().back = true;
                }
                if (back == false)
                {
                    dis = Vector3.Distance(transform.position, hit.point);
                    d = new Plane(hit.normal, hit.point).GetDistanceToPoint(this.transform.position);
                    m = Mathf.Sqrt(dis * dis - d * d);
                    // m/dis is sin of incidence; save = tan(refraction)/tan(incidence).
                    // Refractivity 1.5 at 30 degrees: 0.354/0.577 ≈ 0.61. Head-on (m is 0) the
                    // beam goes straight on.
                    save = m > 0 ? Mathf.Tan(Mathf.Asin(m / dis / hit.collider.gameObject.GetComponent<IFA_Light>().refractivity)) / m * d : 0;
                    Vector3 lookVector = hit.point - d * hit.normal + (save) * (hit.point - this.transform.position + d * hit.normal);
                    // Starts just inside the surface so the child ray does not hit this face
                    // again.
                    go.transform.position = hit.point - 0.001f * hit.normal;
                    go.transform.LookAt(lookVector);

                    // The inside beam turns this on again for its own ray.
                    Physics.queriesHitBackfaces = true;
                }
                else
                {
                    dis = Vector3.Distance(transform.position, hit.point);
                    d = new Plane(hit.normal, hit.point).GetDistanceToPoint(this.transform.position);
                    m = Mathf.Sqrt(dis * dis - d * d);
                    // Leaving glass, the ratio is multiplied instead, bending away from the
                    // normal.
                    save = m > 0 ? Mathf.Tan(Mathf.Asin(m / dis * hit.collider.gameObject.GetComponent<IFA_Light>().refractivity)) / m * d : 0;
                    Vector3 lookVector = hit.point - d * hit.normal - (save) * (hit.point - this.transform.position + d * hit.normal);
                    go.transform.position = hit.point - 0.001f * hit.normal;
                    if (m / dis * hit.collider.gameObject.GetComponent<IFA_Light>().refractivity > 1)
                    {
                        // Past the critical angle the beam reflects inside, as at a mirror, and
                        // stays an inside beam.
                        go.transform.LookAt(2.0f * hit.point + 2.0f * d * hit.normal - transform.position);
                        go.GetComponent<IFA_HitLine>().back = true;
                    }
                    else
                    {
                        go.transform.LookAt(lookVector);
                    }
                    
                    Physics.queriesHitBackfaces = false;
                }
            }
            else if (copies != 0)
            {
                // Off mirrors and glass the child beam goes; a later hit makes a new one.
                Destroy(go);
                copies = 0;
            }


            // Stretches the beam along local y to reach the hit.
            Line.transform.localScale = new Vector3(0.3f, hit.distance, 0.3f);
        }
        else
        {
            Line.transform.localScale = new Vector3(0.3f, 300.0f, 0.3f);

            FXef.SetActive(false);

            Physics.queriesHitBackfaces = false;
            if (copies != 0)
            {
                Destroy(go);
                copies = 0;
            }
        }
        saveSee = Physics.queriesHitBackfaces;

    }
}
