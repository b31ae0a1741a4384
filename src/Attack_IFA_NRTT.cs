/*
 * Aims and fires projectiles at the object in Emery, choosing behaviour from a set of species
 * flags and the current key. Update runs every frame while Emery is set: it refreshes the
 * distance, lets a self-controlled unit rebind the key, then runs whichever branches match the
 * flags and key. The aimed shots solve for a flight time t, as a quartic when a vertical 5·t² term
 * is involved and as a quadratic otherwise, then launch a prefab along the predicted meeting point
 * at GoSpeed. The coefficient and root fields are shared scratch state that every solve
 * overwrites. After the Ori N shot, another unit's G or H can be triggered so that it aims at the
 * newly fired projectile.
 */
using System;
using UnityEngine;
using static System.MathF;
using static MathX; // to use Complex

/// <summary>
/// Expects a Move_IFA_NRTT on the same object. The Emery object needs a Move_IFA_NRTT for the Ori
/// branches and a Rigidbody for G and H, and spawned prefabs need a DestroyController and a
/// Rigidbody.
/// </summary>
public class Attack_IFA_NRTT : MonoBehaviour
{
    /// <summary>
    /// Current target. While it is null Update does nothing. G sets it back to null after firing,
    /// and the Ori N branch points another unit's Emery at a fresh projectile.
    /// </summary>
    public GameObject Emery;
    /// <summary>
    /// Distance to Emery, refreshed in Update and again in G and H before use. Its square is the
    /// constant term of every intercept equation.
    /// </summary>
    public float dis;
    /// <summary>
    /// Countdown for the Ori M shot. It goes below zero once per AttackTime, and AttackTime is
    /// added back on each shot.
    /// </summary>
    float RecordTime;
    /// <summary>
    /// Accumulating timer shared by the Leafeon N and Ori N branches.
    /// </summary>
    float runTime;
    public LineRenderer line;
    readonly LineRenderer lineGo;
    public bool far = false;
    public bool isIFA;
    public bool isEevee;
    public bool isVaporeon;
    public bool isJolteon;
    public bool isFlareon;
    public bool isEspeon;
    public bool isUmbreon;
    public bool isLeafeon;
    public bool isGlaceon;
    public bool isSylveon;
    public bool isOri;
    public bool isYukumo;
    /// <summary>
    /// Selected action. Update's rebinding changes it only when Move_IFA_NRTT.self is true. Start
    /// reads it once to set g and h.
    /// </summary>
    public KeyCode key;
    public bool use = false;
    /// <summary>
    /// Holds the most recently spawned instance. go1 is spawned by Leafeon N and Ori M, go2 by Ori
    /// N, go3 by H and go4 by G.
    /// </summary>
    public GameObject go;
    public GameObject go1;
    public GameObject go2;
    public GameObject go3;
    public GameObject go4;
    public GameObject go5;
    public GameObject go6;
    public bool PlayerControl;
    public float attackTargetSpeed;
    public float attackTargetAngleSpeed;
    public float BulletSpeed = 10f;
    public float AttackTime = 0.2f;
    private readonly Vector3[] save = new Vector3[2];
    /// <summary>
    /// Launch speed V of every aimed shot. Its square appears in each intercept equation, and
    /// spawned velocities are normalized and then scaled by it.
    /// </summary>
    public float GoSpeed = 10f;
    /// <summary>
    /// Coefficients of the equation being solved: a·t⁴+b·t³+c·t²+d·t+e=0 in Ori N and H, or
    /// a·t²+b·t+c=0 in Ori M and G.
    /// </summary>
    public float a;
    public float b;
    public float c;
    public float d;
    public float e;
    /// <summary>
    /// p and q define the resolvent cubic of the quartic, and D is the complex square root of
    /// q²−p³.
    /// </summary>
    public Complex p;
    public Complex q;
    public Complex D;
    /// <summary>
    /// u is a cube root of q±D and v is p/u. w is the cube root of unity −1/2+i·√3/2, which rotates
    /// u and v to give the three cubic roots.
    /// </summary>
    public Complex u, v, w;
    /// <summary>
    /// m1..m3 are square roots built from the three resolvent roots, and m is the one with the
    /// largest modulus.
    /// </summary>
    public Complex m1, m2, m3, m;
    /// <summary>
    /// s1..s3 pair with m1..m3, and s takes the one matching the chosen m.
    /// </summary>
    public Complex s1, s2, s3, s;
    public Complex T;
    /// <summary>
    /// Only t4 is written: it holds the complex root whose real part becomes t.
    /// </summary>
    public Complex t1, t2, t3, t4;
    /// <summary>
    /// Flight time chosen by the last solve. A shot is fired only when it is positive, except in
    /// Ori M.
    /// </summary>
    public float t;
    /// <summary>
    /// When true, each Ori N shot is handed to IFAself's Attack_IFA_NRTT as its new Emery.
    /// </summary>
    public bool IFA;
    public bool Yukumo;
    public GameObject IFAself;
    public GameObject YukumoSelf;

