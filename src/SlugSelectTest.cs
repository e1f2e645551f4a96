/*
 * When enabled, caches the SlugWarehouse component of the object named SlugWarehouse; each OnGUI
 * pass walks its slugList without drawing anything.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class SlugSelectTest : MonoBehaviour
{
    private SlugWarehouse slugWarehouse;

    [SerializeField]
    private Queue slugQueue;
    void OnEnable()
    {
        if (GameObject.Find("SlugWarehouse"))
        {
            slugWarehouse = GameObject.Find("SlugWarehouse").GetComponent<SlugWarehouse>();
        }

    }

    void Start()
    {

    }

    void Update()
    {

    }
    
    void OnGUI()
    {
        for (int i = 0; i < slugWarehouse.slugList.Length; i++)
        {
        }
    }
}
