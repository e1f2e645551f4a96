/*
 * Sets the owner's IsIgnoreHit flag while the buff is applied and clears it on removal; each step
 * is gated by the buff's overlay count.
 */
using UnityEngine;

public class BuffActionIgnoreHit : BuffAction
{
    public BuffActionIgnoreHit()
    {
    }

    public override void OnAdd ()
    {
        if (!buff.HandleOverlay (1, buff.ID, index)) {
            return;
        }
        var owner = buff.Owner;
        if (!owner) {
            return;
        }

        owner.IsIgnoreHit = true;
    }

    public override void OnRemove ()
    {
        if (!buff.HandleOverlay (-1, buff.ID, index)) {
            return;
        }
        var owner = buff.Owner;
        if (!owner) {
            return;
        }
        owner.IsIgnoreHit = false;
    }
}
