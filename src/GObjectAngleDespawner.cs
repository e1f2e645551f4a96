/*
 * Extends GObjectDespawner with Start and Update methods whose bodies are empty.
 */
using UnityEngine;

public class GObjectAngleDespawner : GObjectDespawner
{
    void Start()
    {

    }

    void Update()
    {

    }
}
