/*
 * Draws a beam from this object's position along its forward axis, up to 1200 units, and carries
 * it on past mirrors and lenses by making a copy of itself as a child segment at each bounce.
 * Every frame use() casts a ray, stretches the Line mesh to the hit and puts the FXef effect on
 * the hit point. On layer 6 it aims the child along the mirror reflection, and on layer 7 along
 * the refracted direction taken from the surface's IFA_Light.refractivity. Each child runs the
 * same code, so the chain rebuilds itself frame by frame; the back flag and the global
 * Physics.queriesHitBackfaces setting tell a segment whether it travels inside a lens. Four mode
 * flags choose what the beam does to layer 20 and 24 objects it meets.
 */
using UnityEngine;

public class Line_IFA : MonoBehaviour
{
    public GameObject Line; 
    public GameObject FXef;
    /// <summary>
    /// Count of live child segments, which is only ever 0 or 1. It lets Instantiate run once per
    /// segment, and it is set back to 0 whenever the child is destroyed.
    /// </summary>
    int copies;
    /// <summary>
    /// The child segment owned by this one; it is meaningful only while copies is 1.
    /// </summary>
    GameObject go;
    /// <summary>
    /// True while this segment travels inside a lens. The parent segment writes it every frame, and
    /// use() copies it into the global backface setting before casting.
    /// </summary>
    public bool back;
    /// <summary>
    /// Layer of the last collider the ray hit; it keeps its old value on frames that miss.
    /// </summary>
    public int record;
    public GameObject goFather;
    /// <summary>
    /// The Physics.queriesHitBackfaces value this segment left at the end of its last use().
    /// </summary>
    public bool saveSee;
    /// <summary>
    /// d, dis, m and save hold scratch results from the last lens hit; the refraction steps in
    /// use() explain them.
    /// </summary>
    public float d;
    public float dis;
    public float save;
    public float m;
    /// <summary>
    /// Object carrying the UiUpdate whose 分数 an isHit beam raises.
    /// </summary>
    public GameObject score;
    public GameObject IFA;
    public GameObject 战略信息;
    /// <summary>
    /// Mode flags. use() tests isHit, isIce, isDirective and isInterference in that order and runs
    /// only the first one that is true; with none set, a segment only writes the backface flag.
    /// </summary>
    public bool isDirective;
    public bool isIce;
    public bool isHit;
    public bool isInterference;
    /// <summary>
    /// Object whose FireFollow.Emery an isDirective beam points at the layer 20 or 24 object it
    /// hits.
    /// </summary>
    public GameObject 追踪;
    // This segment's place in its chain (0 for the first). At 100 a mirror or lens ends the beam,
    // so two mirrors facing each other do not copy it without end.
    public int depth;

    void Awake()
    {
        

    }

