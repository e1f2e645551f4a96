/*
 * NPC type that adds nothing to MSNPC.
 */
using UnityEngine;

public class NPCDropship : MSNPC {
}
