/*
 * Decides whether a game object is a valid search target and returns its IGSearchObject. A target
 * needs the interface, must not ignore search and must have HP above zero. When this condition has
 * a State, the target must also share its floor, and outside PVP it must share its sector as well.
 * onlyCheck is not consulted here.
 */
using UnityEngine;

public class GSearchCondition : IGSearchCondition
{
    public IGBaseicState        State ;
    public Transform            SearchTrans;

    public virtual IGSearchObject Catch(GameObject targetObject, bool onlyCheck = false)
    {
        var search = GComponentUtil.GetInterface<MSGameObjectData, IGSearchObject>(targetObject);
        if (InstanceManager.GetInstance.GameState == GameStateType.GamePVP)
        {
            if ((search != null) && (!search.IgnoreSearch && (search.State.HP > 0)) && ((this.State == null) || (this.State.CurrentFloor == search.State.CurrentFloor)))
            {
                return search;
            }
        }
        else if ((search != null) && (!search.IgnoreSearch && (search.State.HP > 0)) && ((this.State == null) || ((this.State.CurSectorID == search.Sector) && (this.State.CurrentFloor == search.State.CurrentFloor))))
        {
            return search;
        }
        return null;
    }

    /// <summary>
    /// Checks Up first, then Left, then Right, so a direction with Up set is judged on y alone.
    /// </summary>
    bool IsLookAtPoint(MSDirection dir, Vector3 targetPos)
    {
        if ((dir & MSDirection.Up) != 0)
        {
            if (SearchTrans.position.y < targetPos.y)
                return true;
        }
        else if ((dir & (MSDirection.Left)) != 0)
        {
            if (targetPos.x < SearchTrans.position.x)
                return true;
        }
        else if ((dir & MSDirection.Right) != 0)
        {
            if (SearchTrans.position.x < targetPos.x)
                return true;
        }

        return false;
    }
}
