/*
 * Adding the buff raises its overlay count and removing it lowers the count; nothing else is
 * changed on the owner.
 */
using UnityEngine;

public class BuffActionTint : BuffAction
{
    public BuffActionTint()
    {
    }

    public override void OnAdd ()
    {
        if (!buff.HandleOverlay (1, buff.ID, index)) {
            return;
        }
    }

    public override void OnRemove ()
    {
        if (!buff.HandleOverlay (-1, buff.ID, index)) {
            return;
        }
    }
}
