/*
 * Returns depth+1 when HP is below MaxHP × (1 − percent × (depth+1)) for depths 0 to 3, otherwise
 * -1. For example, MaxHP 1000, percent 0.25 and depth 0 give 750, so HP 700 returns 1.
 */
using UnityEngine;

public class BossUtil {

	public static int HPAttack(int currentDepth ,float currentHP,float MaxHP,float percent){
		float current = MaxHP - ( MaxHP * (percent * (currentDepth + 1)));
		if( currentDepth == 0 && currentHP < current){			
			return 1;
		}else if( currentDepth == 1 && currentHP < current){		
			return 2;
		}else if( currentDepth == 2 && currentHP < current){		
			return 3;
		}else if( currentDepth == 3 && currentHP < current){		
			return 4;
		}
		return -1;

	}
}
