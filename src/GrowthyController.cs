/*
 * Sends player analytics to the Growthy SDK. The MONEY, SOCIAL, PLAYEND, ITEM and CONNECT writers
 * each build a dictionary of L_-prefixed fields, add the user id from AppConst.UserId and a local
 * timestamp, serialize it with MiniJSON, then track and flush it as a custom event of that type.
 * BuyEnergy, BuyMoneyLog and ConnectEvent fill log objects and pass them to these writers.
 * WriteUserInfoLog sends a profile instead of an event. Every method that calls the SDK returns
 * early when AppUtil.UseGrowthy is false.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using MiniJSON;

/// <summary>
/// Values that WriteConnectLog copies into a CONNECT event.
/// </summary>
public class ConnectLog
{
    public string L_TAG;
    public string L_ULV;
    public int L_PCASH;
    public int L_FPNT;
    public int L_APNT;
}

/// <summary>
/// Profile values read by WriteUserInfoLog. The other cash, gold, tutorial and character fields are
/// sent as zero or empty.
/// </summary>
public class UserInfoLog
{
    public string L_ULV;
    public int L_PCASH;
    public int L_FPNT;
    public int L_APNT;
    public int L_FRN;
}


public class GrowthyController : MonoBehaviour
{
    /// <summary>
    /// When true, Initialize returns before calling the SDK initialize.
    /// </summary>
    public static bool growthyInit = false;
    public static void Initialize()
    {
        if (!AppUtil.UseGrowthy)
            return;

        if (growthyInit)
            return;

        Growthy.Growthy.initialize(string.Empty, string.Empty);
    }

    public static void SetLoginUser()
    {
        if (!AppUtil.UseGrowthy)
            return;

		// The platform id defaults to 1 and takes Urls.channleId only when it is positive, so
		// channleId 0 gives 1 and channleId 7 gives 7.
		int platformID = 1;
		if(Urls.channleId > 0)
			platformID = Urls.channleId;
        Growthy.Growthy.setLoginUser(AppConst.UserId, platformID);
        // The user is set first, then the initial sequential event is tracked, and only then is
        // the SDK started.
        TrackSequentialEvent("_al_", "_ini_");
        Growthy.Growthy.start();
    }

    /// <summary>
    /// Sends a CONNECT event from a fresh ConnectLog, so the level is null and the counts are zero.
    /// The UseGrowthy check happens inside WriteConnectLog.
    /// </summary>
    public static void ConnectEvent()
    {
        ConnectLog connect = new ConnectLog();
        WriteConnectLog(connect);
    }

    /// <summary>
    /// Writes two MONEY events: the currency spent, from the u-prefixed arguments, and then the
    /// energy gained, from the g-prefixed ones. Both events use uLV. int.Parse throws on
    /// non-numeric moneyC or moneyA before either event is sent.
    /// </summary>
    public static void BuyEnergy(string uGoodType, string gGoodType, string uLV, string uMrsn, string gMrsn, string uPropType, string gPropType
	                             , string moneyC, string moneyA, int plusEnergy, int energyCurrent)
    {
        MoneyLog money = new MoneyLog();
        money.L_TAG = uGoodType;
        money.L_ULV = uLV;
        money.L_MRSN = uMrsn;
        money.L_MRSN_DTL = uPropType;
        money.L_EVT = string.Empty;
        // The spent amount is recorded as negative. For example, moneyC "30" and moneyA "120" give
        // L_PMONEY_C -30 and L_PMONEY_A 120.
        money.L_PMONEY_C = -int.Parse(moneyC);
        money.L_PMONEY_A = int.Parse(moneyA);
        WriteMoneyLog(money);

        money = new MoneyLog();
        money.L_TAG = gGoodType;
        money.L_ULV = uLV;
        money.L_MRSN = gMrsn;
        money.L_MRSN_DTL = gPropType;
        money.L_EVT = string.Empty;
        money.L_PMONEY_C = plusEnergy;
        money.L_PMONEY_A = energyCurrent;
        WriteMoneyLog(money);
    }

	/// <summary>
	/// Writes one MONEY event with the amounts unchanged, so the caller supplies the sign of
	/// moneyC.
	/// </summary>
	public static void BuyMoneyLog(string goodType, string uLV, string mrsn, string mrsn_dtl
	                                ,int moneyC,int moneyA)
    {
        MoneyLog money = new MoneyLog();
        money.L_TAG = goodType;
        money.L_ULV = uLV;
        money.L_MRSN = mrsn;
        money.L_MRSN_DTL = mrsn_dtl;
        money.L_EVT = string.Empty;
        money.L_PMONEY_C = moneyC;
        money.L_PMONEY_A = moneyA;
        WriteMoneyLog(money);
    }

    /// <summary>
    /// The free-money fields are always 0. Only the paid change (_C) and the amount (_A) come from
    /// the log.
    /// </summary>
    public static void WriteMoneyLog(MoneyLog money)
    {
        if (!AppUtil.UseGrowthy)
            return;

        string logType = "MONEY";

        Dictionary<string, object> daatAttributes = new Dictionary<string, object>()
        {
            {"L_LOGTYPE", "MONEY"},
            {"L_TAG", money.L_TAG},
            {"L_MID", AppConst.UserId},
            {"L_ULV", money.L_ULV},
            {"L_MRSN", money.L_MRSN},
            {"L_MRSN_DTL", money.L_MRSN_DTL},
            {"L_EVT", money.L_EVT},
            {"L_PMONEY_C", money.L_PMONEY_C},
            {"L_FMONEY_C", 0},
            {"L_PMONEY_A", money.L_PMONEY_A},
            {"L_FMONEY_A", 0},
            {"L_CDT", DateTime.Now.ToString("yyyyMMdd HHmmss")}
        };

        string jsonData = Json.Serialize(daatAttributes);

        // Flushing after each track sends the event at once instead of leaving it queued.
        Growthy.Growthy.trackCustomEvent(jsonData, logType);
        Growthy.Growthy.flushCustomEvents();
    }

    public static void WriteSocialLog(SocialLog social)
    {
        if (!AppUtil.UseGrowthy)
            return;

        // Social events with no friend id, whether null or empty, are dropped without sending.
        if (social.L_FRN_MID == null || social.L_FRN_MID.Length == 0)
            return;

        string logType = "SOCIAL";

        Dictionary<string, object> daatAttributes = new Dictionary<string, object>()
        {
            {"L_LOGTYPE", "SOCIAL"},
            {"L_TAG", social.L_TAG},
            {"L_MID", AppConst.UserId},
            {"L_ULV", social.L_ULV},
            {"L_FRN_MID", social.L_FRN_MID},
            {"L_FRN_GID", string.Empty},
            {"L_CDT", DateTime.Now.ToString("yyyyMMdd HHmmss")}
        };

        string jsonData = Json.Serialize(daatAttributes);

        Growthy.Growthy.trackCustomEvent(jsonData, logType);
        Growthy.Growthy.flushCustomEvents();
    }

    /// <summary>
    /// The game mode is fixed at "3", and the cash, gold and experience gains are sent as 0.
    /// </summary>
    public static void WritePlayLog(PlayLog play)
    {
        if (!AppUtil.UseGrowthy)
            return;

        string logType = "PLAYEND";

        Dictionary<string, object> daatAttributes = new Dictionary<string, object>()
        {
            {"L_LOGTYPE", "PLAYEND"},
            {"L_TAG", play.L_TAG},
            {"L_MID", AppConst.UserId},
            {"L_ULV", play.L_ULV},
            {"L_ULV_S", play.L_ULV_S},
            {"L_GMOD", "3"},
            {"L_SCR", play.L_SCR},
            {"L_CASH_G", 0},
            {"L_GOLD_G", 0},
            {"L_EXPR_G", 0},
            {"L_PTM", play.L_PTM},
            {"L_STG", play.L_STG},
            {"L_PWIN", play.L_PWIN},
            {"L_CDT", DateTime.Now.ToString("yyyyMMdd HHmmss")}
        };

        string jsonData = Json.Serialize(daatAttributes);

        Growthy.Growthy.trackCustomEvent(jsonData, logType);
        Growthy.Growthy.flushCustomEvents();
    }

    /// <summary>
    /// L_ILV is always sent empty; the item id, count and event come from the log.
    /// </summary>
    public static void WriteItemLog(ItemLog item)
    {
        if (!AppUtil.UseGrowthy)
            return;

        string logType = "ITEM";

        Dictionary<string, object> daatAttributes = new Dictionary<string, object>()
        {
            {"L_LOGTYPE", "ITEM"},
            {"L_TAG", item.L_TAG},
            {"L_MID", AppConst.UserId},
            {"L_ULV", item.L_ULV},
            {"L_ITEM", item.L_ITEM},
            {"L_ILV", string.Empty},
            {"L_ITEM_C", item.L_ITEM_C},
            {"L_EVT", item.L_EVT},
            {"L_CDT", DateTime.Now.ToString("yyyyMMdd HHmmss")}
        };

        string jsonData = Json.Serialize(daatAttributes);

        Growthy.Growthy.trackCustomEvent(jsonData, logType);
        Growthy.Growthy.flushCustomEvents();
    }

    /// <summary>
    /// L_TAG is always written as "1", whatever connect.L_TAG holds.
    /// </summary>
    public static void WriteConnectLog(ConnectLog connect)
    {
        if (!AppUtil.UseGrowthy)
            return;

        string logType = "CONNECT";

        Dictionary<string, object> daatAttributes = new Dictionary<string, object>()
        {
            {"L_LOGTYPE", "CONNECT"},
            {"L_TAG", "1"},
            {"L_MID", AppConst.UserId},
            {"L_ULV", connect.L_ULV},
            {"L_PCASH", connect.L_PCASH},
            {"L_FCASH", 0},
            {"L_PGOLD", 0},
            {"L_FGOLD", 0},
            {"L_FPNT", connect.L_FPNT},
            {"L_APNT", connect.L_APNT},
            {"L_INPATH", string.Empty},
            {"L_CDT", DateTime.Now.ToString("yyyyMMdd HHmmss")}
        };

        string jsonData = Json.Serialize(daatAttributes);

        Growthy.Growthy.trackCustomEvent(jsonData, logType);
        Growthy.Growthy.flushCustomEvents();
    }

    /// <summary>
    /// Sent through sendProfile with no L_LOGTYPE and no flush. isUpdate is passed straight to the
    /// SDK.
    /// </summary>
    public static void WriteUserInfoLog(UserInfoLog user, bool isUpdate)
    {
        if (!AppUtil.UseGrowthy)
            return;

        Dictionary<string, object> daatAttributes = new Dictionary<string, object>()
        {
            {"L_MID", AppConst.UserId},
            {"L_ULV", user.L_ULV},
            {"L_PCASH", user.L_PCASH},
            {"L_FCASH", 0},
            {"L_PGOLD", 0},
            {"L_FGOLD", 0},
            {"L_FPNT", user.L_FPNT},
            {"L_APNT", user.L_APNT},
            {"L_FRN", user.L_FRN},
            {"L_TUTORIAL", string.Empty},
            {"L_CHAR", string.Empty},
            {"L_CDT", DateTime.Now.ToString("yyyyMMdd HHmmss")}
        };

        string jsonData = Json.Serialize(daatAttributes);

        Growthy.Growthy.sendProfile(jsonData, isUpdate);
    }

    /// <summary>
    /// Forwards a sequential event. SetLoginUser uses it for the initial event.
    /// </summary>
    public static void TrackSequentialEvent(string seqValue, string seqName)
    {
        if (!AppUtil.UseGrowthy)
            return;

        Growthy.Growthy.trackSequentialEvent(seqValue, seqName);
    }

    /// <summary>
    /// Flushes all queued SDK events, not only custom ones.
    /// </summary>
    public static void FlushAllEvents()
    {
        if (!AppUtil.UseGrowthy)
            return;

        Growthy.Growthy.flushAllEvents();
    }
}