    public bool readyAttack = true;
    public bool canAttack = true;
    /// <summary>
    /// Set once in Start from the starting key, so later rebinding to G or H doesn't change them. G
    /// and H return without doing anything unless their own flag is set.
    /// </summary>
    bool g;
    bool h;

    /// <summary>
    /// Runs once before the first Update, so g and h reflect the key assigned before play.
    /// </summary>
    private void Start()
    {
        if (key == KeyCode.G) g = true;
        if (key == KeyCode.H) h = true;
    }
    // Update is called once per frame
    void Update()
    {
        // Everything below reads Emery's transform, so a null target skips the whole frame.
        if (Emery != null)
        {
            dis = Vector3.Distance(transform.position, Emery.transform.position);
            // Rebinding applies only to the unit flagged as self in its Move_IFA_NRTT.
            if (GetComponent<Move_IFA_NRTT>().self)//改键
            {
                // The else-if chain takes at most one key per frame: if V and B are both pressed
                // in the same frame, V wins.
                if (Input.GetKeyDown(KeyCode.V))
                {
                    key = KeyCode.V;
                }
                else if (Input.GetKeyDown(KeyCode.B))
                {
                    key = KeyCode.B;
                }
                else if (Input.GetKeyDown(KeyCode.N))
                {
                    key = KeyCode.N;
                }
                else if (Input.GetKeyDown(KeyCode.M))
                {
                    key = KeyCode.M;
                }
                else if (Input.GetKeyDown(KeyCode.T))
                {
                    key = KeyCode.T;
                }
                else if (Input.GetKeyDown(KeyCode.G))
                {
                    key = KeyCode.G;
                }
                else if (Input.GetKeyDown(KeyCode.Y))
                {
                    key = KeyCode.Y;
                }
                else if (Input.GetKeyDown(KeyCode.H))
                {
                    key = KeyCode.H;
                }
                else if (Input.GetKeyDown(KeyCode.U))
                {
                    key = KeyCode.U;
                }
                else if (Input.GetKeyDown(KeyCode.C))
                {
                    key = KeyCode.C;
                }
                else if (Input.GetKeyDown(KeyCode.F))
                {
                    key = KeyCode.F;
                }
                else if (Input.GetKeyDown(KeyCode.R))
                {
                    key = KeyCode.R;
                }
            }
            // Each true flag runs its own switch in this order, so a unit with several flags runs
            // several actions in one frame. A case that only breaks, or a key with no case, does
            // nothing.
            if (isIFA)
            {
                switch (key)
                {
                    case KeyCode.V:
                        break;
                    case KeyCode.N:
                        break;
                    case KeyCode.M:
                        break;
                    case KeyCode.T:
                        break;
                    case KeyCode.Y:
                        break;
                    case KeyCode.U:
                        break;
                    case KeyCode.R:
                        break;
                    case KeyCode.F:
                        break;
                    case KeyCode.C:
                        // Sets this unit's movement target to Emery's current position every frame
                        // while C is selected.
                        GetComponent<Move_IFA_NRTT>().target = Emery.transform.position;
                        break;
                }
            }
            if (isEevee)
            {
                switch (key)
                {
                    case KeyCode.V:
                        break;
                    case KeyCode.B:
                        break;
                    case KeyCode.N:
                        break;
                    case KeyCode.M:
                        break;
                    case KeyCode.T:
                        break;
                    case KeyCode.G:
                        break;
                    case KeyCode.Y:
                        break;
                    case KeyCode.H:
                        break;
                    case KeyCode.U:
                        break;
                    case KeyCode.C:
                        break;
                    case KeyCode.F:
                        break;
                    case KeyCode.R:
                        break;
                }
            }
            if (isVaporeon)
            {
                switch (key)
                {
                    case KeyCode.V:
                        break;
                    case KeyCode.B:
                        break;
                    case KeyCode.N:
                        break;
                    case KeyCode.M:
                        break;
                    case KeyCode.T:
                        break;
                    case KeyCode.G:
                        break;
                    case KeyCode.Y:
                        break;
                    case KeyCode.H:
                        break;
                    case KeyCode.U:
                        break;
                    case KeyCode.C:
                        break;
                    case KeyCode.F:
                        break;
                    case KeyCode.R:
                        break;
                }
            }
            if (isJolteon)
            {
                switch (key)
                {
                    case KeyCode.V:
                        break;
                    case KeyCode.B:
                        break;
                    case KeyCode.N:
                        break;
                    case KeyCode.M:
                        break;
                    case KeyCode.T:
                        break;
                    case KeyCode.G:
                        break;
                    case KeyCode.Y:
                        break;
                    case KeyCode.H:
                        break;
                    case KeyCode.U:
                        break;
                    case KeyCode.C:
                        break;
                    case KeyCode.F:
                        break;
                    case KeyCode.R:
                        break;
                }
            }
            if (isFlareon)
            {
                switch (key)
                {
                    case KeyCode.V:
                        break;
                    case KeyCode.B:
                        break;
                    case KeyCode.N:
                        break;
                    case KeyCode.M:
                        break;
                    case KeyCode.T:
                        break;
                    case KeyCode.G:
                        break;
                    case KeyCode.Y:
                        break;
                    case KeyCode.H:
                        break;
                    case KeyCode.U:
                        break;
                    case KeyCode.C:
                        break;
                    case KeyCode.F:
                        break;
                    case KeyCode.R:
                        break;
                }
            }
            if (isEspeon)
            {
                switch (key)
                {
                    case KeyCode.V:
                        break;
                    case KeyCode.B:
                        break;
                    case KeyCode.N:
                        break;
                    case KeyCode.M:
                        break;
                    case KeyCode.T:
                        break;
                    case KeyCode.G:
                        break;
                    case KeyCode.Y:
                        break;
                    case KeyCode.H:
                        break;
                    case KeyCode.U:
                        break;
                    case KeyCode.C:
                        break;
                    case KeyCode.F:
                        break;
                    case KeyCode.R:
                        break;
                }
            }
            if (isUmbreon)
            {
                switch (key)
                {
                    case KeyCode.V:
                        break;
                    case KeyCode.B:
                        break;
                    case KeyCode.N:
                        break;
                    case KeyCode.M:
                        break;
                    case KeyCode.T:
                        break;
                    case KeyCode.G:
                        break;
                    case KeyCode.Y:
                        break;
                    case KeyCode.H:
                        break;
                    case KeyCode.U:
                        break;
                    case KeyCode.C:
                        break;
                    case KeyCode.F:
                        break;
                    case KeyCode.R:
                        break;
                }
            }
            if (isLeafeon)
            {
                switch (key)
                {
                    case KeyCode.V:
                        break;
                    case KeyCode.B:
                        break;
                    case KeyCode.N:
                        // The same timer the Ori N branch uses. Subtracting 1 instead of resetting
                        // keeps the leftover fraction, so shots stay one second apart on average.
                        runTime += Time.deltaTime;
                        if (runTime > 1)
                        {
                            runTime -= 1;
                            go = Instantiate(go1);
                            go.transform.position = transform.position;
                            go.GetComponent<DestroyController>().Father = transform.gameObject;
                            // The horizontal velocity is one third of the horizontal offset to
                            // Emery, so the shot covers that offset in 3 seconds. The vertical
                            // speed of 15 is fixed whatever the distance.
                            go.GetComponent<Rigidbody>().velocity = new Vector3((Emery.transform.position - transform.position).x / 3, 15, (Emery.transform.position - transform.position).z / 3);
                        }
                        break;
                    case KeyCode.M:
                        break;
                    case KeyCode.T:
                        break;
                    case KeyCode.G:
                        break;
                    case KeyCode.Y:
                        break;
                    case KeyCode.H:
                        break;
                    case KeyCode.U:
                        break;
                    case KeyCode.C:
                        break;
                    case KeyCode.F:
                        break;
                    case KeyCode.R:
                        break;
                    case KeyCode.I:
                        break;
                }
            }
            if (isGlaceon)
            {
                switch (key)
                {
                    case KeyCode.V:
                        break;
                    case KeyCode.B:
                        break;
                    case KeyCode.N:
                        break;
                    case KeyCode.M:
                        break;
                    case KeyCode.T:
                        break;
                    case KeyCode.G:
                        break;
                    case KeyCode.Y:
                        break;
                    case KeyCode.H:
                        break;
                    case KeyCode.U:
                        break;
                    case KeyCode.C:
                        break;
                    case KeyCode.F:
                        break;
                    case KeyCode.R:
                        break;
                }
            }
            if (isSylveon)
            {
                switch (key)
                {
                    case KeyCode.V:
                        break;
                    case KeyCode.B:
                        break;
                    case KeyCode.N:
                        break;
                    case KeyCode.M:
                        break;
                    case KeyCode.T:
                        break;
                    case KeyCode.G:
                        break;
                    case KeyCode.Y:
                        break;
                    case KeyCode.H:
                        break;
                    case KeyCode.U:
                        break;
                    case KeyCode.C:
                        break;
                    case KeyCode.F:
                        break;
                    case KeyCode.R:
                        break;
                }
            }
            if (isYukumo)
            {                
                switch (key)
                {
                    case KeyCode.V:
                        break;
                    case KeyCode.B:
                        break;
                    case KeyCode.N:
                        break;
                    case KeyCode.M:
                        break;
                    case KeyCode.T:
                        break;
                    case KeyCode.G:
                        break;
                    case KeyCode.Y:
                        break;
                    case KeyCode.H:
                        break;
                    case KeyCode.U:
                        break;
                    case KeyCode.C:
                        break;
                    case KeyCode.F:
                        break;
                    case KeyCode.R:
                        break;
                }
            }
            if (isOri)
            {
                switch (key)
                {
                    case KeyCode.V:
                        break;
                    case KeyCode.B:
                        break;
                    case KeyCode.N:
                        // This timer is shared with the Leafeon N branch. The 0.2 is only
                        // subtracted when a shot is actually fired, so a frame with no positive t
                        // leaves the timer full (held at 0.2, so no backlog builds up) and the next
                        // frame tries again.
                        runTime = Min(runTime, 0.2f) + Time.deltaTime;
                        // Fires at most once per frame. The subtraction happens only inside the
                        // t>0 branches.
                        if(runTime >= 0.2f)
                        {
                            // Unity's Vector3 == is an approximate comparison. A target whose
                            // movement target equals its own position is treated as standing
                            // still, which lets the quartic lose its odd terms.
                            if (Emery.GetComponent<Move_IFA_NRTT>().target == Emery.transform.position)
                            {
                                // For a still target at offset r, the aim point is r+(0,5t²,0) and
                                // it must be V·t away. So |r|²+10·r.y·t²+25t⁴=V²t², which gives
                                // a=25, b=0, c=10·r.y−V², d=0, e=|r|².
                                a = 25;
                                b = 0;
                                c = -GoSpeed * GoSpeed + 10 * (Emery.transform.position - transform.position).y;
                                d = 0;
                                e = dis * dis;
                                // These are the usual coefficients of the resolvent cubic for the
                                // general quartic. They use all of a..e, so the same code serves
                                // the moving-target and H cases.
                                p = (c * c + 12 * a * e - 3 * b * d) / 9;
                                q = (27 * a * d * d + 2 * c * c * c + 27 * b * b * e - 72 * a * c * e - 9 * b * c * d) / 54;
                                // For the worked case r=(10,0,0) and V=10, q²−p³ is exactly 0 in
                                // real arithmetic, so D=0.
                                D = Sqrt(q * q - p * p * p);

                                // Taking the cube root of the larger-modulus choice keeps u away
                                // from zero, so that v=p/u stays well defined.
                                if ((q + D).Modulus() > (q - D).Modulus()) u = Pow(q + D, 1f / 3);
                                else u = Pow(q - D, 1f / 3);
                                // u is zero only when both q±D are zero. In that case v is forced
                                // to 0 rather than dividing.
                                if (u.Equals(0)) v = 0;
                                else v = p / u;
                                // w is used as w⁰=w³=1 and w²=w⁻¹, so w^k·u+w^(3−k)·v runs through
                                // the three resolvent roots.
                                w = new Complex(-0.5f, (Mathf.Pow(3, 0.5f) / 2));
                                // Each m is √(b²−8ac/3+4a·root). In the worked case the first root
                                // is 133.33, so m1=√20000≈141.42 and the other two are 0.
                                m1 = Sqrt(b * b - 8 * a * c / 3 + 4 * a * (Pow(w, 0) * u + Pow(w, 3) * v));
                                m2 = Sqrt(b * b - 8 * a * c / 3 + 4 * a * (Pow(w, 1) * u + Pow(w, 2) * v));
                                m3 = Sqrt(b * b - 8 * a * c / 3 + 4 * a * (Pow(w, 2) * u + Pow(w, 1) * v));

                                // The largest modulus is kept so that the division in T uses the
                                // biggest available divisor.
                                if (m1.Modulus() > m2.Modulus()) m = m1;
                                else m = m2;
                                if (m.Modulus() < m3.Modulus()) m = m3;
                                // When all three are zero there is nothing to divide by, so m and
                                // T are set to zero and s takes b²−2ac directly.
                                if (m.Modulus() == 0)
                                {
                                    m = 0;
                                    s = b * b - 2 * a * c;
                                    T = 0;
                                }
                                else
                                {
                                    // Each s is 2b²−16ac/3−4a·root for the same root as its m. In
                                    // the worked case s1=13333.3−13333.3=0.
                                    s1 = 2 * b * b - (16 * a * c / 3) - (4 * a * (Pow(w, 0) * u + Pow(w, 3) * v));
                                    s2 = 2 * b * b - (16 * a * c / 3) - (4 * a * (Pow(w, 1) * u + Pow(w, 2) * v));
                                    s3 = 2 * b * b - (16 * a * c / 3) - (4 * a * (Pow(w, 2) * u + Pow(w, 1) * v));

                                    // Equals is matched in order m1, m2, m3, so when two m values
                                    // coincide the earlier s is used.
                                    if (m.Equals(m1)) s = s1;
                                    else if (m.Equals(m2)) s = s2;
                                    else if (m.Equals(m3)) s = s3;
                                    // With b=0 and d=0, as in the still-target case, T is 0.
                                    T = (8 * a * b * c - 16 * a * a * d - 2 * b * b * b) / m;
                                }
                                // This is one of the four quartic roots, and only its real part is
                                // used. In the worked case t4=(0+141.42−0)/100≈1.414, which is √2,
                                // and 25·4−100·2+100=0 confirms it.
                                t4 = (-b + m - Sqrt(s + T)) / (4 * a);
                                t = (float)t4.Re;
                                // A non-positive root means no usable intercept: nothing is
                                // spawned and runTime stays full for the next frame.
                                if (t > 0)
                                {
                                    go = Instantiate(go2);
                                    go.transform.position = transform.position;
                                    go.GetComponent<DestroyController>().Father = transform.gameObject;
                                    // The shot aims at the predicted point plus an extra 0.1·t
                                    // upward. For the worked case that is (10, 10.14, 0),
                                    // normalized and scaled to 10.
                                    go.GetComponent<Rigidbody>().velocity = (Emery.transform.position - transform.position + new Vector3(0, 5 * t * t + 0.1f * t, 0)).normalized * GoSpeed;
                                    Destroy(go, 10);
                                    // Only a fired shot consumes the 0.2-second interval.
                                    runTime -= 0.2f;
                                    // The projectile's velocity is already set when it is handed
                                    // over, so the G or H on IFAself reads a real Rigidbody
                                    // velocity for its own intercept.
                                    if (IFA)
                                    {
                                        IFAself.GetComponent<Attack_IFA_NRTT>().Emery = go;
                                        if (IFAself.GetComponent<Attack_IFA_NRTT>().g) IFAself.GetComponent<Attack_IFA_NRTT>().G();
                                        if (IFAself.GetComponent<Attack_IFA_NRTT>().h) IFAself.GetComponent<Attack_IFA_NRTT>().H();
                                    }
                                }
                            }
                            else
                            {
                                // With target velocity vt = direction·speed,
                                // |r+vt·t+(0,5t²,0)|²=V²t² expands to a=25, b=10·vt.y,
                                // c=10·r.y−V²+|vt|², d=2·r·vt and e=|r|².
                                a = 25;
                                // The direction is the normalized vector from Emery to its
                                // movement target, multiplied by its Move_IFA_NRTT speed.
                                b = 10 * (Emery.GetComponent<Move_IFA_NRTT>().target - Emery.transform.position).normalized.y * Emery.GetComponent<Move_IFA_NRTT>().speed;
                                c = -GoSpeed * GoSpeed + 10 * (Emery.transform.position - transform.position).y +
                                    (Emery.GetComponent<Move_IFA_NRTT>().target - Emery.transform.position).normalized.y * Emery.GetComponent<Move_IFA_NRTT>().speed *
                                        (Emery.GetComponent<Move_IFA_NRTT>().target - Emery.transform.position).normalized.y * Emery.GetComponent<Move_IFA_NRTT>().speed +
                                    (Emery.GetComponent<Move_IFA_NRTT>().target - Emery.transform.position).normalized.x * Emery.GetComponent<Move_IFA_NRTT>().speed *
                                        (Emery.GetComponent<Move_IFA_NRTT>().target - Emery.transform.position).normalized.x * Emery.GetComponent<Move_IFA_NRTT>().speed +
                                    (Emery.GetComponent<Move_IFA_NRTT>().target - Emery.transform.position).normalized.z * Emery.GetComponent<Move_IFA_NRTT>().speed *
                                        (Emery.GetComponent<Move_IFA_NRTT>().target - Emery.transform.position).normalized.z * Emery.GetComponent<Move_IFA_NRTT>().speed;
                                // d is twice the dot product of the target velocity with the
                                // offset r from this unit to Emery.
                                d = 2 * (Emery.GetComponent<Move_IFA_NRTT>().target - Emery.transform.position).normalized.y * Emery.GetComponent<Move_IFA_NRTT>().speed * (Emery.transform.position - transform.position).y +
                                    2 * (Emery.GetComponent<Move_IFA_NRTT>().target - Emery.transform.position).normalized.z * Emery.GetComponent<Move_IFA_NRTT>().speed * (Emery.transform.position - transform.position).z +
                                    2 * (Emery.GetComponent<Move_IFA_NRTT>().target - Emery.transform.position).normalized.x * Emery.GetComponent<Move_IFA_NRTT>().speed * (Emery.transform.position - transform.position).x;
                                e = dis * dis;
                                p = (c * c + 12 * a * e - 3 * b * d) / 9;
                                q = (27 * a * d * d + 2 * c * c * c + 27 * b * b * e - 72 * a * c * e - 9 * b * c * d) / 54;
                                D = Sqrt(q * q - p * p * p);

                                if ((q + D).Modulus() > (q - D).Modulus()) u = Pow(q + D, 1f / 3);
                                else u = Pow(q - D, 1f / 3);
                                if (u.Equals(0)) v = 0;
                                else v = p / u;
                                w = new Complex(-0.5f, (Mathf.Pow(3, 0.5f) / 2));
                                m1 = Sqrt(b * b - 8 * a * c / 3 + 4 * a * (Pow(w, 0) * u + Pow(w, 3) * v));
                                m2 = Sqrt(b * b - 8 * a * c / 3 + 4 * a * (Pow(w, 1) * u + Pow(w, 2) * v));
                                m3 = Sqrt(b * b - 8 * a * c / 3 + 4 * a * (Pow(w, 2) * u + Pow(w, 1) * v));

                                if (m1.Modulus() > m2.Modulus()) m = m1;
                                else m = m2;
                                if (m.Modulus() < m3.Modulus()) m = m3;
                                if (m.Modulus() == 0)
                                {
                                    m = 0;
                                    s = b * b - 2 * a * c;
                                    T = 0;
                                }
                                else
                                {
                                    s1 = 2 * b * b - (16 * a * c / 3) - (4 * a * (Pow(w, 0) * u + Pow(w, 3) * v));
                                    s2 = 2 * b * b - (16 * a * c / 3) - (4 * a * (Pow(w, 1) * u + Pow(w, 2) * v));
                                    s3 = 2 * b * b - (16 * a * c / 3) - (4 * a * (Pow(w, 2) * u + Pow(w, 1) * v));

                                    if (m.Equals(m1)) s = s1;
                                    else if (m.Equals(m2)) s = s2;
                                    else if (m.Equals(m3)) s = s3;
                                    T = (8 * a * b * c - 16 * a * a * d - 2 * b * b * b) / m;
                                }
                                // This uses the same root selection as the still-target case.
                                t4 = (-b + m - Sqrt(s + T)) / (4 * a);
                                t = (float)t4.Re;
                                if (t > 0)
                                {
                                    go = Instantiate(go2);
                                    go.transform.position = transform.position;
                                    go.GetComponent<DestroyController>().Father = transform.gameObject;
                                    // The lead term vt·t moves the aim point to where Emery will
                                    // be after t seconds.
                                    go.GetComponent<Rigidbody>().velocity = (Emery.transform.position - transform.position + new Vector3(0, 5 * t * t + 0.1f * t, 0) +
                                        (Emery.GetComponent<Move_IFA_NRTT>().target - Emery.transform.position).normalized * Emery.GetComponent<Move_IFA_NRTT>().speed * t).normalized * GoSpeed;
                                    Destroy(go, 10);
                                    runTime -= 0.2f;
                                    if (IFA)
                                    {
                                        IFAself.GetComponent<Attack_IFA_NRTT>().Emery = go;
                                        if (IFAself.GetComponent<Attack_IFA_NRTT>().g) IFAself.GetComponent<Attack_IFA_NRTT>().G();
                                        if (IFAself.GetComponent<Attack_IFA_NRTT>().h) IFAself.GetComponent<Attack_IFA_NRTT>().H();
                                    }
                                }
                            }
                        }
                        break;
                    case KeyCode.M:
                        // Countdown rather than accumulation: with AttackTime 0.2, a shot fires
                        // each time another 0.2 seconds have elapsed, and the leftover carries
                        // over.
                        RecordTime -= Time.deltaTime;
                        if (RecordTime < 0)
                        {
                            RecordTime += AttackTime;

                            go = Instantiate(go1);
                            go.transform.position = transform.position;
                            go.GetComponent<DestroyController>().Father = transform.gameObject;
                            // This is a straight-line intercept with no vertical term:
                            // |r+vt·t|²=V²t², so a=|vt|²−V², b=2·r·vt and c=|r|².
                            a = Emery.GetComponent<Move_IFA_NRTT>().speed * Emery.GetComponent<Move_IFA_NRTT>().speed - GoSpeed * GoSpeed;
                            b = 2 * (Emery.transform.position.x - transform.position.x) * (Emery.GetComponent<Move_IFA_NRTT>().target - Emery.transform.position).normalized.x * Emery.GetComponent<Move_IFA_NRTT>().speed +
                                        2 * (Emery.transform.position.y - transform.position.y) * (Emery.GetComponent<Move_IFA_NRTT>().target - Emery.transform.position).normalized.y * Emery.GetComponent<Move_IFA_NRTT>().speed +
                                        2 * (Emery.transform.position.z - transform.position.z) * (Emery.GetComponent<Move_IFA_NRTT>().target - Emery.transform.position).normalized.z * Emery.GetComponent<Move_IFA_NRTT>().speed;
                            c = dis * dis;
                            // For a still target, vt is the zero vector, so b=0 and t=dis/V. For
                            // example, dis=20 and V=10 give t=2, and the shot aims straight at
                            // Emery.
                            t = (-b - Mathf.Pow(b * b - 4 * a * c, 0.5f)) / (2 * a);
                            // The aim point is Emery's position advanced along its movement
                            // direction for t seconds.
                            go.GetComponent<Rigidbody>().velocity = (Emery.transform.position - transform.position + (Emery.GetComponent<Move_IFA_NRTT>().target - Emery.transform.position).normalized * Emery.GetComponent<Move_IFA_NRTT>().speed * t).normalized * GoSpeed;
                            Destroy(go, 30);
                        }
                        break;
                    case KeyCode.T:
                        break;
                    case KeyCode.G:
                        break;
                    case KeyCode.Y:
                        break;
                    case KeyCode.H:
                        break;
                    case KeyCode.U:
                        break;
                    case KeyCode.C:
                        break;
                    case KeyCode.F:
                        break;
                    case KeyCode.R:
                        break;
                }
            }
        }
    }
    /// <summary>
    /// Stops go1 and schedules Back by name after 3 seconds.
    /// </summary>
    void Stay()
    {
        go1.GetComponent<Rigidbody>().velocity = new Vector3(0, 0, 0);
        Invoke("Back", 3);
    }
    void Back()
    {
        // Moving at this velocity for 3 seconds, go1 would cover the offset from Emery to this
        // unit plus this unit's direction times its speed. It is then destroyed after those 3
        // seconds.
        go1.GetComponent<Rigidbody>().velocity = (- Emery.transform.position + transform.position +
            (GetComponent<Move_IFA_NRTT>().target - transform.position).normalized * GetComponent<Move_IFA_NRTT>().speed)/3;
        Destroy(go1, 3);
        // Clears use once the return has been started.
        use = false;
    }

