/// <summary>
/// Initialises a lift's unit info as UnitType.Lift using attribute row 1, and stops early if that
/// row is missing.
/// </summary>
public class LiftInfo : MSUnitInfo
{
    public void Init(ResLiftData res, int id = -1)
    {
        ResAttrData resAttrData = AttrDataTable.Get(1);
        if (resAttrData == null)
        {
            return;
        }

        Init(res, UnitType.Lift, AttrUnit.Instance.kAttrs, resAttrData, id);
    }  
}
