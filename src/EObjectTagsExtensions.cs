/*
 * Bit-flag helpers for object tags and hit tags: testing, setting and parsing flags, mapping an
 * object's tags to the hit tags it presents, and deriving which tags it may target. The static
 * constructor builds the Everything masks and the lists of every declared enum value before any
 * member is used. String forms are parsed with Enum.Parse, and any parse failure becomes NULL. The
 * string checks at the end compare exact, case-sensitive tag names.
 */
using System.Collections.Generic;
using UnityEngine;

public static class EObjectTagsExtensions
{
    private static List<EObjectTags> _objectTags = new List<EObjectTags>();
    public static EObjectTags EverythingObejctTag;
    public static EObjectHitTags EverythingObejctHitTag;
    private static List<EObjectHitTags> _objectHitTags = new List<EObjectHitTags>();
    static EObjectTagsExtensions()
    {
        // Lift, Wall and Door are left out of this mask.
        EverythingObejctTag =
        EObjectTags.Hero
        | EObjectTags.Slug
        | EObjectTags.Enemy
        | EObjectTags.NPC
        | EObjectTags.Boss
        | EObjectTags.Ground
        | EObjectTags.Object
        | EObjectTags.SkillObject
        | EObjectTags.BlueTeam
        | EObjectTags.RedTeam
        | EObjectTags.BreakableFloor;

        // This hit mask leaves out SkillObject, Lift, Wall and Door.
        EverythingObejctHitTag =
        EObjectHitTags.HeroBody
        | EObjectHitTags.SlugBody
        | EObjectHitTags.EnemyBody
        | EObjectHitTags.Ground
        | EObjectHitTags.Object
        | EObjectHitTags.BlueTeamBody
        | EObjectHitTags.RedTeamBody
        | EObjectHitTags.BreakableFloor;

        _objectHitTags = new List<EObjectHitTags>();
        // Enum.GetValues returns every declared value, including NULL and any combined values.
        var objecttags = System.Enum.GetValues(typeof(EObjectTags));
        foreach (var objecttag in objecttags)
        {
            _objectTags.Add((EObjectTags)objecttag);
        }

        var objecthittags = System.Enum.GetValues(typeof(EObjectHitTags));
        foreach (var objecthittag in objecthittags)
        {
            _objectHitTags.Add((EObjectHitTags)objecthittag);
        }
    }

    public static List<EObjectTags> ObjectTags { get { return _objectTags; } }
    public static List<EObjectHitTags> ObjectHitTags { get { return _objectHitTags; } }

    public static EObjectTags ConvertTag(this EObjectTags input, string mask)
    {
        try
        {
            // Enum.Parse also accepts comma-separated names and numeric strings; a null, empty or
            // unknown name throws and lands in the catch.
            var _mask = (EObjectTags)System.Enum.Parse(typeof(EObjectTags), mask);
            // The parsed flag is returned only when input shares a bit with it: with input
            // Hero|Enemy, "Enemy" gives Enemy, while "Boss" gives NULL.
            if (input.HasValue(_mask))
            {
                return _mask;
            }
            else
            {
                return EObjectTags.NULL;
            }
        }
        catch
        {
            return EObjectTags.NULL;
        }
    }
    public static EObjectTags ConvertTag(string mask)
    {
        try
        {
            // Unlike the overload above, no input is checked, so any valid name comes back as
            // parsed.
            var _mask = (EObjectTags)System.Enum.Parse(typeof(EObjectTags), mask);
            return _mask;
        }
        catch
        {
            return EObjectTags.NULL;
        }
    }
    public static EObjectHitTags ConvertTag(this EObjectHitTags input, string mask)
    {
        try
        {
            // The input value is ignored; only the string decides the result.
            var _mask = (EObjectHitTags)System.Enum.Parse(typeof(EObjectHitTags), mask);
            return _mask;
        }
        catch
        {
            return EObjectHitTags.NULL;
        }
    }