    // Update is called once per frame
    void Update()
    {
            // A child traces from whatever pose its parent last gave it. Unity does not fix the
            // order of Update calls between objects, so that pose may come from this frame or from
            // the previous one.
            use();
        
    }
    /// <summary>
    /// Traces one segment for the current frame. The four mode branches share the same reflect,
    /// refract, stretch and cleanup steps; they differ only in what happens to a layer 20 or 24
    /// hit.
    /// </summary>
    void use()
    {
        // The backface flag is global: each segment sets it for its own ray, so an inside segment
        // meets the lens's exit face whichever segment ran before it.
        Physics.queriesHitBackfaces = back;
        if (this.isHit)
        {
            RaycastHit hit;
            // Casts forward for 1200 units against the layers the main camera renders, so a
            // surface on a layer the camera culls is invisible to the beam as well.
            if (Physics.Raycast(transform.position, transform.forward, out hit, 1200f, Camera.main.cullingMask))
            {
                // The hit effect sits on the impact point and is shown only while something is
                // hit.
                FXef.transform.position = hit.point;
                FXef.SetActive(true);
                record = hit.collider.gameObject.layer;
                // This runs on every frame the ray stays on such an object. Child segments copy
                // isHit, so 分数 rises by one per frame for each segment touching the target.
                if (hit.collider.gameObject.layer == 20 || (hit.collider.gameObject.layer == 24))
                {
                    // The hit object must carry Attributes_All. 生命 is zeroed first, so the
                    // following Use() call sees it at 0.
                    hit.collider.gameObject.GetComponent<Attributes_All>().生命 = 0;
                    hit.collider.gameObject.GetComponent<Attributes_All>().Use();
                    // score must hold a UiUpdate; update() runs after each increment.
                    score.GetComponent<UiUpdate>().分数 += 1;
                    score.GetComponent<UiUpdate>().update();
                }
                // Layer 6 reflects the beam. The child segment is created only once per segment,
                // guarded by copies, and is then repositioned every frame while the ray stays on
                // mirrors and lenses.
                if (hit.collider.gameObject.layer == 6 && depth < 100)
                {
                    if (copies == 0)
                    {
                        copies += 1;
                        // Instantiate copies this GameObject's serialized fields; copies is private, so
                        // the child starts with its own count at 0. It is parented to
                        // this segment, which means destroying a parent segment also removes the
                        // rest of the chain.
                        go = Instantiate(gameObject);
                        go.GetComponent<Line_IFA>().goFather = gameObject;
                        go.GetComponent<Line_IFA>().depth = depth + 1;
                        go.transform.parent = go.GetComponent<Line_IFA>().goFather.transform;
                    }
                    // A child first made at a lens may be reused here: the reflected beam stays on
                    // this segment's side.
                    go.GetComponent<Line_IFA>().back = back;

                    go.transform.position = hit.point;
                    // Mirrors the origin through the surface: the look point is 2·hit + 2·d·normal
                    // − origin, where d is the origin's distance from the surface plane. Example:
                    // a surface y=0 with normal (0,1,0), a hit at the world origin and a beam from
                    // (−1,1,0) give d=1 and a look point of (1,1,0), so the beam leaves up and to
                    // the right at the angle it came in.
                    go.transform.LookAt(2 * hit.point + 2 * new Plane(hit.normal, hit.point).GetDistanceToPoint(transform.position) * hit.normal - transform.position);
                    // The reflected child starts in front of the mirror, so backface hits are
                    // cleared. This value holds only until the next segment's use() writes its
                    // own.
                    Physics.queriesHitBackfaces = false;
                }
                else if (hit.collider.gameObject.layer == 7 && depth < 100)
                {
                    if (copies == 0)
                    {
                        copies += 1;
                        go = Instantiate(gameObject);
                        go.GetComponent<Line_IFA>().goFather = gameObject;
                        go.GetComponent<Line_IFA>().depth = depth + 1;
                        go.transform.parent = go.GetComponent<Line_IFA>().goFather.transform;
                    }
                    // The child flips side every frame, also when it was first made at a mirror.
                    if (back)
                    {
                        go.GetComponent<Line_IFA>().back = false;
                    }
                    else
                    {
                        go.GetComponent<Line_IFA>().back = true;
                    }
                    if (back == false)
                    {
                        // dis is the path length to the hit, d the perpendicular distance to the
                        // surface and m the in-plane offset, so m/dis is the sine of the incidence
                        // angle. Entering divides this sine by refractivity (Snell's law), and
                        // save scales the in-plane direction so the look point lies at depth d
                        // behind the surface. Hitting head-on gives m = 0, and then save is 0 and
                        // the beam goes straight on.
                        dis = Vector3.Distance(transform.position, hit.point);
                        // Plane.GetDistanceToPoint returns a signed value: positive when the
                        // origin lies on the side the normal points to, negative behind it.
                        d = new Plane(hit.normal, hit.point).GetDistanceToPoint(transform.position);
                        // Pythagoras on origin, hit and the foot of the perpendicular: dis = 2 and
                        // d = 1.732 give m = 1, which is a 30° incidence.
                        m = Mathf.Sqrt(dis * dis - d * d);
                        // Worked numbers: m/dis = 0.5 with refractivity 1.5 gives a refracted sine
                        // of 0.333, about 19.5°, tangent 0.354. That makes save = 0.354/1·1.732 ≈
                        // 0.612, so the look point lies 0.612 along the surface for 1.732 into it,
                        // the 19.5° angle again. Every layer 7 collider must carry IFA_Light.
                        save = m > 0 ? (Mathf.Tan(Mathf.Asin(m / dis / (hit.collider.gameObject.GetComponent<IFA_Light>().refractivity)))) / m * d : 0;

                        // Starts at the hit point, steps d along −normal into the lens, then adds
                        // save times hit − origin + d·normal. That vector is the in-plane part of
                        // the incoming path and has length m.
                        var 空恒间交点 = hit.point - d * hit.normal + (save) * (hit.point - transform.position + d * hit.normal);


                        // The child starts 0.001 behind the surface, against the normal, so its
                        // own ray begins on the far side of the face just crossed.
                        go.transform.position = hit.point - 0.001f * hit.normal;
                        go.transform.LookAt(空恒间交点);
                        // Physics.queriesHitBackfaces is global state. Each segment sets it for its
                        // own ray at the top of use(), so the inside segment hits the lens's exit
                        // face from within; other raycasts see whichever value was written last.
                        Physics.queriesHitBackfaces = true;
                    }
                    else if (back == true)
                    {
                        // Leaving the lens multiplies the sine by refractivity, which is the
                        // reverse of entering. Past the critical angle (sine times refractivity
                        // above 1) the beam reflects inside instead.
                        dis = Vector3.Distance(transform.position, hit.point);
                        d = new Plane(hit.normal, hit.point).GetDistanceToPoint(transform.position);
                        m = Mathf.Sqrt(dis * dis - d * d);
                        // Exit uses the same d, m and look-point scheme. When the multiplied sine
                        // is above 1, Asin returns NaN and so does save, but the look point built
                        // from it is used only in the else branch below.
                        save = m > 0 ? (Mathf.Tan(Mathf.Asin(m / dis * (hit.collider.gameObject.GetComponent<IFA_Light>().refractivity)))) / m * d : 0;

                        var 空恒间交点 = hit.point - d * hit.normal - (save) * (hit.point - transform.position + d * hit.normal);


                        go.transform.position = hit.point - 0.001f * hit.normal;
                        // Critical-angle numbers: with refractivity 1.5 the limit is a sine of
                        // 1/1.5 ≈ 0.667, about 41.8°. A 45° ray gives 0.707·1.5 ≈ 1.06 and
                        // reflects inside; a 30° ray gives 0.75 and leaves the lens.
                        if (m / dis * (hit.collider.gameObject.GetComponent<IFA_Light>().refractivity) > 1)
                        {
                            // Past the critical angle the beam reflects inside, as at a mirror,
                            // and stays an inside segment.
                            go.transform.LookAt(2 * hit.point + 2 * d * hit.normal - transform.position);
                            go.GetComponent<Line_IFA>().back = true;
                        }
                        else
                        {
                            go.transform.LookAt(空恒间交点);
                        }
                        // Whether refracted out or reflected inside, this segment leaves the flag
                        // false after a lens exit.
                        Physics.queriesHitBackfaces = false;
                    }
                }
                else if (copies != 0)
                {
                    // Off mirrors and lenses the child segment goes; a later hit makes a new one.
                    Destroy(go);
                    // copies must return to 0 along with the destroy, so the next mirror or lens
                    // hit builds a fresh child and does not touch the destroyed one.
                    copies = 0;
                }
                // The Line mesh is stretched along its local Y to the hit distance, and to the
                // full 1200 range when nothing is hit. An existing child segment is removed when
                // the ray misses or hits anything but a mirror or lens.
                Line.transform.localScale = new Vector3(0.3f, hit.distance, 0.3f);
            }
            else
            {
                Line.transform.localScale = new Vector3(0.3f, 1200f, 0.3f);
                FXef.SetActive(false);
                Physics.queriesHitBackfaces = false;
                if (copies != 0)
                {
                    Destroy(go);
                    copies = 0;
                }
            }
            // saveSee records the backface setting this segment leaves behind: false after a
            // mirror, a lens exit or a miss, true after a lens entry, and its own back value after
            // any other hit.
            saveSee = Physics.queriesHitBackfaces;
        }
        else if (this.isIce)
        {
            // isIce traces exactly as isHit does, without the effect on layer 20 and 24 objects;
            // the same ray, mirror, lens and cleanup steps follow.
            RaycastHit hit;
            if (Physics.Raycast(transform.position, transform.forward, out hit, 1200f, Camera.main.cullingMask))
            {
                FXef.transform.position = hit.point;
                FXef.SetActive(true);
                record = hit.collider.gameObject.layer;
                if (hit.collider.gameObject.layer == 6 && depth < 100)
                {
                    if (copies == 0)
                    {
                        copies += 1;
                        go = Instantiate(gameObject);
                        go.GetComponent<Line_IFA>().goFather = gameObject;
                        go.GetComponent<Line_IFA>().depth = depth + 1;
                        go.transform.parent = go.GetComponent<Line_IFA>().goFather.transform;
                    }
                    go.GetComponent<Line_IFA>().back = back;

                    go.transform.position = hit.point;
                    go.transform.LookAt(2 * hit.point + 2 * new Plane(hit.normal, hit.point).GetDistanceToPoint(transform.position) * hit.normal - transform.position);
                    Physics.queriesHitBackfaces = false;
                }
                else if (hit.collider.gameObject.layer == 7 && depth < 100)
                {
                    if (copies == 0)
                    {
                        copies += 1;
                        go = Instantiate(gameObject);
                        go.GetComponent<Line_IFA>().goFather = gameObject;
                        go.GetComponent<Line_IFA>().depth = depth + 1;
                        go.transform.parent = go.GetComponent<Line_IFA>().goFather.transform;
                    }
                    if (back)
                    {
                        go.GetComponent<Line_IFA>().back = false;
                    }
                    else
                    {
                        go.GetComponent<Line_IFA>().back = true;
                    }
                    if (back == false)
                    {
                        dis = Vector3.Distance(transform.position, hit.point);
                        d = new Plane(hit.normal, hit.point).GetDistanceToPoint(transform.position);
                        m = Mathf.Sqrt(dis * dis - d * d);
                        // With refractivity 1 the sine is unchanged and tan equals m/d, so save is
                        // exactly 1. The look point then reduces to 2·hit − origin and the beam
                        // goes on in a straight line.
                        save = m > 0 ? (Mathf.Tan(Mathf.Asin(m / dis / (hit.collider.gameObject.GetComponent<IFA_Light>().refractivity)))) / m * d : 0;

                        var 空恒间交点 = hit.point - d * hit.normal + (save) * (hit.point - transform.position + d * hit.normal);


                        go.transform.position = hit.point - 0.001f * hit.normal;
                        go.transform.LookAt(空恒间交点);
                        Physics.queriesHitBackfaces = true;
                    }
                    else if (back == true)
                    {
                        dis = Vector3.Distance(transform.position, hit.point);
                        d = new Plane(hit.normal, hit.point).GetDistanceToPoint(transform.position);
                        m = Mathf.Sqrt(dis * dis - d * d);
                        save = m > 0 ? (Mathf.Tan(Mathf.Asin(m / dis * (hit.collider.gameObject.GetComponent<IFA_Light>().refractivity)))) / m * d : 0;

                        var 空恒间交点 = hit.point - d * hit.normal - (save) * (hit.point - transform.position + d * hit.normal);


                        go.transform.position = hit.point - 0.001f * hit.normal;
                        // The test repeats the multiplication and does not read save, because save
                        // is NaN whenever this test passes.
                        if (m / dis * (hit.collider.gameObject.GetComponent<IFA_Light>().refractivity) > 1)
                        {
                            go.transform.LookAt(2 * hit.point + 2 * d * hit.normal - transform.position);
                            go.GetComponent<Line_IFA>().back = true;
                        }
                        else
                        {
                            go.transform.LookAt(空恒间交点);
                        }
                        Physics.queriesHitBackfaces = false;
                    }
                }
                else if (copies != 0)
                {
                    Destroy(go);
                    copies = 0;
                }
                Line.transform.localScale = new Vector3(0.3f, hit.distance, 0.3f);
            }
            else
            {
                Line.transform.localScale = new Vector3(0.3f, 1200f, 0.3f);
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
        else if (this.isDirective)
        {
            // isDirective runs the same trace, but instead of doing damage it points 追踪's
            // FireFollow at a layer 20 or 24 hit.
            RaycastHit hit;
            if (Physics.Raycast(transform.position, transform.forward, out hit, 1200f, Camera.main.cullingMask))
            {
                FXef.transform.position = hit.point;
                FXef.SetActive(true);
                record = hit.collider.gameObject.layer;
                if (hit.collider.gameObject.layer == 20 || (hit.collider.gameObject.layer == 24))
                {
                    追踪.GetComponent<FireFollow>().Emery = hit.collider.gameObject;
                }
                else
                {
                    // Any other hit clears the FireFollow target as soon as the beam moves off; a
                    // miss leaves the last value in place.
                    追踪.GetComponent<FireFollow>().Emery = null;
                }
                if (hit.collider.gameObject.layer == 6 && depth < 100)
                {
                    if (copies == 0)
                    {
                        copies += 1;
                        go = Instantiate(gameObject);
                        go.GetComponent<Line_IFA>().goFather = gameObject;
                        go.GetComponent<Line_IFA>().depth = depth + 1;
                        go.transform.parent = go.GetComponent<Line_IFA>().goFather.transform;
                    }
                    go.GetComponent<Line_IFA>().back = back;

                    go.transform.position = hit.point;
                    go.transform.LookAt(2 * hit.point + 2 * new Plane(hit.normal, hit.point).GetDistanceToPoint(transform.position) * hit.normal - transform.position);
                    Physics.queriesHitBackfaces = false;
                }
                else if (hit.collider.gameObject.layer == 7 && depth < 100)
                {
                    if (copies == 0)
                    {
                        copies += 1;
                        go = Instantiate(gameObject);
                        go.GetComponent<Line_IFA>().goFather = gameObject;
                        go.GetComponent<Line_IFA>().depth = depth + 1;
                        go.transform.parent = go.GetComponent<Line_IFA>().goFather.transform;
                    }
                    if (back)
                    {
                        go.GetComponent<Line_IFA>().back = false;
                    }
                    else
                    {
                        go.GetComponent<Line_IFA>().back = true;
                    }
                    if (back == false)
                    {
                        dis = Vector3.Distance(transform.position, hit.point);
                        d = new Plane(hit.normal, hit.point).GetDistanceToPoint(transform.position);
                        m = Mathf.Sqrt(dis * dis - d * d);
                        save = m > 0 ? (Mathf.Tan(Mathf.Asin(m / dis / (hit.collider.gameObject.GetComponent<IFA_Light>().refractivity)))) / m * d : 0;

                        var 空恒间交点 = hit.point - d * hit.normal + (save) * (hit.point - transform.position + d * hit.normal);


                        go.transform.position = hit.point - 0.001f * hit.normal;
                        go.transform.LookAt(空恒间交点);
                        Physics.queriesHitBackfaces = true;
                    }
                    else if (back == true)
                    {
                        dis = Vector3.Distance(transform.position, hit.point);
                        d = new Plane(hit.normal, hit.point).GetDistanceToPoint(transform.position);
                        m = Mathf.Sqrt(dis * dis - d * d);
                        save = m > 0 ? (Mathf.Tan(Mathf.Asin(m / dis * (hit.collider.gameObject.GetComponent<IFA_Light>().refractivity)))) / m * d : 0;

                        var 空恒间交点 = hit.point - d * hit.normal - (save) * (hit.point - transform.position + d * hit.normal);


                        go.transform.position = hit.point - 0.001f * hit.normal;
                        if (m / dis * (hit.collider.gameObject.GetComponent<IFA_Light>().refractivity) > 1)
                        {
                            go.transform.LookAt(2 * hit.point + 2 * d * hit.normal - transform.position);
                            go.GetComponent<Line_IFA>().back = true;
                        }
                        else
                        {
                            go.transform.LookAt(空恒间交点);
                        }
                        Physics.queriesHitBackfaces = false;
                    }
                }
                else if (copies != 0)
                {
                    Destroy(go);
                    copies = 0;
                }
                Line.transform.localScale = new Vector3(0.3f, hit.distance, 0.3f);
            }
            else
            {
                Line.transform.localScale = new Vector3(0.3f, 1200f, 0.3f);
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
        else if (this.isInterference)
        {
            // isInterference repeats the isIce trace and does nothing to layer 20 or 24 objects.
            RaycastHit hit;
            if (Physics.Raycast(transform.position, transform.forward, out hit, 1200f, Camera.main.cullingMask))
            {
                FXef.transform.position = hit.point;
                FXef.SetActive(true);
                record = hit.collider.gameObject.layer;
                if (hit.collider.gameObject.layer == 6 && depth < 100)
                {
                    if (copies == 0)
                    {
                        copies += 1;
                        go = Instantiate(gameObject);
                        go.GetComponent<Line_IFA>().goFather = gameObject;
                        go.GetComponent<Line_IFA>().depth = depth + 1;
                        go.transform.parent = go.GetComponent<Line_IFA>().goFather.transform;
                    }
                    go.GetComponent<Line_IFA>().back = back;

                    go.transform.position = hit.point;
                    go.transform.LookAt(2 * hit.point + 2 * new Plane(hit.normal, hit.point).GetDistanceToPoint(transform.position) * hit.normal - transform.position);
                    Physics.queriesHitBackfaces = false;
                }
                else if (hit.collider.gameObject.layer == 7 && depth < 100)
                {
                    if (copies == 0)
                    {
                        copies += 1;
                        go = Instantiate(gameObject);
                        go.GetComponent<Line_IFA>().goFather = gameObject;
                        go.GetComponent<Line_IFA>().depth = depth + 1;
                        go.transform.parent = go.GetComponent<Line_IFA>().goFather.transform;
                    }
                    if (back)
                    {
                        go.GetComponent<Line_IFA>().back = false;
                    }
                    else
                    {
                        go.GetComponent<Line_IFA>().back = true;
                    }
                    if (back == false)
                    {
                        dis = Vector3.Distance(transform.position, hit.point);
                        d = new Plane(hit.normal, hit.point).GetDistanceToPoint(transform.position);
                        m = Mathf.Sqrt(dis * dis - d * d);
                        save = m > 0 ? (Mathf.Tan(Mathf.Asin(m / dis / (hit.collider.gameObject.GetComponent<IFA_Light>().refractivity)))) / m * d : 0;

                        var 空恒间交点 = hit.point - d * hit.normal + (save) * (hit.point - transform.position + d * hit.normal);


                        go.transform.position = hit.point - 0.001f * hit.normal;
                        go.transform.LookAt(空恒间交点);
                        Physics.queriesHitBackfaces = true;
                    }
                    else if (back == true)
                    {
                        dis = Vector3.Distance(transform.position, hit.point);
                        d = new Plane(hit.normal, hit.point).GetDistanceToPoint(transform.position);
                        m = Mathf.Sqrt(dis * dis - d * d);
                        save = m > 0 ? (Mathf.Tan(Mathf.Asin(m / dis * (hit.collider.gameObject.GetComponent<IFA_Light>().refractivity)))) / m * d : 0;

                        var 空恒间交点 = hit.point - d * hit.normal - (save) * (hit.point - transform.position + d * hit.normal);


                        go.transform.position = hit.point - 0.001f * hit.normal;
                        if (m / dis * (hit.collider.gameObject.GetComponent<IFA_Light>().refractivity) > 1)
                        {
                            go.transform.LookAt(2 * hit.point + 2 * d * hit.normal - transform.position);
                            go.GetComponent<Line_IFA>().back = true;
                        }
                        else
                        {
                            go.transform.LookAt(空恒间交点);
                        }
                        Physics.queriesHitBackfaces = false;
                    }
                }
                else if (copies != 0)
                {
                    Destroy(go);
                    copies = 0;
                }
                Line.transform.localScale = new Vector3(0.3f, hit.distance, 0.3f);
            }
            else
            {
                Line.transform.localScale = new Vector3(0.3f, 1200f, 0.3f);
                FXef.SetActive(false);
                Physics.queriesHitBackfaces = false;
                if (copies != 0)
                {
                    Destroy(go);
                    copies = 0;
                }
            }
            // saveSee is written only inside a mode branch, so with no mode flag set it keeps its
            // previous value.
            saveSee = Physics.queriesHitBackfaces;
        }

    }
    
}
