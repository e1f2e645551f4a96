/*
 * Every three seconds, re-checks the two entry slots this box inherits from TriggerBox and clears
 * any slot whose occupant has gone. Slot 0 clears when the object tagged Hero stands outside the
 * box collider's X extent. Slot 1 clears when no object tagged Slug exists, or when the first one
 * found has a different name from the stored entrant. Clearing a slot sends the triggerExit
 * message of the first TriggerSendOb entry and nulls the matching EnterObjects entry.
 */
using UnityEngine;

public class BossTriggerBox : TriggerBox
{
    protected override void Update()
    {
        currentTime += Time.deltaTime;
        // currentTime is reset to Time.time below and then grows by deltaTime, so this fires about
        // once every three seconds rather than every frame.
        if ((currentTime - m_lastTime) > 3.0f)
        {
            m_lastTime = Time.time;
            currentTime = m_lastTime;
            if (EnterCol.Length > 0)
            {
                if (EnterCol[0])
                {
                    GameObject hero = GameObject.FindWithTag("Hero");
                    if (hero != null)
                    {
                        // Box X range in world units: with position.x 10, center.x 2 and size.x 6,
                        // leftpos is 9 and rightpos 15; without a BoxCollider both stay at
                        // position.x.
                        float leftpos = transform.position.x;
                        float rightpos = transform.position.x;
                        BoxCollider boxCollider = GetComponent<BoxCollider>();
                        if (boxCollider != null)
                        {
                            leftpos += boxCollider.center.x - boxCollider.size.x / 2;
                            rightpos += boxCollider.center.x + boxCollider.size.x / 2;
                        }

                        if ((hero.transform.position.x < leftpos) || (hero.transform.position.x > rightpos))
                        {
							EnterCol[0] = false;
                            if (TriggerSendOb != null && TriggerSendOb.Length > 0)
                            {
                                if (EnterObjects[0] != null)
                                {
                                    TriggerSendOb[0].TriggerSendOb.SendMessage(TriggerSendOb[0].triggerExit);

                                    EnterObjects[0] = null;
                                }
							}
                        }
                    }
                }

                if (EnterCol.Length > 1 && EnterCol[1])
                {
                    GameObject[] Slugs = GameObject.FindGameObjectsWithTag("Slug");
                    if (Slugs.Length <= 0)
                    {
                        EnterCol[1] = false;

                        if (TriggerSendOb != null)
                        {
                            if (EnterObjects[1] != null)
                            {
                                // Slot 1 also reports its exit through TriggerSendOb[0], the same
                                // receiver and message as slot 0.
                                TriggerSendOb[0].TriggerSendOb.SendMessage(TriggerSendOb[0].triggerExit);
                            }
                            EnterObjects[1] = null;
                        }
                    }

                    if (EnterObjects[1] != null)
                    {
                        // Only Slugs[0] is compared, whichever Slug-tagged object
                        // FindGameObjectsWithTag returns first, and only by name.
                        if (Slugs[0].name != EnterObjects[1].name)
                        {
                            EnterCol[1] = false;

                            if (TriggerSendOb != null)
                            {
                                if (EnterObjects[1] != null)
                                {
                                    TriggerSendOb[0].TriggerSendOb.SendMessage(TriggerSendOb[0].triggerExit);
                                }
                                EnterObjects[1] = null;
                            }
                        }
                    }
                }
            }
        }
    }
}
