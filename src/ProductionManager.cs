using UnityEngine;
using Slash;
using Slash.Unity.DataBind.UI;		//201404


public class ProductionManager : MonoBehaviour 
{

    public ProductionManager()
	{
	}	
}
