/*
 * Holds one buff's table row in ResBuff and turns its '|'-joined text cells into ready-to-use
 * values whenever a text property is assigned. The duration, interval and halo-range setters pass
 * their text through MSUtil into int arrays. The halo target setter ORs parsed TargetType names
 * into one flags value. The action setter splits its text into pieces, and ResBuffAction.Init
 * parses each piece into typed fields. Only these setters write the derived fields, so a row must
 * be loaded through the properties, not by writing the backing strings, for the arrays, flags and
 * action list to be filled.
 */
using ICSharpCode.SharpZipLib.Zip;
using Ionic.Zlib;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class ResBuff
{
    [SerializeField]
    int id = -1;
    public int ID { get { return id; } set { id = value; } }
    
    [SerializeField]
    string name;
    public string Name { get { return name; } set { name = value; } }

    [SerializeField]
    string icon;
    public string Icon { get { return icon; } set { icon = value; } }

    [SerializeField]
    string desc;
    public string Desc { get { return desc; } set { desc = value; } }

    [SerializeField]
    int maxLevel = 1;
    public int MaxLevel { get { return maxLevel; } set { maxLevel = value; } }

    [SerializeField]
    bool isVisible;
    public bool IsVisible { get { return isVisible; } set { isVisible = value; } }

    [SerializeField]
    string conflictingName = string.Empty;
    public string ConflictingName { get { return conflictingName; } set { conflictingName = value; } }

    [SerializeField]
    BuffType buffType;
    public BuffType BuffType { get { return buffType; } set { buffType = value; } }

    [SerializeField]
    int maxLayerCount = -1;
    public int MaxLayerCount { get { return maxLayerCount; } set { maxLayerCount = value; } }

    [SerializeField]
    public bool canBeDispel;
    public bool CanBeDispel { get { return canBeDispel; } set { canBeDispel = value; } }

    [SerializeField]
    string durationString;
    /// <summary>
    /// Assigning the text also rebuilds durations: the string and a '|' separator go to
    /// MSUtil.SplitString2Int32s, and the returned array is then passed to MSUtil.InitValues.
    /// Reading returns the text exactly as it was last set.
    /// </summary>
    public string DurationString
    {
        get
        {
            return durationString;
        }
        set
        {
            durationString = value;
            durations = MSUtil.SplitString2Int32s(durationString, new char[] { '|' });
            MSUtil.InitValues(durations);
        }
    }

    /// <summary>
    /// Derived from DurationString and changed only when that setter runs, so writing durations
    /// directly leaves the text and the array out of step.
    /// </summary>
    public int[] durations;

    [SerializeField]
    string intervalString;
    public string IntervalString
    {
        get
        {
            return intervalString;
        }
        set
        {
            intervalString = value;
            intervals = MSUtil.SplitString2Int32s(intervalString, new char[] { '|' });
            MSUtil.InitValues(intervals);
        }
    }

    public int[] intervals;

    [SerializeField]
    string haloRangeString;
    public string HaloRangeString
    {
        get
        {
            return haloRangeString;
        }
        set
        {
            haloRangeString = value;
            haloRanges = MSUtil.SplitString2Int32s(haloRangeString, new char[] { '|' });
            MSUtil.InitValues(haloRanges);
        }
    }

    public int[] haloRanges;

    [SerializeField]
    string haloTargetTypeString;
    /// <summary>
    /// Each non-empty piece must be the exact name of a TargetType member, or Enum.Parse throws
    /// ArgumentException. Parsed members are combined with bitwise OR, so text naming two members
    /// sets both bits. The property hands back the text, while the combined flags live in the
    /// haloTargetType field.
    /// </summary>
    public string HaloTargetType
    {
        get
        {
            return haloTargetTypeString;
        }
        set
        {
            haloTargetTypeString = value;
            // Empty pieces are dropped, so an empty cell (a buff without a halo) returns here.
            string[] typeStrings = haloTargetTypeString.Split(new char[] { '|' }, System.StringSplitOptions.RemoveEmptyEntries);
            if (typeStrings.Length == 0)
                return;

            for (int i = 0; i < typeStrings.Length; i++)
                haloTargetType |= (TargetType)System.Enum.Parse(typeof(TargetType), typeStrings[i]);
        }
    }

    /// <summary>
    /// Flags built from HaloTargetType's text; left unchanged when that text has no non-empty
    /// pieces.
    /// </summary>
    public TargetType haloTargetType;

    [SerializeField]
    string actionString;
    /// <summary>
    /// Setting the text stores it and calls InitActions, which appends one ResBuffAction per '|'
    /// piece to actions.
    /// </summary>
    public string BuffActions
    {
        get
        {
            return actionString;
        }
        set
        {
            actionString = value;
            InitActions(actionString);
        }
    }

    [SerializeField]
    int targetEffect; // to target
    public int TargetEffect { get { return targetEffect; } set { targetEffect = value; } }
    [SerializeField]
    int intervalEffect; // add loop
    public int IntervalEffect { get { return intervalEffect; } set { intervalEffect = value; } }
    [SerializeField]
    int overlayEffect; // for hand
    public int OverlayEffect { get { return overlayEffect; } set { overlayEffect = value; } }

    [SerializeField]
    bool isSlugChangeClear;
    public bool IsSlugChangeClear { get { return isSlugChangeClear; } set { isSlugChangeClear = value; } }

    public List<ResBuffAction> actions = new List<ResBuffAction>();

    /// <summary>
    /// Splits on '|' without dropping empty pieces, so every piece becomes an action. For "HP 10
    /// 2|IgnoreHit" two actions are added. An empty string still yields one action, whose Init
    /// returns early with ID left at Max. A piece that Init cannot parse throws, and any actions
    /// added earlier in the loop stay in the list.
    /// </summary>
    public void InitActions(string datas)
    {
        string[] splitActions = datas.Split(new char[] { '|' });
        if (splitActions.Length == 0)
            return;
        ResBuffAction resHurtAction = null;
        for (int i = 0; i < splitActions.Length; i++)
        {
            resHurtAction = new ResBuffAction();
            resHurtAction.Init(this, splitActions[i]);
            actions.Add(resHurtAction);
        }
    }

    #region ability

    [SerializeField]
    bool isCanMove;
    public bool IsCanMove { get { return isCanMove; } set { isCanMove = value; } }
    [SerializeField]
    bool isCanTurn;
    public bool IsCanTurn { get { return isCanTurn; } set { isCanTurn = value; } }
    [SerializeField]
    bool isCanJump;
    public bool IsCanJump { get { return isCanJump; } set { isCanJump = value; } }
    [SerializeField]
    bool isCanAttack;
    public bool IsCanAttack { get { return isCanAttack; } set { isCanAttack = value; } }
    [SerializeField]
    bool isCanSkill;
    public bool IsCanSkill { get { return isCanSkill; } set { isCanSkill = value; } }

    #endregion
}

