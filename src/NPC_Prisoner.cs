/*
 * NPC type that adds nothing to MSNPC.
 */
using UnityEngine;
using Spine;

public class NPC_Prisoner : MSNPC
{
    
}
