/*
 * Base game entity that moves by constant-acceleration kinematics, plays hand-stepped animations
 * and turns its authored child colliders into Polygon2D, Box and Sphere shapes for hit tests.
 * UpdateEntity advances one tick and, through SetPosition, restarts the motion section, so each
 * tick integrates from the end of the previous one. oldPosition keeps the start of that step for
 * the swept polygon test in Collide. Collider lists are cached on the entity and rebuilt in place,
 * so GetAllColliders only combines what the specific getters produced last. CheckCollideGoal and
 * CheckIsInBoundary compare the position against the static cageBoundary, which must be set before
 * they run.
 */
using UnityEngine;
using System.Collections.Generic;
using Pk2Proto;
using Google.Protobuf;
using System;
public class AnimationEventParas
{
    public AnimationEventParas()
    { }
    public int ElapsedTime { get; set; }
    public string Name { get; set; }
}
public abstract class Entity : MonoBase
{
    const float DELTA_TIME_FACTOR = 10;
    protected Vector3 direction;
    /// <summary>
    /// Position at the start of the last UpdateEntity step; Collide uses the segment from here to
    /// m_position.
    /// </summary>
    public Vector3 oldPosition;
    /// <summary>
    /// Milliseconds since the current motion section began, accumulated from PK2.Time.DeltaTimeMs.
    /// </summary>
    protected float elpaseTime;
    protected Vector3 startPosition;
    protected Vector3 m_position;
    protected Vector3 startSpeed;
    /// <summary>
    /// Per-tick rotation, pre-multiplied onto the transform in UpdateEntity; identity means no
    /// spin.
    /// </summary>
    public Quaternion rotateSpeed;
    protected Vector3 acceleration;
    protected Vector3 speed;
    /// <summary>
    /// When true, SetPosition leaves the transform alone and OnRenderUpdate eases it toward
    /// m_position instead.
    /// </summary>
    bool interpolateInView;
    public string lastSetStackTrace;
    Quaternion m_rotation;
    List<ICollider> allColliders = new List<ICollider>();
    protected List<Polygon2D> allPolygon2dColliders = new List<Polygon2D>();
    List<Transform> polyColliders;
    List<Collider2D> collider2ds = new List<Collider2D>();
    List<Mesh> quadMeshs = new List<Mesh>();

    protected List<Box> allBoxs = new List<Box>();
    List<Transform> allBoxColliders;
       
    protected List<Sphere> allSpheres = new List<Sphere>();
    protected Animator animator;
    AnimationId m_currentAnimationId;
    public string CurrentAniName;
    /// <summary>
    /// Static, so one cage is shared by all entities.
    /// </summary>
    public static WorldSquare cageBoundary;
    
    public abstract Etype GetEntityType();
    protected Entity()
    {
    }
    
    public virtual void Awake()
    {
        StartNewSection();
        m_position = transform.GetPosition();
        m_rotation = transform.GetRotation();
        startPosition = m_position;
        rotateSpeed = Quaternion.identity;
    }
    public bool IsKinematic { get; set; }
    public void SetRotateSpeed(Quaternion q)
    {
        rotateSpeed = q;
    }
    public Vector3 Acceleration
    {
        get { return acceleration; }
        set
        {
            acceleration = value;
            // Changing acceleration restarts the section from the current position and speed, so
            // the new value only shapes motion from here on.
            StartNewSection();
        }
    }
    public virtual Vector3 Scale
    {
        get
        {
            return transform.localScale;
        }
        set
        {
            transform.localScale = value;
        }
    }
    public Vector3 Speed
    {
        get { return speed; }
        set
        {
            speed = value;
            StartNewSection();
        }
    }

    /// <summary>
    /// Makes the current position and speed the origin of a new constant-acceleration section; the
    /// position, speed and acceleration setters all call it.
    /// </summary>
    protected void StartNewSection()
    {
        startPosition = m_position;
        startSpeed = Speed;
        elpaseTime = 0;
    }