    public static bool HasValue(this EObjectTags input, EObjectTags mask)
    {
        // True when any bit is shared, not all of them: Hero|Enemy against Enemy|Boss gives true.
        return (input & mask) != 0;
    }
    public static bool HasValue(this EObjectTags input, string tag)
    {
        // The parsed flag already depends on input overlapping it; when parsing fails or the flag
        // is absent, the test runs against NULL.
        var _mask = ConvertTag(input, tag);
        return input.HasValue(_mask);
    }
    /// <summary>
    /// Sets or clears the mask's bits in the caller's variable, which is passed by reference.
    /// </summary>
    public static void SetValue(this ref EObjectTags input, EObjectTags mask, bool val)
    {
        if (val == true)
        {
            input |= mask;
        }
        else
        {
            input &= ~mask;
        }
    }
    public static string GetNameIfContain(this EObjectTags input, EObjectTags mask)
    {
        // Returns null rather than an empty string when no bit of mask is in input.
        if (!input.HasValue(mask))
        {
            return null;
        }
        return mask.ToString();
    }
    public static EObjectHitTags ConvertHitTags(this EObjectTags input)
    {
        // Each source flag maps to one hit flag; Boss and Enemy both map to EnemyBody, and NPC has
        // no hit counterpart. Example: Hero|BlueTeam yields HeroBody|BlueTeamBody.
        var _ret = EObjectHitTags.NULL;

        if (input.HasValue(EObjectTags.Boss) || input.HasValue(EObjectTags.Enemy))
        {
            _ret = _ret | EObjectHitTags.EnemyBody;
        }
        else
        {
            _ret = _ret & ~EObjectHitTags.EnemyBody;
        }

        if (input.HasValue(EObjectTags.Hero))
        {
            _ret = _ret | EObjectHitTags.HeroBody;
        }
        else
        {
            _ret = _ret & ~EObjectHitTags.HeroBody;
        }

        if (input.HasValue(EObjectTags.Slug))
        {
            _ret = _ret | EObjectHitTags.SlugBody;
        }
        else
        {
            _ret = _ret & ~EObjectHitTags.SlugBody;
        }

        if (input.HasValue(EObjectTags.Ground))
        {
            _ret = _ret | EObjectHitTags.Ground;
        }
        else
        {
            _ret = _ret & ~EObjectHitTags.Ground;
        }

        if (input.HasValue(EObjectTags.Object))
        {
            _ret = _ret | EObjectHitTags.Object;
        }
        else
        {
            _ret = _ret & ~EObjectHitTags.Object;
        }
        if (input.HasValue(EObjectTags.SkillObject))
        {
            _ret = _ret | EObjectHitTags.SkillObject;
        }
        else
        {
            _ret = _ret & ~EObjectHitTags.SkillObject;
        }

        if (input.HasValue(EObjectTags.BlueTeam))
        {
            _ret = _ret | EObjectHitTags.BlueTeamBody;
        }
        else
        {
            _ret = _ret & ~EObjectHitTags.BlueTeamBody;
        }

        if (input.HasValue(EObjectTags.RedTeam))
        {
            _ret = _ret | EObjectHitTags.RedTeamBody;
        }
        else
        {
            _ret = _ret & ~EObjectHitTags.RedTeamBody;
        }

        if (input.HasValue(EObjectTags.BreakableFloor))
        {
            _ret = _ret | EObjectHitTags.BreakableFloor;
        }
        else
        {
            _ret = _ret & ~EObjectHitTags.BreakableFloor;
        }

        if (input.HasValue(EObjectTags.Lift))
        {
            _ret = _ret | EObjectHitTags.Lift;
        }
        else
        {
            _ret = _ret & ~EObjectHitTags.Lift;
        }

        if (input.HasValue(EObjectTags.Wall))
        {
            _ret = _ret | EObjectHitTags.Wall;
        }
        else
        {
            _ret = _ret & ~EObjectHitTags.Wall;
        }

        if (input.HasValue(EObjectTags.Door))
        {
            _ret = _ret | EObjectHitTags.Door;
        }
        else
        {
            _ret = _ret & ~EObjectHitTags.Door;
        }


        return _ret;
    }


    public static EObjectTags GetTargetTag(this EObjectTags input)
    {
        var _ret = EObjectTags.NULL;

        // The enemy test comes first, so a value holding both Enemy and Hero takes this branch.
        if (input.HasValue(EObjectTags.Boss) || input.HasValue(EObjectTags.Enemy))
        {
            _ret |= EObjectTags.Hero;
            _ret |= EObjectTags.Slug;

            _ret |= EObjectTags.SkillObject;
        }
        else if (input.HasValue(EObjectTags.Slug) || input.HasValue(EObjectTags.Hero) || input.HasValue(EObjectTags.Object) || input.HasValue(EObjectTags.SkillObject))
        {
            _ret |= EObjectTags.Enemy;
            _ret |= EObjectTags.Boss;

            // Among the friendly sources, only a Slug does not target NPCs.
            if (!input.HasValue(EObjectTags.Slug))
            {
                _ret |= EObjectTags.NPC;
            }

            _ret |= EObjectTags.Object;
        }


        // Team bits flip, so BlueTeam targets RedTeam and the reverse; BlueTeam wins if both are
        // set.
        if (input.HasValue(EObjectTags.BlueTeam))
        {
            _ret |= EObjectTags.RedTeam;
        }
        else if (input.HasValue(EObjectTags.RedTeam))
        {
            _ret |= EObjectTags.BlueTeam;
        }



        // Terrain tags are added for every input. Example: Hero|BlueTeam gives
        // Enemy|Boss|NPC|Object|RedTeam|Ground|BreakableFloor|Lift|Wall|Door.
        _ret |= EObjectTags.Ground;
        _ret |= EObjectTags.BreakableFloor;
        _ret |= EObjectTags.Lift;
        _ret |= EObjectTags.Wall;
        _ret |= EObjectTags.Door;

        return _ret;
    }


    /// <summary>
    /// Same as the EObjectTags overload: true sets the mask's bits and false clears them, on the
    /// caller's variable through ref.
    /// </summary>
    public static void SetValue(this ref EObjectHitTags input, EObjectHitTags mask, bool val)
    {
        if (val == true)
        {
            input |= mask;
        }
        else
        {
            input &= ~mask;
        }
    }

    public static bool HasValue(this EObjectHitTags input, EObjectHitTags mask)
    {
        return (input & mask) != 0;
    }

    public static bool HasValue(this EObjectHitTags input, string maskTag)
    {
        // ConvertTag for hit tags ignores input, so this is true whenever input shares a bit with
        // the parsed flag.
        var _mask = ConvertTag(input, maskTag);
        return input.HasValue(_mask);
    }



    /// <summary>
    /// Exact, case-sensitive match; null or any other string gives false.
    /// </summary>
    public static bool IsGround(this string tag)
    {
        return "BreakableFloor" == tag || "Ground" == tag || "Lift" == tag;
    }
    public static bool IsGroundOrFloor(this string tag)
    {
        // Same as IsGround but also accepts "Floor".
        return "BreakableFloor" == tag || "Ground" == tag || "Lift" == tag || "Floor" == tag;
    }
}