// function and para
public class ResBuffAction
{
    /// <summary>
    /// Max is kept when the data text is empty; Init replaces it only when the text has content.
    /// </summary>
    BuffActionID id = BuffActionID.Max;
    public BuffActionID ID { get { return id; } set { id = value; } }
    public ResBuff resBuff;

    public string attrName;
    public double value;
    public double valueAdd;
    public int percent;

    #region shield
    public int percent2;

    #endregion

    public int prob;
    /// <summary>
    /// Stay -1 unless id is BeHitToAddBuff or CastSkill, the only cases that read these tokens.
    /// </summary>
    public int buffID = -1;
    public int level = -1;

    public int maxValue;
    public int maxCount;

    public int interval;

    public List<int> values;

    public string eventName;

    public int OffSetX;

    public int OffSetY;

    public int Duration;

    public bool boolValue;

    public int BulletCount;

    /// <summary>
    /// Splits data on single spaces. The first token names the BuffActionID, and the rest are read
    /// by position according to that kind; for example "Shield 50 1000 3 true 20" gives percent 50,
    /// maxValue 1000, maxCount 3, boolValue true and percent2 20. Too few tokens throw
    /// IndexOutOfRangeException, a non-numeric token throws FormatException, and an unknown first
    /// token throws ArgumentException. Two spaces in a row create an empty token that shifts every
    /// later position.
    /// </summary>
    public bool Init(ResBuff resBuff, string data)
    {
        this.resBuff = resBuff;
        if (data.Length == 0)
            return true;
        string[] actions = data.Split(new char[] { ' ' });
        if (actions.Length == 0)
            return false;
        id = (BuffActionID)System.Enum.Parse(typeof(BuffActionID), actions[0]);
        switch (id)
        {
            case BuffActionID.Attr:
                attrName = actions[1];
                // Decimal amounts are read with the invariant culture, so a '.' decimal point
                // parses the same under any device locale.
                value = System.Convert.ToDouble(actions[2], System.Globalization.CultureInfo.InvariantCulture);
                valueAdd = System.Convert.ToDouble(actions[3], System.Globalization.CultureInfo.InvariantCulture);
                break;
            case BuffActionID.HP:
                value = System.Convert.ToDouble(actions[1], System.Globalization.CultureInfo.InvariantCulture);
                valueAdd = System.Convert.ToDouble(actions[2], System.Globalization.CultureInfo.InvariantCulture);
                break;
            case BuffActionID.HPRatio:
                value = System.Convert.ToDouble(actions[1], System.Globalization.CultureInfo.InvariantCulture);
                valueAdd = System.Convert.ToDouble(actions[2], System.Globalization.CultureInfo.InvariantCulture);
                // Integer tokens go through Convert.ToInt32 with no culture argument, so a decimal
                // token such as 1.5 here throws FormatException.
                percent = System.Convert.ToInt32(actions[3]);
                break;
            case BuffActionID.Shield:
                percent = System.Convert.ToInt32(actions[1]);
                maxValue = System.Convert.ToInt32(actions[2]);
                maxCount = System.Convert.ToInt32(actions[3]);
                // Convert.ToBoolean accepts only "True" or "False", ignoring case; any other token
                // throws FormatException.
                boolValue = System.Convert.ToBoolean(actions[4]);
                percent2 = System.Convert.ToInt32(actions[5]);
                break;
            case BuffActionID.BeHitToAddBuff:
                percent = System.Convert.ToInt32(actions[1]);
                prob = System.Convert.ToInt32(actions[2]);
                buffID = System.Convert.ToInt32(actions[3]);
                level = System.Convert.ToInt32(actions[4]);
                break;
            case BuffActionID.MainSkill:
            case BuffActionID.AssistSkill:
                value = System.Convert.ToInt32(actions[1]);
                break;
            case BuffActionID.CallAssistant:
                value = System.Convert.ToInt32(actions[1]);
                percent = System.Convert.ToInt32(actions[2]);
                Duration = System.Convert.ToInt32(actions[3]);
                break;
            case BuffActionID.DropItem:
                value = System.Convert.ToInt32(actions[1]);
                OffSetX = System.Convert.ToInt32(actions[2]);
                OffSetY = System.Convert.ToInt32(actions[3]);
                break;
            // IgnoreHit, Tint, Event and any kind without its own case read nothing after the
            // name, and Init still returns true.
            case BuffActionID.IgnoreHit:
                break;
            case BuffActionID.CastSkill:
                value = System.Convert.ToInt32(actions[1]);
                prob = System.Convert.ToInt32(actions[2]);
                buffID = System.Convert.ToInt32(actions[3]);
                level = System.Convert.ToInt32(actions[4]);
                break;
            case BuffActionID.CastSkillByNum:
                value = System.Convert.ToInt32(actions[1]);
                BulletCount = System.Convert.ToInt32(actions[2]);
                break;
            case BuffActionID.Tint:
                break;
            case BuffActionID.Event:
                break;
            default:
                break;
        }
        return true;
    }
}
