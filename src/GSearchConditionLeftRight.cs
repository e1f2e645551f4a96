/*
 * Tracks the searcher's facing as an observer of MSDirection, and rejects targets on the other
 * side before the distance and base checks run. MSUtil.GetTargetDir must return -1 for a Left or
 * LeftUp facing and 1 for a Right or RightUp facing; any other facing skips the side test.
 */
using UnityEngine;
using System;

public class GSearchConditionLeftRight : GSearchConditionDistance , IGObserver<MSDirection>
{
    public MSDirection CurrentDirection;

    public override IGSearchObject Catch ( GameObject targetObject ,  bool onlyCheck = false )
    {
        if ( CurrentDirection == MSDirection.Left || CurrentDirection == MSDirection.LeftUp )
        {
            int dir = MSUtil.GetTargetDir( SearchTrans.position , targetObject.transform.position );

            if ( dir != -1 )
            {
                return null;
            }
               
        }

        if ( CurrentDirection == MSDirection.Right || CurrentDirection == MSDirection.RightUp )
        {
            int dir = MSUtil.GetTargetDir( SearchTrans.position , targetObject.transform.position );

            if ( dir != 1 )
            {
                return null;
            }
               
        }
        

        return base.Catch(targetObject ,false);
    }

    public void OnUpdateObserverState ( MSDirection observerData )
    {
        CurrentDirection = observerData;
    }

    public void OnError ( Exception error )
    {
    }

    public void OnCompleted ()
    {
    }
}
