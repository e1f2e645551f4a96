
/// <summary>
/// A change of a currency sent as a MONEY event: C is the change, A the amount afterwards.
/// </summary>
public class MoneyLog
{
    public string L_TAG;
    public string L_ULV;
    public string L_MRSN;
    public string L_MRSN_DTL;
    public string L_EVT;
    public int L_PMONEY_C;
    public int L_PMONEY_A;
}

/// <summary>
/// An action towards a friend sent as a SOCIAL event.
/// </summary>
public class SocialLog
{
    public string L_TAG;
    public string L_ULV;
    public string L_FRN_MID;
}

/// <summary>
/// The end of a stage sent as a PLAYEND event.
/// </summary>
public class PlayLog
{
    public string L_TAG;
    public string L_ULV;
    public string L_ULV_S;
    public int L_SCR;
    public int L_PTM;
    public string L_STG;
    public string L_PWIN;
}

/// <summary>
/// A change of an item's count sent as an ITEM event.
/// </summary>
public class ItemLog
{
    public string L_TAG;
    public string L_ULV;
    public string L_ITEM;
    public int L_ITEM_C;
    public string L_EVT;
}
