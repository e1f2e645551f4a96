/*
 * Holds one bullet's configuration: plain typed values behind get/set pairs, plus a few text
 * fields whose setters parse the text into ready-to-use values. HitTagBitMask turns '|'-separated
 * enum names into hitTags flags. FixedDirection, RushPosition and HitPointOffset turn an x_y_z
 * integer triple into a Vector3. MinPathPoints and MaxPathPoints turn '|'-separated triples into
 * the minPaths and maxPaths lists. The derived values change only when those setters run, so
 * writing the backing string fields directly, as Unity's serializer does, leaves them as they
 * were.
 */
using UnityEngine;

using System.Collections.Generic;

[System.Serializable]
public class ResBullet
{
    [SerializeField]
    private int id;
    [SerializeField]
    private string name;

    [SerializeField]
    private string icon;
    [SerializeField]
    private BulletAttackType bulletAttackType;
    [SerializeField]
    private string hitTagBitMask;
    /// <summary>
    /// Flag combination built by the HitTagBitMask setter from the names in hitTagBitMask. As a
    /// public field of a Serializable class, Unity saves it with the string, so it keeps its value
    /// when the object is loaded without the setter running.
    /// </summary>
    public EObjectHitTags hitTags;
    [SerializeField]
    private bool isHitDestroy;
    [SerializeField]
    private bool needShake;
    [SerializeField]
    private bool isLookAtTarget;
    [SerializeField]
    private int delayTime;
    /// <summary>
    /// Starts at -1 when no value is supplied, unlike the other numeric fields, which start at 0.
    /// </summary>
    [SerializeField]
    private int destroyTime = -1;
    [SerializeField]
    private float offSetX;
    [SerializeField]
    private float offSetY;
    [SerializeField]
    private float initY;
    [SerializeField]
    private float bezierHeight;
    [SerializeField]
    private int maxReboundNum;
    [SerializeField]
    private float reboundMaxRatio;
    [SerializeField]
    private float reboundMinusRatio;
    [SerializeField]
    private bool isVerticalDrop;
    [SerializeField]
    private float gravity;
    [SerializeField]
    private bool isLimitHeight;
    [SerializeField]
    private float limitHeight;
    /// <summary>
    /// Unit-length direction derived by the FixedDirection setter; it is zero when the text is not
    /// a three-part triple.
    /// </summary>
    public Vector3 FixedDirectionVec;
    [SerializeField]
    private string fixedDirection;
    [SerializeField]
    private float traceMaxTime;
    [SerializeField]
    private float traceMinDistance;
    [SerializeField]
    private float traceMaxDistance;
    [SerializeField]
    private float traceQuitType;
    [SerializeField]
    private float traceMotionType;
    [SerializeField]
    private float traceQuitActionType;
    [SerializeField]
    private float missTargetDistence;
    /// <summary>
    /// Vector parsed by the RushPosition setter and kept at full length, not normalized.
    /// </summary>
    public Vector3 RushPositionVec;
    [SerializeField]
    private string rushPosition;
    /// <summary>
    /// Vector parsed by the HitPointOffset setter, not normalized.
    /// </summary>
    public Vector3 HitPointOffsetVec;
    [SerializeField]
    private string hitPointOffset;
    /// <summary>
    /// The fields from here through isTurnOff are private and have no SerializeField, so Unity does
    /// not save them. They hold values only after their properties are set at runtime.
    /// </summary>
    private bool isFixedPos;
    private string minPathPoints;
    private string maxPathPoints;
    private float minSpeed;
    private float maxSpeed;
    private float duration;
    private float quakeRange;
    private float quakeTime;
    private bool isTurnOff;

    /// <summary>
    /// Point lists rebuilt by the MinPathPoints and MaxPathPoints setters. A malformed point is
    /// stored as Vector3.zero, so list indices stay aligned with the pieces of the text.
    /// </summary>
    public List<Vector3> minPaths = new List<Vector3>();
    public List<Vector3> maxPaths = new List<Vector3>();

    #region Accessors

    public int ID
    {
        get
        {
            return id;
        }
        set
        {
            id = value;
        }
    }

    public string Name
    {
        get
        {
            return name;
        }
        set
        {
            name = value;
        }
    }

    public string Icon
    {
        get
        {
            return icon;
        }
        set
        {
            icon = value;
        }
    }

    public BulletAttackType BulletAttackType
    {
        get
        {
            return bulletAttackType;
        }
        set
        {
            bulletAttackType = value;
        }
    }

