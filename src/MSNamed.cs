/*
 * An enemy type that adds nothing beyond what MSEnemy's constructor sets up.
 */
using UnityEngine;

public class MSNamed : MSEnemy
{
    public MSNamed()
        : base()
    {
        
    }

    
}
