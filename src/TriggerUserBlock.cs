/*
 * Activates Block when a Hero-tagged collider enters; nothing here turns it off again.
 */
using UnityEngine;

public class TriggerUserBlock : MonoBehaviour
{
    public GameObject Block;

    void Start()
    {
    }

    void OnTriggerEnter(Collider other)
    {
        if( "Hero" == other.GetComponent<Collider>().tag )
        {
            Block.gameObject.SetActive(true);
        }
    }
}