    public void UpdateEntity()
    {
        // Saved before the step so the swept collision test can span this tick.
        oldPosition = m_position;
        elpaseTime = elpaseTime + PK2.Time.DeltaTimeMs;
        if (elpaseTime != 33f)
        {
            Debug.Log(elpaseTime);
        }
            // Kinematics p = p0 + v0·t + a·t²/2 with t in milliseconds; for example, speed (0.01,
            // 0, 0) per ms, no acceleration and a 33 ms tick move the entity 0.33 along x.
            m_position = startPosition + startSpeed * elpaseTime + acceleration * elpaseTime * elpaseTime * 0.5f;
            speed =  startSpeed + acceleration * elpaseTime;
            // SetPosition also calls StartNewSection, so elpaseTime is back to 0 after every tick
            // and the next step integrates from this position and speed, not from the original
            // launch.
            SetPosition(m_position);
        if (rotateSpeed != Quaternion.identity)
        {
            // rotateSpeed is multiplied on the left, so the spin is about world axes, applied once
            // per tick.
            Quaternion q = rotateSpeed * transform.rotation;
            transform.rotation = q;
        }
    }
    public bool InterpolateInView
    {
        get { return interpolateInView; }
        set { interpolateInView = value; }
    }
    public void SetPosition(Vector3 p)
    {
        m_position = p;
        if (!InterpolateInView)
        {
            transform.SetPosition(p);
        }
        StartNewSection();
    }
    public override void OnRenderUpdate()
    {
        if (InterpolateInView)
        {
            base.OnRenderUpdate();
            // Eases the view toward the logical position: with Time.deltaTime 0.016 the transform
            // covers 16% of the remaining gap this frame.
            transform.position =  Vector3.Lerp(transform.position, GetPosition().ToUnityVector3(), Time.deltaTime * DELTA_TIME_FACTOR);
        }
    }
    public Quaternion GetRotateSpeed()
    {
        return rotateSpeed;
    }
    public Vector3 GetPosition()
    {
        return m_position;
    }
    public void SetRotation(Quaternion q)
    {
        m_rotation = q;
        transform.rotation = q.ToUnityRotation();
    }
    public Quaternion GetRotation()
    {
        return m_rotation;
    }
    /// <summary>
    /// Extrapolates from the current speed and acceleration without changing state; time uses the
    /// tick's unit, milliseconds.
    /// </summary>
    public Vector3 GetFuturePosition(float time)
    {
        return m_position + speed * time + acceleration * time * time * 0.5f;
    }
    public void SetScale(Vector3 scale)
    {
        transform.localScale = scale.ToUnityVector3();
    }
    public void SetUnityScale(Vector3 scale)
    {
        transform.localScale = scale;
    }
    public virtual void ReciveMessage(IMessage message)
    { }
    public virtual List<ICollider> GetAllColliders()
    {
        // Reuses one list and fills it from the cached polygon, box and sphere lists without
        // refreshing them, so call the specific getters first to get current shapes. Every call
        // returns the same list instance.
        allColliders.Clear();
        allColliders.AddRange(allPolygon2dColliders.ToArray());
        allColliders.AddRange(allBoxs.ToArray());
        allColliders.AddRange(allSpheres.ToArray());
        return allColliders;
    }
    public virtual List<Polygon2D> GetAllPolygonColliders()
    {
        if (polyColliders == null)
        {
            // First call only: children whose name contains lower-case "col" are cached together
            // with their Collider2D and one new Polygon2D each, all at matching indexes for
            // TransformToSolidColRect.
            polyColliders = transform.GetChilds(t => t.name.Contains("col"));
            if (polyColliders == null)
            {
                polyColliders = new List<Transform>();
            }
            foreach (var t in polyColliders)
            {
                Collider2D c2d = t.GetComponent<Collider2D>();
                collider2ds.Add(c2d);
                allPolygon2dColliders.Add(new Polygon2D());
            }
        }
        if (polyColliders != null)
        {
            // Polygons are rewritten in place on every call so they follow the moving transforms.
            for (int i = 0; i < polyColliders.Count; i++)
            {
                TransformToSolidColRect(polyColliders[i], i);
            }
        }
        return allPolygon2dColliders;

    }

