/*
 * Deactivates its game object DespawTime seconds after each enable. The flag set in OnDisable
 * stops a pending timer from acting once the component has been disabled.
 */
using UnityEngine;
using System.Collections;

public class GObjectAutoEnable : MonoBehaviour
{
    public float DespawTime;
    bool _isDespawn;

    private void OnEnable()
    {
        _isDespawn = false;
        StartCoroutine(DoDespawnTimer(DespawTime));
    }
    private void OnDisable()
    {
        _isDespawn = true;
    }

    IEnumerator DoDespawnTimer(float time)
    {
        yield return new WaitForSeconds(time);

        if (!_isDespawn)
        {
            _isDespawn = true;

            gameObject.SetActive(false);
        }

        yield return null;
    }
}
