/*
 * Only declares distance and direction fields; matching is inherited unchanged.
 */
using UnityEngine;

public class GSearchConditionLookAt : GSearchCondition
{
    public float SearchDistance;

    public MSDirection SearchDirections;

    public MSDirection CurrentDirection;
}