    /// <summary>
    /// Fires a straight-line intercept at Emery's current Rigidbody velocity. It is called from
    /// another unit's Ori N branch right after Emery has been set to a fresh projectile.
    /// </summary>
    public void G()
    {
        if (g)
        {
            dis = Vector3.Distance(transform.position, Emery.transform.position);
            // From |r+vel·t|²=V²t²: a=|vel|²−V², b=2·r·vel and c=dis².
            a = Mathf.Pow(Emery.GetComponent<Rigidbody>().velocity.magnitude, 2) - Mathf.Pow(GoSpeed, 2);
            b = 2 * (Emery.transform.position.x - transform.position.x) * Emery.GetComponent<Rigidbody>().velocity.x +
                 2 * (Emery.transform.position.y - transform.position.y) * Emery.GetComponent<Rigidbody>().velocity.y +
                 2 * (Emery.transform.position.z - transform.position.z) * Emery.GetComponent<Rigidbody>().velocity.z;
            c = Mathf.Pow(dis, 2);
            // When a is zero the equation is linear, so the quadratic formula would divide by
            // zero.
            if (a != 0)
            {
                // When Emery is slower than V, a<0 and c>0, so the two roots have opposite signs
                // and this form gives the positive one. For example, r=(10,0,0), a still Emery and
                // V=10 give a=−100, b=0, c=100 and t=(−200)/(−200)=1.
                t4 = (-b - Sqrt((Complex)((b * b) - 4 * a * c))) / 2 / a;
                t = (float)t4.Re;
            }
            else
            {
                // b·t+c=0 gives t=−c/b.
                t = -c / b;
            }
            if (t > 0)
            {
                go = Instantiate(go4);
                go.transform.position = transform.position;
                go.GetComponent<DestroyController>().Father = transform.gameObject;
                // go was just placed at this unit's position, so the aim is the offset to Emery
                // plus vel·t.
                go.GetComponent<Rigidbody>().velocity = (Emery.transform.position - go.transform.position + Emery.GetComponent<Rigidbody>().velocity * t).normalized * GoSpeed;
                // Clearing Emery makes this unit's Update skip every frame until a new target is
                // assigned, so G fires once per handoff.
                GetComponent<Attack_IFA_NRTT>().Emery = null;
                Destroy(go, 30);
            }
        }
    }