    public string HitTagBitMask
    {
        get
        {
            return hitTagBitMask;
        }
        set
        {
            hitTagBitMask = value;
            // Each name between '|' is parsed as an EObjectHitTags member and ORed into hitTags
            // without clearing it first, so flags from an earlier assignment stay set. A text of
            // two names, A|B, sets both the A and B bits. Enum.Parse throws for an unknown or
            // empty name, and a null value throws at Split.
            string[] tag = hitTagBitMask.Split('|');
            if (tag.Length == 0)
            {
                return;
            }
            for (int i = 0; i < tag.Length; ++i)
            {
                hitTags |= (EObjectHitTags)System.Enum.Parse(typeof(EObjectHitTags), tag[i]);
            }
        }
    }

    public bool IsHitDestroy
    {
        get
        {
            return isHitDestroy;
        }
        set
        {
            isHitDestroy = value;
        }
    }

    public bool NeedShake
    {
        get
        {
            return needShake;
        }
        set
        {
            needShake = value;
        }
    }

    public bool IsLookAtTarget
    {
        get
        {
            return isLookAtTarget;
        }
        set
        {
            isLookAtTarget = value;
        }
    }

    public int DelayTime
    {
        get
        {
            return delayTime;
        }
        set
        {
            delayTime = value;
        }
    }

    public int DestroyTime
    {
        get
        {
            return destroyTime;
        }
        set
        {
            destroyTime = value;
        }
    }

    public float OffSetX
    {
        get
        {
            return offSetX;
        }
        set
        {
            offSetX = value;
        }
    }

    public float OffSetY
    {
        get
        {
            return offSetY;
        }
        set
        {
            offSetY = value;
        }
    }

    public float InitY
    {
        get
        {
            return initY;
        }
        set
        {
            initY = value;
        }
    }

    public float BezierHeight
    {
        get
        {
            return bezierHeight;
        }
        set
        {
            bezierHeight = value;
        }
    }

    public int MaxReboundNum
    {
        get
        {
            return maxReboundNum;
        }
        set
        {
            maxReboundNum = value;
        }
    }

    public float ReboundMaxRatio
    {
        get
        {
            return reboundMaxRatio;
        }
        set
        {
            reboundMaxRatio = value;
        }
    }

    public float ReboundMinusRatio
    {
        get
        {
            return reboundMinusRatio;
        }
        set
        {
            reboundMinusRatio = value;
        }
    }

    public bool IsVerticalDrop
    {
        get
        {
            return isVerticalDrop;
        }
        set
        {
            isVerticalDrop = value;
        }
    }

    public float Gravity
    {
        get
        {
            return gravity;
        }
        set
        {
            gravity = value;
        }
    }

    public bool IsLimitHeight
    {
        get
        {
            return isLimitHeight;
        }
        set
        {
            isLimitHeight = value;
        }
    }

    public float LimitHeight
    {
        get
        {
            return limitHeight;
        }
        set
        {
            limitHeight = value;
        }
    }
    public string FixedDirection
    {
        get
        {
            return fixedDirection;
        }
        set
        {
            fixedDirection = value;
            // The text must be exactly three integers joined by '_'. Any other part count yields
            // Vector3.zero, while three parts that are not integers make int.Parse throw. The
            // result is normalized: "3_0_4" becomes (0.6, 0, 0.8), and "0_0_0" stays zero because
            // Unity returns zero when normalizing a zero vector.
            string[] offset = fixedDirection.Split('_');
            if (offset.Length != 3)
            {
                FixedDirectionVec = Vector3.zero;
            }
            else
            {
                FixedDirectionVec = new Vector3(int.Parse(offset[0]), int.Parse(offset[1]), int.Parse(offset[2])).normalized;
            }
        }
    }
    public float TraceMaxTime
    {
        get
        {
            return traceMaxTime;
        }
        set
        {
            traceMaxTime = value;
        }
    }
    public float TraceMinDistance
    {
        get
        {
            return traceMinDistance;
        }
        set
        {
            traceMinDistance = value;
        }
    }
    public float TraceMaxDistance
    {
        get
        {
            return traceMaxDistance;
        }
        set
        {
            traceMaxDistance = value;
        }
    }
    public float TraceQuitType
    {
        get
        {
            return traceQuitType;
        }
        set
        {
            traceQuitType = value;
        }
    }
    public float TraceMotionType
    {
        get
        {
            return traceMotionType;
        }
        set
        {
            traceMotionType = value;
        }
    }
    public float TraceQuitActionType
    {
        get
        {
            return traceQuitActionType;
        }
        set
        {
            traceQuitActionType = value;
        }
    }
    public float MissTargetDistence
    {
        get
        {
            return missTargetDistence;
        }
        set
        {
            missTargetDistence = value;
        }
    }
    public string RushPosition
    {
        get
        {
            return rushPosition;
        }
        set
        {
            rushPosition = value;
            // Same x_y_z parsing as FixedDirection, but the vector keeps its length, so "0_5_0"
            // gives (0, 5, 0). A decimal part such as "1.5" makes int.Parse throw.
            string[] rush = rushPosition.Split('_');
            if (rush.Length != 3)
            {
                RushPositionVec = Vector3.zero;
            }
            else
            {
                RushPositionVec = new Vector3(int.Parse(rush[0]), int.Parse(rush[1]), int.Parse(rush[2]));
            }
        }
    }

