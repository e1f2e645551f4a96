/*
 * Adds a range limit to the base match, measured on x only, so a vertical offset never excludes a
 * target.
 */
using UnityEngine;

public class GSearchConditionDistance : GSearchCondition
{
    public float SearchDistance;

    public override IGSearchObject Catch ( GameObject targetObject ,  bool onlyCheck = false )
    {
        IGSearchObject searchObject = base.Catch( targetObject , false );

        if ( searchObject != null )
        {
            // A match without a search transform is rejected, since its distance can't be
            // measured.
            if ( searchObject.SearchTransform == null )
                return null;

            float distance = Mathf.Abs( searchObject.SearchTransform.position.x - SearchTrans.position.x) ;
       
            if( distance > SearchDistance )
                return null;
        }
     
           
        return searchObject;
    }
}