    public void TransformToSolidColRect(Transform t, int index)
    {
        // A child without a 2D collider stores null here; neither branch then runs, and its
        // polygon is left as created.
        Collider2D collider2d = collider2ds[index];
        PolygonCollider2D pc2 = collider2d as PolygonCollider2D;
        BoxCollider2D bc2 = collider2d as BoxCollider2D;
        if (pc2 != null)//说明是多边形
        {
            Polygon2D p2d = allPolygon2dColliders[index];
            p2d.Name = t.name;
            p2d.rect.Clear();
            // rect holds the transform's world x first, then pairs of scaled (-x, y) vertex
            // coordinates; Collide reads rect[0] as the plane and the pairs as the outline.
            p2d.rect.Add(t.GetPosition().x);
            for (int i = 0; i < pc2.points.Length; i++)
            {
                Vector3 v3 = t.TransformPoint(pc2.points[i]);
                p2d.rect.Add(-v3.x * Constants.COORDINATE_SCALE);
                p2d.rect.Add(v3.y * Constants.COORDINATE_SCALE);
            }
            p2d.IsTrigger = pc2.isTrigger;

        }
        else if (bc2 != null)//如果是一个矩形
        {
            Polygon2D p2d = allPolygon2dColliders[index];
            p2d.Name = t.name;
            p2d.rect.Clear();
            p2d.rect.Add(t.GetPosition().x);
            Vector2 offset = bc2.offset;
            Vector3 extents = bc2.size / 2;
            // The four corners run top-left, top-right, bottom-right, bottom-left around the
            // offset in local space, then go to world space.
            Vector3 p1 = t.TransformPoint(offset.x - extents.x, offset.y + extents.y, 0);
            Vector3 p2 = t.TransformPoint(offset.x + extents.x, offset.y + extents.y, 0);
            Vector3 p3 = t.TransformPoint(offset.x + extents.x, offset.y - extents.y, 0);
            Vector3 p4 = t.TransformPoint(offset.x - extents.x, offset.y - extents.y, 0);
            p2d.rect.Add(-p1.x * Constants.COORDINATE_SCALE);
            p2d.rect.Add(p1.y * Constants.COORDINATE_SCALE);
            p2d.rect.Add(-p2.x * Constants.COORDINATE_SCALE);
            p2d.rect.Add(p2.y * Constants.COORDINATE_SCALE);
            p2d.rect.Add(-p3.x * Constants.COORDINATE_SCALE);
            p2d.rect.Add(p3.y * Constants.COORDINATE_SCALE);
            p2d.rect.Add(-p4.x * Constants.COORDINATE_SCALE);
            p2d.rect.Add(p4.y * Constants.COORDINATE_SCALE);
            p2d.IsTrigger = bc2.isTrigger;
        }

    }
    public void RefreshCollider()
    {
        // Clears only the polygon caches, so the next GetAllPolygonColliders call rescans the
        // children; the cached box transforms are kept.
        allPolygon2dColliders.Clear();
        collider2ds.Clear();
        polyColliders = null;
    }
    public virtual List<Box> GetAllBoxColliders()
    {
        allBoxs.Clear();
        if (allBoxColliders == null)
        {
            // Box children are found once by the case-sensitive "Col" prefix; the boxes themselves
            // are rebuilt on each call from the current world pose.
            allBoxColliders = transform.GetChilds(t => t.name.StartsWith("Col"));
        }
        if (allBoxColliders != null)
        {
            foreach (var bt in allBoxColliders)
            {
                Box box = new Box();
                box.Center = bt.transform.position;
                box.Rotation = bt.transform.rotation;
                // Half the local scale, as for a unit cube: localScale (2, 1, 4) gives extents (1,
                // 0.5, 2).
                box.Extends = 0.5f * bt.transform.localScale;
                allBoxs.Add(box);
            }
        }
        return allBoxs;
    }
    public virtual List<Sphere> GetAllSphereColliders()
    {
        // The base entity has no spheres, so this list comes back empty.
        allSpheres.Clear();
        return allSpheres;
    }
    /// <summary>
    /// Hit when the centre crossed the polygon's plane x = rect[0] this tick and a circle of radius
    /// there touches the polygon's (y, z) outline; penetrated is set when the centre went through it.
    /// </summary>
    protected bool Collide(Polygon2D polygon, float radius, ref bool penetrated, ref Vector3 collidePoint, out Vector3 normal)
    {
        normal = Vector3.zero;
        // rect needs the plane x plus at least three vertex pairs (more than 6 values); otherwise
        // px is NaN, the product test below is false and the method returns false.
        float px = polygon.rect.Count > 6 ? polygon.rect[0] : float.NaN;
        // A hit needs the old and new x on opposite sides of the plane or on it, and a real change
        // in x, which also rules out division by zero below.
        if (!((oldPosition.x - px) * (m_position.x - px) <= 0) || oldPosition.x == m_position.x)
        {
            return false;
        }
        // Crossing point along this tick's segment: old x 1, new x -1 and plane x 0 give t = 0.5,
        // the midpoint.
        Vector3 hit = Vector3.Lerp(oldPosition, m_position, (px - oldPosition.x) / (m_position.x - oldPosition.x));
        Polygon poly = new Polygon();
        // Consecutive value pairs after rect[0] become the vertices; a trailing odd value is
        // ignored.
        for (int i = 1; i + 1 < polygon.rect.Count; i += 2)
        {
            poly.Points.Add(new Vector2(polygon.rect[i], polygon.rect[i + 1]));
        }
        if (!IsCollide(new Vector2(hit.y, hit.z), radius, poly, ref penetrated, ref normal))
        {
            return false;
        }
        collidePoint = hit;
        return true;
    }
    private bool IsCollide(Vector2 center, float radius, Polygon poly, ref bool collideInside, ref Vector3 normal)
    {
        // For each edge, the flag is set when every other vertex projects on the same side of the
        // centre as the edge does, that is, when the centre lies beyond that edge; for a convex
        // outline it stays false only when the centre is inside.
        bool collisionInside = false;
        for (int i = 0; i < poly.Points.Count; i++)
        {
            Vector2 normal1 = new Vector2(poly.Points[(i + 1) % poly.Points.Count].y - poly.Points[i].y,
                          poly.Points[i].x - poly.Points[(i + 1) % poly.Points.Count].x);
            bool inside = true;
            float projectedCenter = Vector2.Dot(normal1, center);
            float projectedPoint = Vector2.Dot(normal1, poly.Points[i]);
            for (int j = 0; j < poly.Points.Count; j++)
            {
                if ((i + 1) % poly.Points.Count == j || i == j)
                {
                    continue;
                }
                float projectedOtherPoint = Vector2.Dot(normal1, poly.Points[j]);
                if ((projectedOtherPoint > projectedCenter) != (projectedPoint > projectedCenter))
                {
                    inside = false;
                    break;
                }
            }
            if (inside)
            {
                collisionInside = true;
                break;
            }
        }

        if (!collisionInside)
        {
            // Centre inside the outline: reported as penetrated and as a hit, with the normal left
            // at zero.
            collideInside = true;
            return true;
        }
        float shortestDistSquare = float.MaxValue;
        Vector2 shortestNormal = Vector2.zero;
        // Otherwise find the nearest point of the outline: a vertex when the centre projects
        // before or past an edge, else the perpendicular foot, using squared distances throughout.
        for (int i = 0; i < poly.Points.Count; i++)
        {
            Vector2 lineToCirlce = center - poly.Points[i];
            Vector2 nextlineToCirlce = center - poly.Points[(i + 1) % poly.Points.Count];
            Vector2 line = poly.Points[(i + 1) % poly.Points.Count] - poly.Points[i];
            if (Vector2.Dot(lineToCirlce, line) < 0)
            {
                float distSqu = lineToCirlce.sqrMagnitude;
                if (distSqu < shortestDistSquare)
                {
                    shortestDistSquare = distSqu;
                    shortestNormal = lineToCirlce;
                }
            }
            else if (Vector2.Dot(nextlineToCirlce, line) > 0)
            {
                float distSqu = nextlineToCirlce.sqrMagnitude;
                if (distSqu < shortestDistSquare)
                {
                    shortestDistSquare = distSqu;
                    shortestNormal = nextlineToCirlce;
                }
            }
            else
            {
                // 2D cross product; its square divided by the squared edge length is the squared
                // distance from the centre to the edge's line.
                float cross = (lineToCirlce.x * line.y) - (lineToCirlce.y * line.x);
                float crossSqu = cross * cross;
                if (crossSqu / line.sqrMagnitude < shortestDistSquare)
                {
                    shortestDistSquare = crossSqu / line.sqrMagnitude;
                    float lenth = Vector2.Dot(lineToCirlce, line);
                    shortestNormal = center - (poly.Points[i] + line * (lenth / line.sqrMagnitude));
                }
            }
        }
        // A hit needs the nearest distance strictly below the radius; exact touching is not a hit.
        if (shortestDistSquare >= radius * radius)
        {
            return false;
        }
        normal.x = 0;
        // The 2D outline is in (y, z), so the unnormalized vector from the nearest point to the
        // centre maps onto those axes, with x set to 0.
        normal.y = shortestNormal.x;
        normal.z = shortestNormal.y;
        return true;
    }
    public static bool IntersectSphereBox(Sphere sphere, Box box, ref Vector3 normal, ref Vector3 contactPoint)
    {
        Vector3 spherCenterOffBox = sphere.Center - box.Center;
        // Rotation-only matrix; its inverse turns the centre offset into box-local axes, where the
        // extents are axis-aligned.
        Matrix4x4 boxSpaceMatrix = Matrix4x4.TRS(Vector3.zero, box.Rotation, Vector3.one);
        Vector3 centerOffBox = boxSpaceMatrix.inverse.MultiplyVector(spherCenterOffBox);
        bool outSide = false;
        // Clamping each axis to the extents gives the box point nearest the centre; outSide
        // records whether any axis was clamped.
        if (centerOffBox.x < -box.Extends.x)
        {
            outSide = true;
            centerOffBox.x = -box.Extends.x;
        }
        else if (centerOffBox.x > box.Extends.x)
        {
            outSide = true;
            centerOffBox.x = box.Extends.x;
        }
        if (centerOffBox.y < -box.Extends.y)
        {
            outSide = true;
            centerOffBox.y = -box.Extends.y;
        }
        else if (centerOffBox.y > box.Extends.y)
        {
            outSide = true;
            centerOffBox.y = box.Extends.y;
        }
        if (centerOffBox.z < -box.Extends.z)
        {
            outSide = true;
            centerOffBox.z = -box.Extends.z;
        }
        else if (centerOffBox.z > box.Extends.z)
        {
            outSide = true;
            centerOffBox.z = box.Extends.z;
        }
        //得到相对于世界空间的点
        Vector3 newOffPoint = boxSpaceMatrix.MultiplyVector(centerOffBox);
        contactPoint = box.Center + newOffPoint;
        Vector3 normalSquare = sphere.Center - contactPoint;
        // Unnormalized, and zero when the centre is inside the box.
        normal = normalSquare;
        if (outSide)
        {
            Vector3 offPonitToCen = boxSpaceMatrix.MultiplyVector(centerOffBox);
            Vector3 newOffPonitToCen = spherCenterOffBox - offPonitToCen;
            float distSquare = newOffPonitToCen.sqrMagnitude;
            float sphereRadiusSquare = sphere.Radius * sphere.Radius;
            // Only a centre outside the box can miss: the squared distance to the clamped point is
            // compared with the squared radius, and touching counts as a hit. A centre inside
            // always returns true.
            if (distSquare > sphereRadiusSquare)
            {
                return false;
            }
        }

        return true;
    }
    public virtual Animator Animator
    {
        get
        {
            if (animator == null)
            {
                // Searches inactive children too and disables the Animator it finds, so the
                // Animator advances only through the explicit Update calls in this class.
                animator = GetComponentInChildren<Animator>(true);
                if (animator != null)
                {
                    animator.enabled = false;
                }
            }
            return animator;
        }
    }
    public void UpdateAnimator(float deltaTime)
    {
        if (Animator == null)
        {
            return;
        }
        // Steps the disabled animator by hand, skipping it while its object is inactive.
        if (Animator.gameObject.activeInHierarchy)
        {
            Animator.Update(deltaTime);
        }
    }
    public void PlayAnimation()
    {
        if (!string.IsNullOrEmpty(CurrentAnimationName))
        {
            // Restarts the clip from 0 and advances it by one fixed tick, in seconds.
            Animator.Play(CurrentAnimationName, -1, 0);
            Animator.Update(PK2.Time.DeltaTimeS);
        }
    }

