/*
 * Declares a MonoBehaviour with only an empty constructor and no behaviour.
 */
using UnityEngine;


public class ProductionManager : MonoBehaviour 
{

    public ProductionManager()
	{
	}	
}
