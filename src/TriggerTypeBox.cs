/*
 * Relays a trigger enter to Ob after delayTime by sending it the names of Ob's TriggerType and
 * SpawnType values as messages. When Ob's SpawnType is SpawnType4, only a Transportation collider
 * whose MonsterObject ID equals the first EnemyIndex of Ob's TriggerType counts. Otherwise a Hero
 * or Slug counts, and this collider is then turned off.
 */
using UnityEngine;
using System.Collections;


public class TriggerTypeBox : MonoBehaviour
{
    public GameObject Ob;
    public float delayTime;
    void OnTriggerEnter(Collider other)
    {
        // Enters are ignored until Ob has a SpawnType, unless Ob has a TriggerType.
        if (_spawnType == null) _spawnType = Ob.GetComponent<SpawnType>();
        if (_spawnType == null && !Ob.GetComponent<TriggerType>()) return;

        if (_spawnType != null && _spawnType.Type == SpawnType.Spawn_Type.SpawnType4)
        {
            string myTag = other.GetComponent<Collider>().tag;

            if (myTag == "Transportation" && other.GetComponent<MonsterObject>().ID == Ob.GetComponent<TriggerType>().EnemyIndex[0])
            {
                Invoke("DelayFunc", delayTime);
            }
        }
        else
        {
            string myTag = other.GetComponent<Collider>().tag;

            if (myTag == "Hero" || myTag == "Slug")
            {
                {
                    Invoke("DelayFunc", delayTime);
                    // Turning the collider off keeps the Hero or Slug path from firing twice,
                    // while the SpawnType4 path can fire on every matching enter.
                    GetComponent<Collider>().enabled = false;
                }
            }
        }

    }
    public string exTag;

    private SpawnType _spawnType;

    IEnumerator Start()
    {
        // This polls every frame until Ob has a SpawnType or a TriggerType, and never stops if it
        // has neither.
        while (_spawnType == null && !Ob.GetComponent<TriggerType>())
        {
            _spawnType = Ob.GetComponent<SpawnType>();
            yield return null;
        }
    }

    void DelayFunc()
    {
        // Both messages are sent when Ob has both components. A TriggerType value such as
        // trigger_type_04 calls the method of that name.
        if (Ob.GetComponent<TriggerType>())
        {
            Ob.SendMessage(Ob.GetComponent<TriggerType>().Type.ToString());
        }

        if (Ob.GetComponent<SpawnType>())
        {
            Ob.SendMessage(Ob.GetComponent<SpawnType>().Type.ToString());
        }
    }
}
