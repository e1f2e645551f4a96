/// <summary>
/// Initialises a fixed object's unit info as UnitType.FixedObject using attribute row 1, and
/// returns early if that row is missing.
/// </summary>
public class FixedObjectInfo : MSUnitInfo
{
    public void Init(ResObjectData res, int id = -1)
    {
        ResAttrData resAttrData = AttrDataTable.Get(1);

        if (resAttrData == null)
        {
            return;
        }

        Init(res, UnitType.FixedObject, AttrUnit.Instance.kAttrs, resAttrData, id);
    }  
}
