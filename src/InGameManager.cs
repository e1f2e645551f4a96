/*
 * Declares a MonoBehaviour with only an empty constructor and no behaviour.
 */
using UnityEngine;
using PathologicalGames;



public class InGameManager : MonoBehaviour 
{
    public InGameManager()
	{
	}	
}