    /// <summary>
    /// Intercepts an Emery whose predicted path has a drop of 5·t²: |r+vel·t−(0,5t²,0)|²=V²t².
    /// </summary>
    public void H()
    {
        if (h)
        {
            dis = Vector3.Distance(transform.position, Emery.transform.position);
            // Expanding that equation gives a=25, b=−10·vel.y, c=|vel|²−V²−10·r.y, d=2·r·vel and
            // e=dis².
            a = 25;
            b = - 10 * Emery.GetComponent<Rigidbody>().velocity.y;
            c = - GoSpeed * GoSpeed - 10 * (Emery.transform.position - transform.position).y
                + Emery.GetComponent<Rigidbody>().velocity.magnitude * Emery.GetComponent<Rigidbody>().velocity.magnitude;
            d = 2 * Emery.GetComponent<Rigidbody>().velocity.y * (Emery.transform.position - transform.position).y +
                2 * Emery.GetComponent<Rigidbody>().velocity.z * (Emery.transform.position - transform.position).z +
                2 * Emery.GetComponent<Rigidbody>().velocity.x * (Emery.transform.position - transform.position).x;
            e = dis * dis;
            p = (c * c + 12 * a * e - 3 * b * d) / 9;
            q = (27 * a * d * d + 2 * c * c * c + 27 * b * b * e - 72 * a * c * e - 9 * b * c * d) / 54;
            D = Sqrt(q * q - p * p * p);

            if ((q + D).Modulus() > (q - D).Modulus()) u = Pow(q + D, 1f / 3);
            else u = Pow(q - D, 1f / 3);
            if (u.Equals(0)) v = 0;
            else v = p / u;
            w = new Complex(-0.5f, (Mathf.Pow(3, 0.5f) / 2));
            m1 = Sqrt(b * b - 8 * a * c / 3 + 4 * a * (Pow(w, 0) * u + Pow(w, 3) * v));
            m2 = Sqrt(b * b - 8 * a * c / 3 + 4 * a * (Pow(w, 1) * u + Pow(w, 2) * v));
            m3 = Sqrt(b * b - 8 * a * c / 3 + 4 * a * (Pow(w, 2) * u + Pow(w, 1) * v));

            if (m1.Modulus() > m2.Modulus()) m = m1;
            else m = m2;
            if (m.Modulus() < m3.Modulus()) m = m3;
            if (m.Modulus() == 0)
            {
                m = 0;
                s = b * b - 2 * a * c;
                T = 0;
            }
            else
            {
                s1 = 2 * b * b - (16 * a * c / 3) - (4 * a * (Pow(w, 0) * u + Pow(w, 3) * v));
                s2 = 2 * b * b - (16 * a * c / 3) - (4 * a * (Pow(w, 1) * u + Pow(w, 2) * v));
                s3 = 2 * b * b - (16 * a * c / 3) - (4 * a * (Pow(w, 2) * u + Pow(w, 1) * v));

                if (m.Equals(m1)) s = s1;
                else if (m.Equals(m2)) s = s2;
                else if (m.Equals(m3)) s = s3;
                T = (8 * a * b * c - 16 * a * a * d - 2 * b * b * b) / m;
            }
            // The same quartic root selection as in the Ori N branch.
            t4 = (-b + m - Sqrt(s + T)) / (4 * a);
            t = (float)t4.Re;
            if (t > 0)
            {
                go = Instantiate(go3);
                go.transform.position = transform.position;
                go.GetComponent<DestroyController>().Father = transform.gameObject;
                // The aim point is Emery's predicted position after t seconds, including the 5·t²
                // drop, and the shot speed is V. Unlike G, this leaves Emery set.
                go.GetComponent<Rigidbody>().velocity = (Emery.transform.position - transform.position  - new Vector3(0, 5 * t * t, 0)
                     + Emery.GetComponent<Rigidbody>().velocity * t).normalized * GoSpeed;
                Destroy(go, 30);
            }
        }
    }
}
