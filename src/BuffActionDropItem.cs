/*
 * On each buff tick, calls the Lua StageLoadManager to drop an item pack at the caster's position,
 * shifted by the action's X and Y offsets, in the caster's sector.
 */
using UnityEngine;

public class BuffActionDropItem : BuffAction
{
    public BuffActionDropItem()
    {
    }

    public override void OnDotHot ()
    {
        base.OnDotHot ();
        var caster = buff.Caster;
        // Both caster and owner must still exist, although only the caster's position and sector
        // are used.
        if (!caster) {
            return;
        }
        var owner = buff.Owner;
        if (!owner) {
            return;
        }

        int itemPackID = (int)resBuffAction.value;
        float offsetX = resBuffAction.OffSetX;
        float offsetY = resBuffAction.OffSetY;
        LuaScriptMgr.Instance.CallLuaFunction ("StageLoadManager.addParachuteDropItem",
            itemPackID, new Vector3 (caster.transform.position.x + offsetX, caster.transform.position.y + offsetY, caster.transform.position.z), caster.SectorID, true, caster.gameObject);
    }

}
