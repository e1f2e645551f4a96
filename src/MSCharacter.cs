/*
 * Base character type with fields for sector, data, look-at direction, locomotion and controller,
 * plus an overridable initialization check.
 */
using UnityEngine;

public class MSCharacter : MSSpineObject
{
    protected int sector;
    protected MSData unitData;
    protected Vector3 lookAtDirection;

    protected Locomotion locomotion;
    protected CharacterController characterController;

    protected bool isInitialized;
    public virtual bool IsInitialized()
    {
        return this.isInitialized;
    }
}
