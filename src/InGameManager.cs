using UnityEngine;
using PathologicalGames;

using Slash;
using Slash.Unity.DataBind.UI;				//201404


/// <summary>
/// Empty component; it has no state or behaviour.
/// </summary>
public class InGameManager : MonoBehaviour 
{
    public InGameManager()
	{
	}	
}
