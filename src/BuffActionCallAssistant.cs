/*
 * Summons an assistant unit beside the buff owner when the buff is added and on each tick, and
 * removes it when the buff is removed. Removal stamps DeadTimestamp, and OnAction later reads that
 * stamp to hold back a respawn until the action's Duration has passed.
 */
using UnityEngine;

public class BuffActionCallAssistant : BuffAction
{
    public BuffActionCallAssistant()
    {
    }

    public override void OnAdd ()
    {
        // If HandleOverlay with +1 returns false, the summon is skipped; OnRemove makes the
        // matching call with -1.
        if (!buff.HandleOverlay (1, buff.ID, index)) {
            return;
        }
        OnAction ();
    }

    public override void OnDotHot ()
    {
        base.OnDotHot ();
        OnAction ();
    }

    public void OnAction ()
    {
        var owner = buff.Owner;
        if (!owner) {
            return;
        }

        int assistantID = (int)resBuffAction.value;
        int assistantPosOffsetX = resBuffAction.percent; // 召唤兽位置偏移
        var castSlug = owner as SlugObject;
        if (castSlug != null) {
            var assistantObj = castSlug.GetAssistantById (assistantID);
            Vector3 pos = owner.transform.position;
            // The spawn point is one unit lower on z and 30 higher than the owner, and is shifted
            // by the assistant's own PosX when that assistant already exists.
            pos.z--;
            pos.y += 30f;
            pos.x += assistantObj != null ? assistantObj.Res.PosX : 0;
            // A dead assistant comes back only once DeadTimestamp + Duration <= Time.time: one
            // that died at 10 with Duration 5 returns at 15. With no death stamp or no Duration,
            // it is refreshed at once.
            if (assistantObj != null && assistantObj.DeadTimestamp > 0 && resBuffAction.Duration > 0) {
				if (assistantObj.IsDead && (assistantObj.DeadTimestamp + resBuffAction.Duration <= Time.time)) {
					Battle.Instance.RefreshAssistantUnits(assistantID, pos);
				}
			} else {
				Battle.Instance.RefreshAssistantUnits(assistantID, pos);
			}
        }
    }

    public override void OnRemove()
    {
        if (!buff.HandleOverlay (-1, buff.ID, index)) {
            return;
        }

        var owner = buff.Owner;
        if (!owner) {
            return;
        }

        int assistantID = (int)resBuffAction.value;
        var castSlug = owner as SlugObject;
        if (castSlug != null) {
            var assistant = castSlug.GetAssistantById (assistantID);
            if (assistant != null) {
                assistant.ClearData ();
                Battle.Instance.Suicide (assistant);
                assistant.gameObject.SetActive (false);
                assistant.StopAI (false);
				assistant.DeadTimestamp = Time.time;
            }
        }
    }
}
