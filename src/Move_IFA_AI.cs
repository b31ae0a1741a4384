/*
 * Attack behaviour for a unit that also carries Move_All, Reflect_Camera and Attributes_All. While
 * Move_All.Emery is set and within 60 units, and Reflect_Camera.Mode is not 2, the first set flag
 * among 抛物线, 直线 and 扇形 decides the attack. 抛物线 fires go2 on a falling arc and 直线 fires go1 in a
 * straight line, each aimed where the moving target will be. 扇形 chases into range and then sweeps
 * the fan spawned in Start. RecordTime is the shared cooldown, lowered by frame time and raised by
 * AttackTime per shot.
 */
using UnityEngine;
using UnityEngine.AI;

public class Move_IFA_AI : MonoBehaviour
{
    public bool 抛物线;
    public bool 直线;
    public bool 扇形;
    public bool 飞行;
    public float AttackTime;
    float RecordTime;
    
    GameObject go;

    public GameObject go1;
    public GameObject go2;
    public float GoSpeed;
    public float dis;
    public GameObject 扇形区域;
    public float 扇形大小;

   
    /// <summary>
    /// a to e hold the coefficients of the current intercept polynomial and are reused by both
    /// solvers; p through t4 are the complex intermediate values of the arc's quartic solution.
    /// </summary>
    public float a, b, c, d, e;