    public string HitPointOffset {
        get { return hitPointOffset; }
        set {
            hitPointOffset = value;
            // Parsed like RushPosition; a two-part text such as "1_2" falls back to Vector3.zero.
            string[] offset = hitPointOffset.Split('_');
            if (offset.Length != 3) {
                HitPointOffsetVec = Vector3.zero;
            } else {
                HitPointOffsetVec = new Vector3(int.Parse(offset[0]), int.Parse(offset[1]), int.Parse(offset[2]));
            }
        }
    }
    public bool IsFixedPos
    {
        get
        {
            return isFixedPos;
        }
        set
        {
            isFixedPos = value;
        }
    }

    public string MinPathPoints
    {
        get
        {
            return minPathPoints;
        }
        set
        {
            minPathPoints = value;
            // The list is recreated if it was left null, then cleared. Each assignment therefore
            // replaces the earlier points rather than adding to them.
            if (minPaths == null)
            {
                minPaths = new List<Vector3>();
            }
            minPaths.Clear();
            if (!string.IsNullOrEmpty(minPathPoints))
            {
                // Points are separated by '|' and coordinates by '_'. "0_0_0|10_5_0" yields two
                // points, (0,0,0) and (10,5,0); a null or empty text leaves the list empty.
                string[] points = minPathPoints.Split('|');
                for (int i = 0; i < points.Length; i++)
                {
                    string[] point = points[i].Split('_');
                    // A piece with the wrong number of parts becomes Vector3.zero, so the points
                    // after it keep their positions in the list.
                    if (point.Length != 3)
                    {
                        minPaths.Add(Vector3.zero);
                    }
                    else
                    {
                        minPaths.Add(new Vector3(int.Parse(point[0]), int.Parse(point[1]), int.Parse(point[2])));
                    }
                }
            }
        }
    }

    public string MaxPathPoints
    {
        get
        {
            return maxPathPoints;
        }
        set
        {
            maxPathPoints = value;
            // Works exactly like MinPathPoints but fills maxPaths from maxPathPoints.
            if (maxPaths == null)
            {
                maxPaths = new List<Vector3>();
            }
            maxPaths.Clear();
            if (!string.IsNullOrEmpty(maxPathPoints))
            {
                string[] points = maxPathPoints.Split('|');
                for (int i = 0; i < points.Length; i++)
                {
                    string[] point = points[i].Split('_');
                    if (point.Length != 3)
                    {
                        maxPaths.Add(Vector3.zero);
                    }
                    else
                    {
                        maxPaths.Add(new Vector3(int.Parse(point[0]), int.Parse(point[1]), int.Parse(point[2])));
                    }
                }
            }
        }
    }

    public float MinSpeed
    {
        get
        {
            return minSpeed;
        }
        set
        {
            minSpeed = value;
        }
    }

    public float MaxSpeed
    {
        get
        {
            return maxSpeed;
        }
        set
        {
            maxSpeed = value;
        }
    }

    public float Duration
    {
        get
        {
            return duration;
        }
        set
        {
            duration = value;
        }
    }

    public float QuakeRange
    {
        get
        {
            return quakeRange;
        }
        set
        {
            quakeRange = value;
        }
    }

    public float QuakeTime
    {
        get
        {
            return quakeTime;
        }
        set
        {
            quakeTime = value;
        }
    }

    public bool IsTurnOff
    {
        get
        {
            return isTurnOff;
        }
        set
        {
            isTurnOff = value;
        }
    }
    #endregion
}