    public AnimationId CurrentAnimationId
    {
        get { return m_currentAnimationId; }
    }
    public string CurrentAnimationName { get; set; }

    public void AnimToStart()
    {
        if (string.IsNullOrEmpty(CurrentAnimationName))
        {
            return;
        }
        Animator.Play(CurrentAnimationName, -1, 0);
        // Update(0) applies the first frame's pose at once without advancing time.
        Animator.Update(0);
    }
    public void SetAnimationClip(AnimationId animationId, bool autoPlay = true, float time = -1f, Action<AnimationEventInfo> callBack = null, bool useNorTime = true)
    {
        // The ID is mapped to a state name and played through the string overload; CurrentAniName
        // and CurrentAnimationName both end up holding that name.
        CurrentAniName = AnimationManager.Instance.AnimationIdToName(animationId);
        SetAnimationClip(CurrentAniName, autoPlay);
        m_currentAnimationId = animationId;
        // A time of -1 means no timed event; otherwise useNorTime chooses which AnimationEventInfo
        // constructor, and so which argument order, receives time.
        if (time != -1)
        {
            if (useNorTime)
            {
                AnimationEventInfo aniInfo = new AnimationEventInfo(Animator, time, CurrentAniName, null);
                // The wrapper removes its own registration from AnimationManager before it calls
                // callBack.
                aniInfo.CallBack = (ai) => { AnimationManager.Instance.RemoveAnimationEvent(aniInfo); if (callBack != null) { callBack(aniInfo); } };
                AnimationManager.Instance.AddAnimationEvent(aniInfo);
            }
            else
            {
                AnimationEventInfo aniInfo = new AnimationEventInfo(Animator, CurrentAniName, time, null);
                aniInfo.CallBack = (ai) => { AnimationManager.Instance.RemoveAnimationEvent(aniInfo);  if (callBack != null) { callBack(aniInfo); } };
                AnimationManager.Instance.AddAnimationEvent(aniInfo);
            }
        }
    }
    public void SetAnimationClip(AnimationId animationId, float normalizedTime)
    {
        CurrentAniName = AnimationManager.Instance.AnimationIdToName(animationId);
        m_currentAnimationId = animationId;
        // Jumps straight to normalizedTime on layer 0, and Update(0) applies that pose at once.
        Animator.Play(CurrentAniName, 0, normalizedTime);
        Animator.Update(0);
        CurrentAnimationName = CurrentAniName;
    }
    public void CrossFaceClip(AnimationId animationId, float faceTime)
    {
        CurrentAniName = AnimationManager.Instance.AnimationIdToName(animationId);
        m_currentAnimationId = animationId;
        // Cross-fades over faceTime on layer 0; Update(0) applies the first blended pose.
        Animator.CrossFade(CurrentAniName, faceTime, 0);
        Animator.Update(0);
        CurrentAnimationName = CurrentAniName;
    }
    public void CrossFaceClip(AnimationId animationId, float faceTime, float norTargetTime)
    {
        CurrentAniName = AnimationManager.Instance.AnimationIdToName(animationId);
        m_currentAnimationId = animationId;
        Animator.CrossFade(CurrentAniName, faceTime, 0, norTargetTime);
        Animator.Update(0);
        CurrentAnimationName = CurrentAniName;
    }
    protected virtual void SetAnimationClip(string animationName, bool autoPlay = true)
    {
        if (autoPlay)
        {
            Animator.Play(animationName, 0, 0f);
            Animator.Update(0);
        }
        CurrentAnimationName = animationName;
    }
    public string GetAnimationCurrentName()
    {
        return this.CurrentAniName;
    }
    public string AnimationIdToName(AnimationId id)
    {
        return AnimationManager.Instance.AnimationIdToName(id);
    }
    public AnimationClip GetCurrentAnimationClip()
    {
        // Matches CurrentAniName against the controller's clips by name and returns null when no
        // clip matches.
        for (int i = 0; i < Animator.runtimeAnimatorController.animationClips.Length; i++)
        {
            AnimationClip animationClip = Animator.runtimeAnimatorController.animationClips[i];
            if (animationClip.name.Equals(this.CurrentAniName))
            {
                return animationClip;
            }
        }
        return null;
    }
    public float GetAnimationPercent()
    {
        float percent = Animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
        // Clamped, so a looping state past its first cycle reads as 1; for example, normalizedTime
        // 1.3 gives 1.
        return Mathf.Clamp01(percent);
    }
    public AnimationId GetAnimationCurrentClipId()
    {
        return this.m_currentAnimationId;
    }
    public bool CheckCollideGoal(float BallRadius)
    {
        // Back of the cage, with LeftBottom.x as the x limit. The position is corrected before
        // Speed is assigned because the Speed setter starts a new section from m_position; the
        // transform itself only moves at the next SetPosition.
        if (m_position.x > cageBoundary.LeftBottom.x)
        {
            m_position = new Vector3(m_position.x - BallRadius, m_position.y, m_position.z);
            // The bounce factors come from the shooter config keys, and z speed is kept.
            Speed = new Vector3(Speed.x * Player.GetShooterConfig<float>("ReboundSpeedX"), Speed.y * Player.GetShooterConfig<float>("ReboundBackNetSpeedScaleY"), speed.z);

            return true;
        }
        else if (m_position.y > cageBoundary.LeftBottom.y || m_position.y < cageBoundary.RightBottom.y)
        {
            // Sides: LeftBottom.y is the upper and RightBottom.y the lower y limit; the position
            // moves back inside by one radius and y speed is zeroed.
            if (m_position.y > cageBoundary.LeftBottom.y)
            {
                m_position = new Vector3(m_position.x, m_position.y - BallRadius, m_position.z);
            }
            else
            {
                m_position = new Vector3(m_position.x, m_position.y + BallRadius, m_position.z);
            }
            Speed = new Vector3(speed.x, 0, speed.z);
            return true;
        }
        else if (m_position.z > cageBoundary.LeftTop.z)
        {
            // Top: z is pulled back by one radius and z speed is zeroed.
            m_position.z -= BallRadius;
            Speed =new Vector3(speed.x, speed.y, 0);
        }
        // Reached when no limit was crossed or after the top correction; only the back and side
        // cases return true.
        return false;

    }
    public bool CheckIsInBoundary()
    {
        // Inside means below the top z and between the lower and upper y limits, inclusive; x is
        // not checked.
        if (m_position.z < cageBoundary.LeftTop.z)
        {
            if (m_position.y <= cageBoundary.LeftBottom.y && m_position.y >= cageBoundary.RightBottom.y)
            {
                return true;
            }
        }
        return false;
    }
}
/// <summary>
/// Vertex list that Collide builds from a Polygon2D's value pairs.
/// </summary>
class Polygon
{
    public Polygon()
    {
        Points = new List<Vector2>();
    }
    public List<Vector2> Points { get; set; }
}
/// <summary>
/// Four named corners; CheckCollideGoal and CheckIsInBoundary read only single coordinates of
/// LeftBottom, RightBottom and LeftTop.
/// </summary>
public class WorldSquare
{
    public WorldSquare()
    {
    }
    public WorldSquare(Vector3 leftTop,Vector3 rightTop,Vector3 rightBottom,Vector3 leftBottom)
    {
        LeftTop = leftTop;
        RightTop = rightTop;
        RightBottom = rightBottom;
        LeftBottom = leftBottom;
    }
    public Vector3 LeftTop { get; set; }
    public Vector3 RightTop { get; set; }
    public Vector3 RightBottom { get; set; }
    public Vector3 LeftBottom { get; set; }
    public override string ToString()
    {
        return "leftTop:" + LeftTop + "rightTop:" + RightTop + "RightBottom:" + RightBottom + "LeftBottom:" + LeftBottom;
    }
}