    public Complex p, q, D, u, v, w, m1, m2, m3, m, s1, s2, s3, s, T, t1, t2, t3, t4;
    public float t;
    // Start is called before the first frame update
    void Start()
    {
        if (扇形)
        {
        go = Instantiate(扇形区域, transform);
        go.transform.localScale = new Vector3(扇形大小, 1, 扇形大小);
        }
    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponent<Move_All>().Emery != null && GetComponent<Reflect_Camera>().Mode != 2)
        {
            dis = Vector3.Distance(GetComponent<Move_All>().Emery.transform.position, transform.position);
            if (dis < 60)
            {
                if (抛物线)
                {
                    // The cooldown counts down only while a target is in range. AttackTime is
                    // added only when a positive flight time is found, so a failed solve tries
                    // again next frame.
                    RecordTime -= Time.deltaTime;
                    if (RecordTime <= 0)
                    {
                        //使用抛物线公式求解

                        a = 25f;
                        // The shot leaves at speed GoSpeed and falls 5t², and it must meet the
                        // target at Δ + V·t, where Δ is the offset to the target and V its agent
                        // velocity. Setting GoSpeed²t² = |Δ + V·t + 5t²·up|² expands to 25t⁴ +
                        // 10V.y·t³ + (|V|² + 10Δ.y − GoSpeed²)t² + 2(Δ·V)t + |Δ|² = 0.
                        b = 10 * GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity.y;
                        c = -GoSpeed * GoSpeed + 10 * (GetComponent<Move_All>().Emery.transform.position - transform.position).y + GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity.y * GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity.y + GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity.x * GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity.x + GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity.z * GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity.z;
                        d = 2 * GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity.y * (GetComponent<Move_All>().Emery.transform.position - transform.position).y + 2 * GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity.z * (GetComponent<Move_All>().Emery.transform.position - transform.position).z + 2 * GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity.x * (GetComponent<Move_All>().Emery.transform.position - transform.position).x;
                        e = dis * dis;

                        // p and q define the resolvent cubic of the quartic. u is a cube root of
                        // whichever of q + D and q − D has the larger modulus.
                        p = (c * c + 12 * a * e - 3 * b * d) / 9;
                        q = (27 * a * d * d + 2 * c * c * c + 27 * b * b * e - 72 * a * c * e - 9 * b * c * d) / 54;
                        D = MathX.Sqrt(q * q - p * p * p);
                        if ((q + D).Modulus() > ((q - D).Modulus()))
                        {
                            u = MathX.Pow((q + D), 0.33333334f);
                        }
                        else
                        {
                            u = MathX.Pow((q - D), 0.33333334f);
                        }
                        if (u.Equals(0))
                        {
                            v = 0;
                        }
                        else
                        {
                            v = p / u;
                        }
                        // w is the complex cube root of unity, −1/2 + i·√3/2. Its powers w⁰ to w³
                        // pair u and v into the three candidates m1, m2 and m3.
                        w = new Complex(-0.5, Mathf.Pow(3, 0.5f) / 2);

                        m1 = MathX.Sqrt(b * b - 8 * a * c / 3 + 4 * a * (MathX.Pow(w, 0) * u + MathX.Pow(w, 3) * v));
                        m2 = MathX.Sqrt(b * b - 8 * a * c / 3 + 4 * a * (MathX.Pow(w, 1) * u + MathX.Pow(w, 2) * v));
                        m3 = MathX.Sqrt(b * b - 8 * a * c / 3 + 4 * a * (MathX.Pow(w, 2) * u + MathX.Pow(w, 1) * v));
                        if (m1.Modulus() > m2.Modulus())
                        {
                            m = m1;
                        }
                        else
                        {
                            m = m2;
                        }
                        // m is the candidate with the largest modulus. A zero m takes the special
                        // case with T = 0, because the T formula divides by m.
                        if (m.Modulus() < m3.Modulus()) m = m3;
                        if (m.Modulus() == 0)
                        {
                            m = 0;
                            s = b * b - 2 * a * c;
                            T = 0;
                        }
                        else
                        {
                            s1 = 2 * b * b - 16 * a * c / 3 - 4 * a * (MathX.Pow(w, 0) * u + MathX.Pow(w, 3) * v);
                            s2 = 2 * b * b - 16 * a * c / 3 - 4 * a * (MathX.Pow(w, 1) * u + MathX.Pow(w, 2) * v);
                            s3 = 2 * b * b - 16 * a * c / 3 - 4 * a * (MathX.Pow(w, 2) * u + MathX.Pow(w, 1) * v);
                            if (m.Equals(m1))
                            {
                                s = s1;
                            }
                            else if (m.Equals(m2))
                            {
                                s = s2;
                            }
                            else if (m.Equals(m3))
                            {
                                s = s3;
                            }
                            T = (8 * a * b * c - 16 * a * a * d - 2 * b * b * b) / m;
                        }
                        // Only this one of the four roots is formed, and only its real part is
                        // kept as the flight time t; a shot fires only when t is positive.
                        t4 = (-b + m - MathX.Sqrt(s + T)) / (4 * a);
                        t = (float)t4.Re;
                        if (t > 0)
                        {
                            go = Instantiate(go2);
                            go.transform.position = transform.position;
                            go.GetComponent<DestroyController>().Father = gameObject;
                            // Aims at the target's predicted position raised by 5t² + 0.1t,
                            // matching the fall term in the polynomial, then scales the direction
                            // to GoSpeed.
                            go.GetComponent<Rigidbody>().velocity = (GetComponent<Move_All>().Emery.transform.position - transform.position + new Vector3(0, 5 * t * t + 0.1f * t, 0) + GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity * t).normalized * GoSpeed;
                            go.GetComponent<DestroyController>().c = GetComponent<Attributes_All>().C;
                            go.GetComponent<DestroyController>().teamNumber = GetComponent<Move_All>().teamNumber;
                            Destroy(go, 10);
                            RecordTime += AttackTime;
                        }
                    }

                }
                else if (直线)
                {
                    RecordTime -= Time.deltaTime;
                    // RecordTime may drop below zero before AttackTime is added back, so leftover
                    // time carries into the next interval.
                    if (RecordTime < 0)
                    {
                        RecordTime += AttackTime;
                        go = Instantiate(go1);
                        go.transform.position = transform.position;
                        go.GetComponent<DestroyController>().Father = gameObject;
                        //使用初中物理公式进行求解
                        a = GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity.magnitude * GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity.magnitude - GoSpeed * GoSpeed;
                        b = 2 * (GetComponent<Move_All>().Emery.transform.position.x - transform.position.x) * GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity.x + 2 * (GetComponent<Move_All>().Emery.transform.position.y - transform.position.y) * GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity.y + 2 * (GetComponent<Move_All>().Emery.transform.position.z - transform.position.z) * GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity.z;
                        c = dis * dis;
                        t = (-b - Mathf.Pow(b * b - 4 * a * c, 0.5f)) / (2 * a);
                        go.GetComponent<Rigidbody>().velocity = (GetComponent<Move_All>().Emery.transform.position - transform.position + GetComponent<Move_All>().Emery.GetComponent<NavMeshAgent>().velocity * t).normalized * GoSpeed;
                        go.GetComponent<DestroyController>().c = GetComponent<Attributes_All>().C;
                        go.GetComponent<DestroyController>().teamNumber = GetComponent<Move_All>().teamNumber;
                        Destroy(go, 15);

                    }

                }
                else if (扇形)
                {
                    // The unit chases while the target is farther than 0.8·扇形大小, for example
                    // beyond 8 units for a size of 10, and stops to sweep once inside.
                    if (Vector3.Distance(GetComponent<Move_All>().Emery.transform.position,transform.position)/0.8f>扇形大小)
                    {
                        GetComponent<Move_All>().target = GetComponent<Move_All>().Emery.transform.position;
                        go.transform.LookAt(GetComponent<Move_All>().Emery.transform);
                    }
                    else
                    {
                        go.transform.LookAt(GetComponent<Move_All>().Emery.transform);
                        GetComponent<Move_All>().target = transform.position;
                        扇形扫();
                    }

                }
            }


        }
        else if ((GetComponent<Reflect_Camera>().Mode ==2) && (扇形))
        {
            // In Mode 2 a fan unit stops and forgets its target; the other attack types simply
            // stop firing.
            GetComponent<Move_All>().target = transform.position;
            GetComponent<Move_All>().Emery = null;
        }

    }
    bool 下降;
    /// <summary>
    /// Swings the fan's grandchild about Y at 60° per second between 150° and 210°. 下降 keeps the
    /// swing direction between frames, so one pass takes about a second.
    /// </summary>
    void 扇形扫()
    {
        if (go.transform.GetChild(0).GetChild(0).transform.localEulerAngles.y >= 210)
        {
            下降 = true;
        }
        else if (go.transform.GetChild(0).GetChild(0).transform.localEulerAngles.y <= 150)
        {
            下降 = false;
        }
        if (下降 == true)
        {
            go.transform.GetChild(0).GetChild(0).transform.Rotate(0, -60 * Time.deltaTime, 0);
        }
        else
        {
            go.transform.GetChild(0).GetChild(0).transform.Rotate(0, 60 * Time.deltaTime, 0);
        }
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (collision.collider.GetComponent<Move_All>())
        {
            // The other object must carry a NavMeshAgent; only one moving faster than 3 units per
            // second destroys this unit.
            if (collision.collider.GetComponent<NavMeshAgent>().velocity.magnitude > 3)
            {
                Destroy(gameObject);
            }
        }

    }
}
